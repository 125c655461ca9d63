/*
 * Connects a Muldenrinne or Straßenmulde work element of the current sub project to one of two
 * input pages, VsxMuldenrinneBemPg or VsxStrassenmuldeBemPg, through a matching overload of each
 * method. The constructor makes the element type active and keeps it in m_eltMuRinne, which every
 * other method reads. setDialogData copies the element's text values into the page and sets the
 * discharge-mode toggles, and getDialogData writes the page back into the element.
 * updateDialogResults and resetDlgResults show the element's computed depth, discharges and hint
 * text.
 */
using System.Windows;

namespace VersickerungsExpert
{
    public class RinMuRinneInputDlg : RinBaseInputDlg    
    {
        /// <summary>
        /// Set only in the constructor, and only when the active work element is a RinMuRinne;
        /// otherwise it stays null.
        /// </summary>
        private RinMuRinne m_eltMuRinne;

        public RinMuRinne MuRinne
        {
            get { return m_eltMuRinne; }
        }

        public RinMuRinneInputDlg(int typ)
        {
            // The sub project is also kept in the inherited m_subProject, so the activation calls
            // below act on it.
            App app = (App)System.Windows.Application.Current;            VsxSubProject actualSubProject = app.MainProject.getActualSubProject();
            m_subProject = actualSubProject;

            // typ chooses which element becomes the active work element; any other value leaves
            // the current work element unchanged.
            if (typ == RinBaseElt.RT_MULDENRINNE)
            {
                m_subProject.setActWorkEltMuldenrinne();
            }
            else if (typ == RinBaseElt.RT_STRASSENMULDE)
            {
                m_subProject.setActWorkEltStrassenMulde();
            }

            PrjBaseElt elt = actualSubProject.ActualWorkElt;
            // The cast only happens when the active element really is a RinMuRinne.
            if(elt is RinMuRinne) 
            {
                m_eltMuRinne = (RinMuRinne) elt;
            }
            
        }

        ~RinMuRinneInputDlg()
        { }

        public void setDialogData(VsxMuldenrinneBemPg dlg)
        {
            // All values are kept as strings on the element, so they are copied without parsing or
            // formatting.
            dlg.tbBemessungsabfluss.Text = m_eltMuRinne.QBem;
            dlg.tbAngFlaeche.Text = m_eltMuRinne.Ared;
            dlg.tbSpitzenabflussbeiwert.Text = m_eltMuRinne.PsiS;
            dlg.tbRegendauer.Text = m_eltMuRinne.TBemRegen;
            dlg.tbRegenSpende.Text = m_eltMuRinne.RSpende;
            dlg.tbRegenFreq.Text = m_eltMuRinne.RHaeuf;

            dlg.tbRinnenbreite.Text = m_eltMuRinne.Breite;
            dlg.tbLaengsgefaelle.Text = m_eltMuRinne.LGefaelle;
            dlg.tbTiefe.Text = m_eltMuRinne.Tiefe;
            dlg.tbRauheit.Text = m_eltMuRinne.Rau;

            // Both toggles are cleared first, so a QBemMode that matches neither constant leaves
            // both unchecked and the enabled state of the edit boxes unchanged.
            dlg.tbtVorgabe.IsChecked = false;
            dlg.tbtBerechnen.IsChecked = false;

            if (m_eltMuRinne.QBemMode == RinBaseElt.QBEM_VORGEB)
            {
                dlg.tbtVorgabe.IsChecked = true;
                toggleEditsBemessungsabfluss(dlg, true);
            }
            else if(m_eltMuRinne.QBemMode == RinBaseElt.QBEM_BER)
            {
                dlg.tbtBerechnen.IsChecked = true;
                toggleEditsBemessungsabfluss(dlg, false);
            }
            

            // The hint box is display-only and starts empty until results are shown.
            dlg.rtbHinweise.IsReadOnly = true;
            VsxSystem.clearTextRTB(dlg.rtbHinweise);
        }

        /// <summary>
        /// With flag true the design discharge is entered directly, so only its box is enabled and
        /// the five area and rain inputs are disabled; false reverses this so those inputs are used
        /// instead.
        /// </summary>
        public void toggleEditsBemessungsabfluss(VsxMuldenrinneBemPg dlg, bool flag)
        {
            dlg.tbBemessungsabfluss.IsEnabled = flag;

            dlg.tbAngFlaeche.IsEnabled = !flag;
            dlg.tbSpitzenabflussbeiwert.IsEnabled = !flag;
            dlg.tbRegendauer.IsEnabled = !flag;
            dlg.tbRegenSpende.IsEnabled = !flag;
            dlg.tbRegenFreq.IsEnabled = !flag;
        }

        public void getDialogData(VsxMuldenrinneBemPg dlg, bool bMsgDemo)
        {
            // When MsgRestrictDemoVersion returns true, the page is reloaded from the element, so
            // the user's edits are discarded and the element is not changed.
            if (VsxSystem.MsgRestrictDemoVersion(bMsgDemo))
            {
                this.setDialogData(dlg);
                return;
            }

            // If neither toggle is checked, QBemMode keeps its previous value.
            if (dlg.tbtVorgabe.IsChecked == true)
            {
                m_eltMuRinne.QBemMode = RinBaseElt.QBEM_VORGEB;
            }
            else if (dlg.tbtBerechnen.IsChecked == true)
            {
                m_eltMuRinne.QBemMode = RinBaseElt.QBEM_BER;
            }

            // Every field is written back, including the boxes that are disabled in the current
            // mode, so their old values are kept.
            m_eltMuRinne.QBem = dlg.tbBemessungsabfluss.Text;
            m_eltMuRinne.Ared = dlg.tbAngFlaeche.Text;
            m_eltMuRinne.PsiS = dlg.tbSpitzenabflussbeiwert.Text;
            m_eltMuRinne.TBemRegen = dlg.tbRegendauer.Text;
            m_eltMuRinne.RSpende = dlg.tbRegenSpende.Text;
            m_eltMuRinne.RHaeuf = dlg.tbRegenFreq.Text;

            m_eltMuRinne.Breite = dlg.tbRinnenbreite.Text;
            m_eltMuRinne.LGefaelle = dlg.tbLaengsgefaelle.Text;
            m_eltMuRinne.Tiefe = dlg.tbTiefe.Text;
            m_eltMuRinne.Rau = dlg.tbRauheit.Text;
        }

        public void updateDialogResults(VsxMuldenrinneBemPg dlg)
        {
            // The reset fills the labels with "--" and loads the hints, then the lines below
            // overwrite the labels with the element's results.
            resetDlgResults(dlg);

            // Each double is turned into a string with ToString and then passed to FormatDblComma2
            // for display.
            dlg.lbResultRinnentiefe.Content = VsxSystem.FormatDblComma2(m_eltMuRinne.TiefeErg.ToString());
            dlg.lbResultBemAbfluss.Content = VsxSystem.FormatDblComma2(m_eltMuRinne.QBemBer.ToString());
            dlg.lbResultQRinne.Content = VsxSystem.FormatDblComma2(m_eltMuRinne.QRinne.ToString());

            VsxSystem.clearTextRTB(dlg.rtbHinweise);
            // Hints are appended only when the element's output buffer holds text; otherwise the
            // box stays empty.
            if (m_eltMuRinne.StrBufferTextOut.Length > 0)
            {
                VsxSystem.appendTextRTB(dlg.rtbHinweise, m_eltMuRinne.StrBufferTextOut);
            }
        }

        public void resetDlgResults(VsxMuldenrinneBemPg dlg)
        {
            // "--" marks a result that has not been computed yet.
            dlg.lbResultRinnentiefe.Content = "--";
            dlg.lbResultBemAbfluss.Content = "--";
            dlg.lbResultQRinne.Content = "--";

            VsxSystem.clearTextRTB(dlg.rtbHinweise);
            if (m_eltMuRinne.StrBufferTextOut.Length > 0)
            {
                VsxSystem.appendTextRTB(dlg.rtbHinweise, m_eltMuRinne.StrBufferTextOut);
            }
        }



        //StrMuRinne Page Input
        public void setDialogData(VsxStrassenmuldeBemPg dlg)
        {
            // Same mapping as the Muldenrinne page, because both pages have controls with the same
            // names.
            dlg.tbBemessungsabfluss.Text = m_eltMuRinne.QBem;
            dlg.tbAngFlaeche.Text = m_eltMuRinne.Ared;
            dlg.tbSpitzenabflussbeiwert.Text = m_eltMuRinne.PsiS;
            dlg.tbRegendauer.Text = m_eltMuRinne.TBemRegen;
            dlg.tbRegenSpende.Text = m_eltMuRinne.RSpende;
            dlg.tbRegenFreq.Text = m_eltMuRinne.RHaeuf;

            dlg.tbRinnenbreite.Text = m_eltMuRinne.Breite;
            dlg.tbLaengsgefaelle.Text = m_eltMuRinne.LGefaelle;
            dlg.tbTiefe.Text = m_eltMuRinne.Tiefe;
            dlg.tbRauheit.Text = m_eltMuRinne.Rau;

            dlg.tbtVorgabe.IsChecked = false;
            dlg.tbtBerechnen.IsChecked = false;

            if (m_eltMuRinne.QBemMode == RinBaseElt.QBEM_VORGEB)
            {
                dlg.tbtVorgabe.IsChecked = true;
                toggleEditsBemessungsabfluss(dlg, true);
            }
            else if (m_eltMuRinne.QBemMode == RinBaseElt.QBEM_BER)
            {
                dlg.tbtBerechnen.IsChecked = true;
                toggleEditsBemessungsabfluss(dlg, false);
            }

            // Unlike the Muldenrinne overload, this one clears the hint box without making it
            // read-only.
            VsxSystem.clearTextRTB(dlg.rtbHinweise);

        }

        //StrMuRinne Page Input
        public void toggleEditsBemessungsabfluss(VsxStrassenmuldeBemPg dlg, bool flag)
        {
            // Same enable rule as the Muldenrinne overload: flag true enables only the direct
            // discharge box.
            dlg.tbBemessungsabfluss.IsEnabled = flag;

            dlg.tbAngFlaeche.IsEnabled = !flag;
            dlg.tbSpitzenabflussbeiwert.IsEnabled = !flag;
            dlg.tbRegendauer.IsEnabled = !flag;
            dlg.tbRegenSpende.IsEnabled = !flag;
            dlg.tbRegenFreq.IsEnabled = !flag;
        }

        //StrMuRinne Page Input
        public void getDialogData(VsxStrassenmuldeBemPg dlg, bool bMsgDemo)
        {
            // In the demo restriction case the page is reset from the element and nothing is
            // stored.
            if (VsxSystem.MsgRestrictDemoVersion(bMsgDemo))
            {
                this.setDialogData(dlg);
                return;
            }

            if (dlg.tbtVorgabe.IsChecked == true)
            {
                m_eltMuRinne.QBemMode = RinBaseElt.QBEM_VORGEB;
            }
            else if (dlg.tbtBerechnen.IsChecked == true)
            {
                m_eltMuRinne.QBemMode = RinBaseElt.QBEM_BER;
            }

            // Text is copied as entered; parsing happens where the element's values are used.
            m_eltMuRinne.QBem = dlg.tbBemessungsabfluss.Text;
            m_eltMuRinne.Ared = dlg.tbAngFlaeche.Text;
            m_eltMuRinne.PsiS = dlg.tbSpitzenabflussbeiwert.Text;
            m_eltMuRinne.TBemRegen = dlg.tbRegendauer.Text;
            m_eltMuRinne.RSpende = dlg.tbRegenSpende.Text;
            m_eltMuRinne.RHaeuf = dlg.tbRegenFreq.Text;

            m_eltMuRinne.Breite = dlg.tbRinnenbreite.Text;
            m_eltMuRinne.LGefaelle = dlg.tbLaengsgefaelle.Text;
            m_eltMuRinne.Tiefe = dlg.tbTiefe.Text;
            m_eltMuRinne.Rau = dlg.tbRauheit.Text;
        }

        //StrMuRinne Page Input
        public void updateDialogResults(VsxStrassenmuldeBemPg dlg)
        {
            // The labels are set to "--" first and then overwritten with the element's current
            // results.
            resetDlgResults(dlg);

            dlg.lbResultRinnentiefe.Content = VsxSystem.FormatDblComma2(m_eltMuRinne.TiefeErg.ToString());
            dlg.lbResultBemAbfluss.Content = VsxSystem.FormatDblComma2(m_eltMuRinne.QBemBer.ToString());
            dlg.lbResultQRinne.Content = VsxSystem.FormatDblComma2(m_eltMuRinne.QRinne.ToString());

            VsxSystem.clearTextRTB(dlg.rtbHinweise);
            if (m_eltMuRinne.StrBufferTextOut.Length > 0)
            {
                VsxSystem.appendTextRTB(dlg.rtbHinweise, m_eltMuRinne.StrBufferTextOut);
            }
        }


        //StrMuRinne Page Input
        public void resetDlgResults(VsxStrassenmuldeBemPg dlg)
        {
            // Clears the three result labels, but the hint box is refilled from the element's
            // current output buffer.
            dlg.lbResultRinnentiefe.Content = "--";
            dlg.lbResultBemAbfluss.Content = "--";
            dlg.lbResultQRinne.Content = "--";

            VsxSystem.clearTextRTB(dlg.rtbHinweise);
            if (m_eltMuRinne.StrBufferTextOut.Length > 0)
            {
                VsxSystem.appendTextRTB(dlg.rtbHinweise, m_eltMuRinne.StrBufferTextOut);
            }
        }

    }
}
