/*
 * Moves the surface element's values between the actual subproject and a VsxFlaecheBemessungPg
 * page. The constructor picks the work element once. setDialogData fills the page and
 * getDialogData writes the entries back as raw strings. updateDialogResults or resetDlgResults
 * show or clear the computed area and design rain rate.
 */
using System.Collections.Generic;
using System.Windows;

namespace VersickerungsExpert
{
    public class VsxFlaecheInputDlg : VsxBaseInputDlg
    {
        private VsxSubProject m_subProject;
        private VsxFlaecheElt m_eltFlaeche;

        public VsxSubProject SubProject
        {
            get { return m_subProject; }
        }
        public VsxFlaecheElt EltFlaeche
        {
            get { return m_eltFlaeche; }
        }

        //-----------------------------------------------------
        public VsxFlaecheInputDlg()
        {
            // getActualSubProject returns the first subproject of the main project, and
            // setActWorkEltFlaeche must run before ActualWorkElt is read so the surface element is
            // the one returned.
            VsxSubProject sp = ((App)Application.Current).MainProject.getActualSubProject();
            m_subProject = sp;
            m_subProject.setActWorkEltFlaeche();
            PrjBaseElt workElt = sp.ActualWorkElt;

            // If the work element is of another type, m_eltFlaeche stays null and every method
            // below that reads it would throw.
            if (workElt is VsxFlaecheElt) m_eltFlaeche = (VsxFlaecheElt)workElt;

        }
        //-----------------------------------------------------
        ~VsxFlaecheInputDlg()
        {

        }
        //-----------------------------------------------------
        public void setDialogData(VsxFlaecheBemessungPg dlg)
        {
            App app = (App)Application.Current;
            
            double gesUndFlaeche = app.MainProject.getActualSubProject().AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
            dlg.tbAngFlaeche.Text = gesUndFlaeche.ToString();

            VsxRegenDatenKostra krd = app.MainProject.getActualSubProject().RegenDatenKostra;

            dlg.tbNiederschlagStation.Text = krd.Station.ToString();
            dlg.tbRegenDauer.Text = m_eltFlaeche.getDauerBemRegenT();
            // Editable so the user can type a kf value not in the list; getDialogData therefore
            // reads Text rather than SelectedItem.
            dlg.cbxKFWerte.IsEditable = true;

            dlg.cbxKFWerte.ItemsSource = prepareListKfWerte(m_eltFlaeche.getDurchlaessigkeitKF());
            dlg.cbxKFWerte.SelectedItem = m_eltFlaeche.getDurchlaessigkeitKF();

            dlg.cbxRegenFreq.ItemsSource = krd.getListHaeufigkeiten();

            // init index of combobox
            int selIdx = krd.getIndexOfHaeufigkeit(m_eltFlaeche.getHaeufRegStat());
            // An unknown frequency leaves the combo box selection untouched instead of setting
            // index -1.
            if (selIdx > -1) dlg.cbxRegenFreq.SelectedIndex = selIdx;

            dlg.rtbHinweise.IsReadOnly = true;
            VsxSystem.clearTextRTB(dlg.rtbHinweise);

        }
        //-----------------------------------------------------
        public void getDialogData(VsxFlaecheBemessungPg dlg, bool bMsgDemo)
        {

            // check if a restriction for demo version is needed here
            if (VsxSystem.MsgRestrictDemoVersion(bMsgDemo))
            {
                // When the demo restriction applies, the page is refilled from the element, so the
                // user's entries are discarded and nothing is stored.
                setDialogData(dlg);
                return;
            }

            // Stored as the raw control text, without parsing or checking.
            m_eltFlaeche.setDauerBemRegenT(dlg.tbRegenDauer.Text);
            m_eltFlaeche.DurchlaessigkeitKF = dlg.cbxKFWerte.Text;
            m_eltFlaeche.HaeufRegStat = dlg.cbxRegenFreq.Text;
        }
        //-----------------------------------------------------
        public void updateDialogResults(VsxFlaecheBemessungPg dlg)
        {
            dlg.lbResultErfFlaeche.Content = VsxSystem.FormatDblNoComma(m_eltFlaeche.FlaechenVers.ToString());

            VsxRegenreihe regReihe = ((App)Application.Current).MainProject.getActualSubProject().RegenDatenKostra.findRegStat(m_eltFlaeche.HaeufRegStat.ToString());

            if (regReihe != null)
            {
                int idxBem = m_eltFlaeche.IdxAsMax;

                // IdxAsMax selects the rain rate entry within the series that matches
                // HaeufRegStat.
                string strReg = regReihe.getRegenspendeAt(idxBem);
                dlg.lbResultBemessungsRegenSpende.Content =
                    VsxSystem.FormatDblComma1repDecPnt(strReg);
            }
            else
            {
                dlg.lbResultBemessungsRegenSpende.Content = "--";
            }

            // The hint box is cleared first so only the current message remains.
            VsxSystem.clearTextRTB(dlg.rtbHinweise);
            // A negative area marks a calculation that failed; both result labels written above
            // are then replaced by "--".
            if (m_eltFlaeche.FlaechenVers < 0.0)
            {
                VsxSystem.setTextRTB(dlg.rtbHinweise, "Die Berechnung ist nicht möglich, da die Niederschlagsintensität die vorhandene Versickerungsrate übersteigt.");
                dlg.lbResultBemessungsRegenSpende.Content = "--";
                dlg.lbResultErfFlaeche.Content = "--";
            }

        }
        // Flächen für die Ergebnisanzeige in der Form abspeichern und prüfen
        public List<VsxElementGridRes> copyListFlaecheRes()
        {
            return EltFlaeche.getFlaecheCalcForm().copyListFlaecheResForGrid(EltFlaeche);
        }
        //-----------------------------------------------------
        public void resetDlgResults(VsxFlaecheBemessungPg dlg)
        {
            dlg.lbResultErfFlaeche.Content = "--";
            dlg.lbResultBemessungsRegenSpende.Content = "--";
            // Clearing DataContext empties the result grid.
            dlg.dgrdFlBem.DataContext = null;

        }
        //-----------------------------------------------------
    }
}
