using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace VersickerungsExpert
{
    /// <summary>
    /// Class VsxMuldeInputDlg: The data communication link between the element, the project and the Muldeninputdialog
    /// </summary>
    public class VsxMuldeInputDlg : VsxBaseInputDlg
    {
        private VsxSubProject m_subProject;
        private VsxMuldeElt m_eltMulde;
        /// <summary>
        /// Property SubProject returns a reference of the subproject, in context
        /// </summary>
        public VsxSubProject SubProject
        {
            get { return m_subProject; }
        }
        /// <summary>
        /// Property EltMulde returns a reference of the Muldenelement, in context
        /// </summary>
        public VsxMuldeElt EltMulde
        {
            get { return m_eltMulde; }
        }

        /// <summary>
        /// Constructor VsxMuldeInputDlg()
        /// </summary>
        public VsxMuldeInputDlg()
        {
            App app = (App)System.Windows.Application.Current;
            VsxSubProject subProject = app.MainProject.getActualSubProject();
            this.m_subProject = subProject;
            // Makes the swale the active working element before it is read; if the active element
            // is not a VsxMuldeElt, m_eltMulde stays null and the data methods will throw.
            this.m_subProject.setActWorkEltMulde();
            PrjBaseElt elt = subProject.ActualWorkElt;
            if (elt is VsxMuldeElt)
            {
                this.m_eltMulde = (VsxMuldeElt)elt;
            }
        }
        /// <summary>
        /// Destructor VsxMuldeInputDlg()
        /// </summary>
        ~VsxMuldeInputDlg()
        {
        }
        /// <summary>
        /// Method setDialogData:
        /// Set dialog user interface fields with custom property read from subproject
        /// </summary>
        /// <param name="dlg">The dialog reference</param>
        public void setDialogData(VsxMuldeBemessungPg dlg)
        {
            App app = (App)System.Windows.Application.Current;
            // The connected impervious area is always recomputed from the area manager, never
            // taken from the element, so it follows changes to the connected areas.
            double afgesammt = app.MainProject.getActualSubProject()
                                                .AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
            dlg.tbAngFlaeche.Text = afgesammt.ToString();
            VsxRegenDatenKostra rd = app.MainProject.getActualSubProject().RegenDatenKostra;
            dlg.tbNiederschlagStation.Text = rd.Station.ToString();

            dlg.tbZuschlagFaktor.Text = this.m_eltMulde.getZuschlagsfaktor();
            dlg.tbVersFlaeche.Text = this.m_eltMulde.Versickerungsflaeche;

            // Editable so a kf value that is not in the prepared list can still be typed in;
            // getDialogData reads Text, not SelectedItem.
            dlg.cbxKFWerte.IsEditable = true;
            dlg.cbxKFWerte.ItemsSource = this.prepareListKfWerte(this.m_eltMulde.getDurchlaessigkeitKF());
            dlg.cbxKFWerte.SelectedItem = this.m_eltMulde.getDurchlaessigkeitKF();
            dlg.cbxRegenFeq.ItemsSource = rd.getListHaeufigkeiten();
            // A frequency missing from the station's list returns -1 and leaves the combo box
            // without a selection.
            int i = rd.getIndexOfHaeufigkeit(this.m_eltMulde.getHaeufRegStat());
            if (i > -1)
            {
                dlg.cbxRegenFeq.SelectedIndex = i;
            }            

            dlg.rtbHinweise.IsReadOnly = true;

            // Hints from an earlier calculation are cleared whenever the form is refilled.
            VsxSystem.clearTextRTB(dlg.rtbHinweise);
        }
        /// <summary>
        /// Method getDialogData: Get the user interface data from the dialog and
        /// store it in the props of the project
        /// </summary>
        /// <param name="dlg">Reference to the Dialog</param>
        public void getDialogData(VsxMuldeBemessungPg dlg, bool bMsgDemo)
        {
            // When the version is restricted, the user's entries are discarded and the dialog is
            // reset from the stored element values.
            if (VsxSystem.MsgRestrictDemoVersion(bMsgDemo))
            {
                this.setDialogData(dlg);
            }
            else
            {
                // All values are stored as raw text; they are parsed to numbers only at
                // calculation time.
                this.m_eltMulde.setZuschlagsfaktor(dlg.tbZuschlagFaktor.Text);
                this.m_eltMulde.Versickerungsflaeche = dlg.tbVersFlaeche.Text;
                this.m_eltMulde.DurchlaessigkeitKF = dlg.cbxKFWerte.Text;
                this.m_eltMulde.HaeufRegStat = dlg.cbxRegenFeq.Text;
            }
        }
        /// <summary>
        /// Method updateDialogResults: update Mulde dialog results from calculation
        /// </summary>
        /// <param name="dlg">Reference to the Dialog</param>
        public void updateDialogResults(VsxMuldeBemessungPg dlg)
        {
            dlg.lbResultErfMuldenVolumen.Content = VsxSystem.FormatDblComma1(this.m_eltMulde.MuldenVol.ToString());
            // Depth = volume / area, e.g. 30 m³ over 200 m² gives 0.15 m; an empty or zero area
            // gives a non-finite depth.
            double wasserstand = this.m_eltMulde.MuldenVol / VsxSystem.ExStrtoDbl(this.m_eltMulde.Versickerungsflaeche);
            dlg.lbResultEinstauHoehe.Content = VsxSystem.FormatDblComma2(wasserstand.ToString());
            // Stored in seconds, shown in hours: 43200 s becomes 12.00 h.
            double entleerzeitH = this.m_eltMulde.EntleerDauer / 3600.0;
            dlg.lbResultEntleerungsDauer.Content = VsxSystem.FormatDblComma2(entleerzeitH.ToString());
            VsxSystem.clearTextRTB(dlg.rtbHinweise);
            if (this.m_eltMulde.FlagEntleerDauer_N1)
            {
                double entleerzeitN1H = this.m_eltMulde.EntleerDauer_N1 / 3600.0;
                dlg.lbResultEntleerungsDauer1a.Content = VsxSystem.FormatDblComma2(entleerzeitN1H.ToString());
                string strHint;
                // Above 24 h the text says ">" and the warning line below is added.
                strHint = "vorh. t_E = " + VsxSystem.FormatDblComma2repDecPnt(entleerzeitN1H.ToString()) + (entleerzeitN1H > 24.0 ? " h > erf. t_E = 24 h" : " h < erf. t_E = 24 h");
                VsxSystem.appendTextRTB(dlg.rtbHinweise, strHint);
                // The emptying time for n=1/a is checked against a 24-hour limit.
                if (entleerzeitN1H > 24.0)
                {
                    strHint = "\nAchtung: Nachweis nicht erbracht!";
                    VsxSystem.appendTextRTB(dlg.rtbHinweise, strHint);
                }
            }
            else
            {
                string strHint;
                strHint = "\nNachweis der Entleerungszeit für n=1/a nicht möglich!";
                VsxSystem.appendTextRTB(dlg.rtbHinweise, strHint);
            }
        }
        /// <summary>
        /// Copy list with result values of Muldenelement for the grid
        /// </summary>
        /// <return>list of result values as VsxElementGridRes</return>
        public List<VsxElementGridRes> copyListMuldeRes()
        {
            List<VsxElementGridRes> listGridRes;
            listGridRes = EltMulde.getMuldeCalcForm().copyListMuldeResForGrid(EltMulde);
            return listGridRes;
        }

        public void resetDlgResults(VsxMuldeBemessungPg dlg)
        {
            // "--" marks results that are not valid for the current inputs.
            dlg.lbResultErfMuldenVolumen.Content = "--";
            dlg.lbResultEinstauHoehe.Content = "--";
            dlg.lbResultEntleerungsDauer.Content = "--";
            dlg.lbResultEntleerungsDauer1a.Content = "--";
        }

    }
}
