/*
 * Connects the curb and V-gutter input pages (VsxBordrinneBemPg and VsxSpitzrinneBemPg) to the
 * RinBSRinne work element of the current sub-project. The constructor selects that element in the
 * application's main project and keeps a reference to it. setDialogData copies the element's
 * stored strings and discharge mode into a page, getDialogData copies edits back, and
 * updateDialogResults shows computed results and notes. Each page type has its own overload set
 * with the same logic, so a change to one set has to be mirrored in the other to keep both pages
 * alike.
 */
using System;

namespace VersickerungsExpert
{
    public class RinBSRinneInputDlg : RinBaseInputDlg
    {
        /// <summary>
        /// Every method below reads or writes this element. It stays null when the work element
        /// after construction is not a RinBSRinne.
        /// </summary>
        private RinBSRinne m_eltBSRinne;
        public RinBSRinne BSRinne { get { return m_eltBSRinne; } }

        public RinBSRinneInputDlg(int typ)
        {
            App app = (App)System.Windows.Application.Current;
            VsxMainProject mainProject = app.MainProject;
            VsxSubProject subProject = mainProject.getActualSubProject();
            m_subProject = subProject;

            // The work element is selected by type before ActualWorkElt is read. A typ other than
            // RT_BORDRINNE or RT_SPITZRINNE leaves whatever element was already current.
            if (typ == RinBaseElt.RT_BORDRINNE)
                m_subProject.setActWorkEltBordRinne();
            else if (typ == RinBaseElt.RT_SPITZRINNE)
                m_subProject.setActWorkEltSpitzRinne();

            PrjBaseElt eltX = subProject.ActualWorkElt;
            if (eltX is RinBSRinne)
                m_eltBSRinne = (RinBSRinne)eltX;
        }

        ~RinBSRinneInputDlg()
        {
        }

        // Daten in den Dialog übertragen
        public void setDialogData(VsxBordrinneBemPg dlg)
        {
            // Inputs travel as raw strings in both directions, so the textboxes show exactly what
            // was stored, including empty strings.
            dlg.tbBemessungsabfluss.Text = m_eltBSRinne.QBem;
            dlg.tbAngFlaeche.Text = m_eltBSRinne.Ared;
            dlg.tbSpitzenabflussbeiwert.Text = m_eltBSRinne.PsiS;
            dlg.tbRegendauer.Text = m_eltBSRinne.TBemRegen;
            dlg.tbRegenSpende.Text = m_eltBSRinne.RSpende;
            dlg.tbRegenFreq.Text = m_eltBSRinne.RHaeuf;
            dlg.tbRinnenbreite.Text = m_eltBSRinne.Breite;
            dlg.tbLaengsgefaelle.Text = m_eltBSRinne.LGefaelle;
            dlg.tbQuergefaelle.Text = m_eltBSRinne.QGefaelle;
            dlg.tbRauheit.Text = m_eltBSRinne.Rau;

            // Both toggles are cleared first so exactly one ends up checked for QBEM_VORGEB or
            // QBEM_BER. For any other mode both stay unchecked and the inputs keep their enabled
            // state.
            dlg.tbtVorgabe.IsChecked = false;
            dlg.tbtBerechnen.IsChecked = false;
            if (m_eltBSRinne.QBemMode == RinBaseElt.QBEM_VORGEB)
            {
                dlg.tbtVorgabe.IsChecked = true;
                toggleEditsBemessungsabfluss(dlg, true);
            }
            else if (m_eltBSRinne.QBemMode == RinBaseElt.QBEM_BER)
            {
                dlg.tbtBerechnen.IsChecked = true;
                toggleEditsBemessungsabfluss(dlg, false);
            }


            // Only the Bordrinne page sets the notes box read-only here.
            dlg.rtbHinweise.IsReadOnly = true;
            VsxSystem.clearTextRTB(dlg.rtbHinweise);
        }

        // Toggle Buttons Bemessungsabfluß Vorgeben/Berechnen
        public void toggleEditsBemessungsabfluss(VsxBordrinneBemPg dlg, Boolean flag)
        {
            // flag true enables only the given-discharge field and disables the five rainfall
            // inputs; false does the reverse. Width, slopes and roughness are not touched, so they
            // keep their state in both modes.
            dlg.tbBemessungsabfluss.IsEnabled = flag;
            dlg.tbAngFlaeche.IsEnabled = !flag;
            dlg.tbSpitzenabflussbeiwert.IsEnabled = !flag;
            dlg.tbRegendauer.IsEnabled = !flag;
            dlg.tbRegenSpende.IsEnabled = !flag;
            dlg.tbRegenFreq.IsEnabled = !flag;
        }

        // Daten aus Dialog holen
        public void getDialogData(VsxBordrinneBemPg dlg, bool bMsgDemo)
        {
            // When the demo restriction applies, the page is refilled from the element, discarding
            // the user's edits, and nothing is written back.
            if (VsxSystem.MsgRestrictDemoVersion(bMsgDemo))
            {
                setDialogData(dlg);
                return;
            }

            // IsChecked is a nullable bool, hence the comparison with true. If neither toggle is
            // checked, QBemMode keeps its previous value.
            if (dlg.tbtVorgabe.IsChecked == true)
                m_eltBSRinne.QBemMode = RinBaseElt.QBEM_VORGEB;
            else if (dlg.tbtBerechnen.IsChecked == true)
                m_eltBSRinne.QBemMode = RinBaseElt.QBEM_BER;

            // All ten fields are stored whatever the mode, so text in disabled fields is kept on
            // the element as well.
            m_eltBSRinne.QBem = dlg.tbBemessungsabfluss.Text;
            m_eltBSRinne.Ared = dlg.tbAngFlaeche.Text;
            m_eltBSRinne.PsiS = dlg.tbSpitzenabflussbeiwert.Text;
            m_eltBSRinne.TBemRegen = dlg.tbRegendauer.Text;
            m_eltBSRinne.RSpende = dlg.tbRegenSpende.Text;
            m_eltBSRinne.RHaeuf = dlg.tbRegenFreq.Text;
            m_eltBSRinne.Breite = dlg.tbRinnenbreite.Text;
            m_eltBSRinne.LGefaelle = dlg.tbLaengsgefaelle.Text;
            m_eltBSRinne.QGefaelle = dlg.tbQuergefaelle.Text;
            m_eltBSRinne.Rau = dlg.tbRauheit.Text;
        }

        // Daten in den Dialog zurückschreiben
        public void updateDialogResults(VsxBordrinneBemPg dlg)
        {
            // Dialoganzeigevariablen löschen
            resetDlgResults(dlg);

            // The formatted results replace the "--" placeholders written by resetDlgResults.
            dlg.lbResultRinnenbreite.Content = VsxSystem.FormatDblComma2(m_eltBSRinne.BreiteErg.ToString());
            dlg.lbResultBemAbfluss.Content = VsxSystem.FormatDblComma2(m_eltBSRinne.QBemBer.ToString());
            dlg.lbResultQRinne.Content = VsxSystem.FormatDblComma2(m_eltBSRinne.QRinne.ToString());

            // The notes box is cleared before appending, so StrBufferTextOut appears once even
            // though resetDlgResults already added it. StrBufferTextOut must not be null, because
            // its Length is read.
            VsxSystem.clearTextRTB(dlg.rtbHinweise);
            if (m_eltBSRinne.StrBufferTextOut.Length > 0)
                VsxSystem.appendTextRTB(dlg.rtbHinweise, m_eltBSRinne.StrBufferTextOut);
        }

        // Dialoganzeigevariablen löschen
        public void resetDlgResults(VsxBordrinneBemPg dlg)
        {
            // Ergebnisfelder zurücksetzen
            dlg.lbResultRinnenbreite.Content = "--";
            // The "--" placeholders stand in for the results until updateDialogResults writes
            // them.
            dlg.lbResultBemAbfluss.Content = "--";
            dlg.lbResultQRinne.Content = "--";

            VsxSystem.clearTextRTB(dlg.rtbHinweise);
            if (m_eltBSRinne.StrBufferTextOut.Length > 0)
                VsxSystem.appendTextRTB(dlg.rtbHinweise, m_eltBSRinne.StrBufferTextOut);
        }

        // Daten in den Dialog übertragen
        public void setDialogData(VsxSpitzrinneBemPg dlg)
        {
            // Same copy as the Bordrinne overload, except the notes box is not set read-only.
            dlg.tbBemessungsabfluss.Text = m_eltBSRinne.QBem;
            dlg.tbAngFlaeche.Text = m_eltBSRinne.Ared;
            dlg.tbSpitzenabflussbeiwert.Text = m_eltBSRinne.PsiS;
            dlg.tbRegendauer.Text = m_eltBSRinne.TBemRegen;
            dlg.tbRegenSpende.Text = m_eltBSRinne.RSpende;
            dlg.tbRegenFreq.Text = m_eltBSRinne.RHaeuf;
            dlg.tbRinnenbreite.Text = m_eltBSRinne.Breite;
            dlg.tbLaengsgefaelle.Text = m_eltBSRinne.LGefaelle;
            dlg.tbQuergefaelle.Text = m_eltBSRinne.QGefaelle;
            dlg.tbRauheit.Text = m_eltBSRinne.Rau;

            dlg.tbtVorgabe.IsChecked = false;
            dlg.tbtBerechnen.IsChecked = false;
            if (m_eltBSRinne.QBemMode == RinBaseElt.QBEM_VORGEB)
            {
                dlg.tbtVorgabe.IsChecked = true;
                toggleEditsBemessungsabfluss(dlg, true);
            }
            else if (m_eltBSRinne.QBemMode == RinBaseElt.QBEM_BER)
            {
                dlg.tbtBerechnen.IsChecked = true;
                toggleEditsBemessungsabfluss(dlg, false);
            }

            VsxSystem.clearTextRTB(dlg.rtbHinweise);
        }

        // Toggle Buttons Bemessungsabfluß Vorgeben/Berechnen
        public void toggleEditsBemessungsabfluss(VsxSpitzrinneBemPg dlg, Boolean flag)
        {
            dlg.tbBemessungsabfluss.IsEnabled = flag;
            dlg.tbAngFlaeche.IsEnabled = !flag;
            dlg.tbSpitzenabflussbeiwert.IsEnabled = !flag;
            dlg.tbRegendauer.IsEnabled = !flag;
            dlg.tbRegenSpende.IsEnabled = !flag;
            dlg.tbRegenFreq.IsEnabled = !flag;
        }

        // Daten aus Dialog holen
        public void getDialogData(VsxSpitzrinneBemPg dlg, bool bMsgDemo)
        {
            // Demo handling and write-back match the Bordrinne overload.
            if (VsxSystem.MsgRestrictDemoVersion(bMsgDemo))
            {
                setDialogData(dlg);
                return;
            }

            if (dlg.tbtVorgabe.IsChecked == true)
                m_eltBSRinne.QBemMode = RinBaseElt.QBEM_VORGEB;
            else if (dlg.tbtBerechnen.IsChecked == true)
                m_eltBSRinne.QBemMode = RinBaseElt.QBEM_BER;

            m_eltBSRinne.QBem = dlg.tbBemessungsabfluss.Text;
            m_eltBSRinne.Ared = dlg.tbAngFlaeche.Text;
            m_eltBSRinne.PsiS = dlg.tbSpitzenabflussbeiwert.Text;
            m_eltBSRinne.TBemRegen = dlg.tbRegendauer.Text;
            m_eltBSRinne.RSpende = dlg.tbRegenSpende.Text;
            m_eltBSRinne.RHaeuf = dlg.tbRegenFreq.Text;
            m_eltBSRinne.Breite = dlg.tbRinnenbreite.Text;
            m_eltBSRinne.LGefaelle = dlg.tbLaengsgefaelle.Text;
            m_eltBSRinne.QGefaelle = dlg.tbQuergefaelle.Text;
            m_eltBSRinne.Rau = dlg.tbRauheit.Text;
        }

        // Daten in den Dialog zurückschreiben
        public void updateDialogResults(VsxSpitzrinneBemPg dlg)
        {
            // Dialoganzeigevariablen löschen
            resetDlgResults(dlg);

            dlg.lbResultRinnenbreite.Content = VsxSystem.FormatDblComma2(m_eltBSRinne.BreiteErg.ToString());
            dlg.lbResultBemAbfluss.Content = VsxSystem.FormatDblComma2(m_eltBSRinne.QBemBer.ToString());
            dlg.lbResultQRinne.Content = VsxSystem.FormatDblComma2(m_eltBSRinne.QRinne.ToString());

            VsxSystem.clearTextRTB(dlg.rtbHinweise);
            if (m_eltBSRinne.StrBufferTextOut.Length > 0)
                VsxSystem.appendTextRTB(dlg.rtbHinweise, m_eltBSRinne.StrBufferTextOut);
        }

        // Dialoganzeigevariablen löschen
        public void resetDlgResults(VsxSpitzrinneBemPg dlg)
        {
            // Ergebnisfelder zurücksetzen
            dlg.lbResultRinnenbreite.Content = "--";
            dlg.lbResultBemAbfluss.Content = "--";
            dlg.lbResultQRinne.Content = "--";

            VsxSystem.clearTextRTB(dlg.rtbHinweise);
            if (m_eltBSRinne.StrBufferTextOut.Length > 0)
                VsxSystem.appendTextRTB(dlg.rtbHinweise, m_eltBSRinne.StrBufferTextOut);
        }
    }
}
