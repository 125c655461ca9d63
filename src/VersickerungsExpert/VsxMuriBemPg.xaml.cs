/*
 * Provides the WPF page for entering and dimensioning a swale-trench (Mulde/Rigole) element. A
 * VsxMuRiInputDlg instance moves values between the page's controls and its EltMuRi element, and
 * it supplies the result rows bound to the data grid. On load the page registers its save and
 * change-check callbacks with the application's MainProject and stores a copy of the element;
 * later input is compared against that copy to flag the document as changed. A calculation
 * validates the inputs, copies them into the element, runs processCalc and rebinds the grid to a
 * fresh result list. Two mutually exclusive target toggles decide whether the required length or
 * the required height is computed, and one text box holds the other dimension, swapped on each
 * toggle.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using VersickerExpert;
using C1.WPF.C1Chart;
using System.Drawing.Printing;

namespace VersickerungsExpert
{
    public partial class VsxMuriBemPg : Page
    {
        /// <summary>
        /// Transfers data between the page controls and the element; it is created once in the
        /// constructor and used by nearly every handler.
        /// </summary>
        VsxMuRiInputDlg m_MuRiInputDlg;
        /// <summary>
        /// Result rows bound as the grid's DataContext; replaced by a fresh copy after each
        /// successful calculation.
        /// </summary>
        List<VsxMuRiCalcForm.VsxMuRiGridRes> m_listMuRiFormRes;
        /// <summary>
        /// Copy of the element taken on load and after each save; checkForDataChanged compares the
        /// current input against it.
        /// </summary>
        VsxMuRiElt m_eltCompare;
        /// <summary>
        /// True only while OnPageLoaded runs, despite its name; the target toggle handlers read it
        /// to skip their text swap while the controls are being filled.
        /// </summary>
        bool m_bPageLoaded;
        /// <summary>
        /// Graph variant last chosen with the diagram buttons.
        /// </summary>
        int m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_1;

        public VsxMuriBemPg()
        {
            this.InitializeComponent();

            m_MuRiInputDlg = new VsxMuRiInputDlg();
            m_MuRiInputDlg.resetMuriDlgResults(this);
            m_listMuRiFormRes = m_MuRiInputDlg.copyListMuRiRes();
            // The grid is bound here, before the page is loaded, so it has a DataContext even
            // before any calculation.
            this.dgrdMuriBem.DataContext = m_listMuRiFormRes;
        }

        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            // Set before setMuriDlgData so that Checked handlers raised while the toggles are
            // filled skip their height/length swap; it is cleared again at the end.
            m_bPageLoaded = true;

            // just set the actual page
            ((App)Application.Current).MainProject.ActualOpenedPage = this;

            ((App)Application.Current).MainProject.FuncGetDlgData = new Func<int>(this.getDialogDataForSave);

            ((App)Application.Current).MainProject.FuncCheckDocStatusChanged = new Func<int>(this.checkForDataChanged);

            // The snapshot is taken before setMuriDlgData writes to the page, so it reflects the
            // element as loaded.
            m_eltCompare = new VsxMuRiElt(m_MuRiInputDlg.EltMuRi);
            m_MuRiInputDlg.setMuriDlgData(this);

            // einige Einstellungen je nach gewähltem "Ziel" setzen
            this.setDataGridColumnHeader();

            // DataGrid mouse readOnly
            this.dgrdMuriBem.IsReadOnly = true;

            // The trough depth is never typed in; calTiefeMulde derives it from volume and area.
            this.tbMuldentiefe.IsReadOnly = true;
            this.tbMuldentiefe.IsEnabled = false;

            // Applying both checkbox states here brings the enabled controls in line with the
            // loaded values, because the Click handlers do not fire when the boxes are set in
            // code.
            toggleCtrlsMuldenVolVorgeben();
            toggleCtrlsRigoleMitRohr();

            this.dgrdMuriBem.HorizontalAlignment = HorizontalAlignment.Center;

            this.btnMuriToggleTxt.Visibility = Visibility.Collapsed;
            this.btnMuriToggleDia.Visibility = Visibility.Collapsed;

            m_bPageLoaded = false;
        }

        private void OnPageUnloaded(object sender, RoutedEventArgs e)
        {
            ((App)Application.Current).MainProject.ActualOpenedPage = null;
            ((App)Application.Current).MainProject.FuncGetDlgData = null;
            ((App)Application.Current).MainProject.FuncCheckDocStatusChanged = null;

            // Runs after the callbacks are cleared, so an unsaved difference still marks the
            // document as changed when the page is left.
            this.checkForDataChanged();
        }

        /// <summary>
        /// Returns 0 when the page content equals the snapshot, and 1 after marking the document
        /// changed; the controls are read into the dialog first so that the comparison sees the
        /// current input.
        /// </summary>
        private int checkForDataChanged()
        {
            m_MuRiInputDlg.getMuriDlgData(this, false);

            if (m_eltCompare.IsEqual(m_MuRiInputDlg.EltMuRi))
            {
                return 0;
            }

            ((App)Application.Current).MainProject.setDocStatusChanged();
            return (1);
        }

        /// <summary>
        /// Called through MainProject before saving; refreshing the snapshot makes
        /// checkForDataChanged return 0 until the user edits again. Always returns 1.
        /// </summary>
        public int getDialogDataForSave()
        {
            m_MuRiInputDlg.getMuriDlgData(this, false);
            m_eltCompare = new VsxMuRiElt(m_MuRiInputDlg.EltMuRi);
            return (1);
        }

        private void btnMuriToggleTxt_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnMuriToggleDia_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Checks the fields in screen order and returns false at the first invalid one. Volume and
        /// depth are checked only when the volume is given, and diameter and wall thickness only
        /// when a pipe is included.
        /// </summary>
        public bool checkDialogData()
        {
            if (VsxValidateCtrl.validateTbxAngeschlFlaechen(tbAngFlaeche) == false)
            {
                return (false);
            }
            if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbZuschlagFaktor, 0) == false)
            {
                return (false);
            }
            if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbVersickerungsFlaeche, 0) == false)
            {
                return (false);
            }
            if (chkMuldevorgeben.IsChecked == true)
            {
                if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbMuldenvolumen, 0) == false)
                {
                    return (false);
                }
                if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbMuldentiefe, 0) == false)
                {
                    return (false);
                }
            }
            if (VsxValidateCtrl.validateCbxCtrlFloatGZ(cbxKFWerteMulde, 0) == false)
            {
                return (false);
            }
            if (VsxValidateCtrl.validateCbxRegenhaeufigkeit(cbxRegenFreqMulde) == false)
            {
                return (false);
            }
            if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRigolenbreite, 0) == false)
            {
                return (false);
            }
            if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRigolenhoehe, 0) == false)
            {
                return (false);
            }
            // The storage coefficient is checked against the range 0 to 1, and the throttle
            // outflow against 0 with a very large upper bound.
            if (VsxValidateCtrl.validateTbxCtrlFloatGeZ(tbSpeicherkoeffizient, 0, 1.0) == false)
            {
                return (false);
            }
            if (VsxValidateCtrl.validateTbxCtrlFloatGeZ(tbDrosselabfluss, 0, 1e+50) == false)
            {
                return (false);
            }
            if (chkMitRohr.IsChecked == true)
            {
                if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbDurchmesser, 0) == false)
                {
                    return (false);
                }
                if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbWandstaerke, 0) == false)
                {
                    return (false);
                }
            }
            if (VsxValidateCtrl.validateCbxCtrlFloatGZ(cbxKFWerteRigole, 0) == false)
            {
                return (false);
            }
            if (VsxValidateCtrl.validateCbxRegenhaeufigkeit(cbxRegenFreqRigole) == false)
            {
                return (false);
            }

            // With the height target the shared text box holds the trench length, so length times
            // width is the trench surface; for example, area 12, length 10 and width 1 give 12 >
            // 10, and the check fails with a message.
            if (tbtnZiel_H.IsChecked == true)
            {
                double dblVersickFl = VsxSystem.ExStrtoDbl(tbVersickerungsFlaeche.Text);
                double dblRigolHoehe = VsxSystem.ExStrtoDbl(tbRigolenhoehe.Text);
                double dblRigolBreite = VsxSystem.ExStrtoDbl(tbRigolenbreite.Text);

                if (dblVersickFl > (dblRigolHoehe * dblRigolBreite))
                {
                    string strText1 = VsxSystem.FormatDblComma2(dblVersickFl.ToString());
                    string strText2 = VsxSystem.FormatDblComma2((dblRigolHoehe * dblRigolBreite).ToString());

                    VsxSystem.MsgBox("Achtung! Die Versickerungsfläche der Mulde: (= " + strText1 +
                        " m²) darf nicht größer sein als die Oberfläche der Rigole (= " + strText2 + " m²)!", 0);
                    return false;
                }
            }
           
            return (true);
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // alle Felder in Dlg speichern
            m_MuRiInputDlg.getMuriDlgData(this, false);

            // The controls are read into the dialog before navigating away; on unload the change
            // check then compares that input against the snapshot.
            this.NavigationService.Navigate(new Uri("VsxVsAnlagenWahlPg.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Works with tbtnZiel_H as a radio pair: it clears the other toggle, relabels the fields,
        /// resets the results and shows the third graph button, which is hidden in height mode.
        /// </summary>
        private void tbtnZiel_L_Checked(object sender, RoutedEventArgs e)
        {
            this.tbtnZiel_H.IsChecked = false;

            this.lbRigolenhoehe.Content = "Höhe der Rigole";
            this.lbErfRigolenLaenge.Content = "erforderliche Anlagenlänge";

            // result und Band löschen
            m_MuRiInputDlg.resetMuriDlgResults(this);

            this.setDataGridColumnHeader();


            // Grafik Achse
            this.btnMuriDia2.Content = "L";
            this.btnMuriDia2.ToolTip = "Grafik Länge";
            this.btnMuriDia3.Visibility = Visibility.Visible;

            // Outside loading, the shared text box still shows the length from height mode; the
            // length is stored to Laenge and replaced by HoeheRig, so each dimension keeps its own
            // value across switches.
            if (!m_bPageLoaded)
            {
                // TB enthaelt bisher die Länge: in benutzte Struct kopieren
                m_MuRiInputDlg.EltMuRi.Laenge = this.tbRigolenhoehe.Text;
                // und Höhe in TB schreiben
                this.tbRigolenhoehe.Text = m_MuRiInputDlg.EltMuRi.HoeheRig;
            }
        }

        /// <summary>
        /// Mirrors tbtnZiel_L_Checked; the third graph button is hidden rather than collapsed, so
        /// the button row keeps its layout.
        /// </summary>
        private void tbtnZiel_H_Checked(object sender, RoutedEventArgs e)
        {
            this.tbtnZiel_L.IsChecked = false;

            this.lbRigolenhoehe.Content = "Länge der Rigole";
            this.lbErfRigolenLaenge.Content = "erforderliche Rigolenhöhe";

            // result und Band löschen
            m_MuRiInputDlg.resetMuriDlgResults(this);

            this.setDataGridColumnHeader();

            // Grafik Achse
            this.btnMuriDia2.Content = "H";
            this.btnMuriDia2.ToolTip = "Grafik Höhe";
            this.btnMuriDia3.Visibility = Visibility.Hidden;

            // Stores the displayed height and shows the stored length instead.
            if (!m_bPageLoaded)
            {
                // TB enthaelt bisher die Höhe: in benutzte Struct kopieren
                m_MuRiInputDlg.EltMuRi.HoeheRig = this.tbRigolenhoehe.Text;
                // und Länge in TB schreiben
                this.tbRigolenhoehe.Text = m_MuRiInputDlg.EltMuRi.Laenge;
            }
        }

        private void OnClick_BtnMuriBerechnen(object sender, RoutedEventArgs e)
        {
            if (this.checkDialogData() == false)
            {
                return;
            }

            // alle Felder in Dlg speichern
            m_MuRiInputDlg.getMuriDlgData(this, true);

            // On failure the results are reset, so no rows from an earlier calculation stay
            // visible.
            if (m_MuRiInputDlg.EltMuRi.BaseEltCalc.processCalc(m_MuRiInputDlg.SubProject, 0) == false)
            {
                m_MuRiInputDlg.resetMuriDlgResults(this);
                return;
            }

            // A new list copy is bound so the grid shows the new rows; the headers are reapplied
            // afterwards because the third one depends on the target.
            m_listMuRiFormRes = m_MuRiInputDlg.copyListMuRiRes();

            // DataGrid Zeilen und Spalten löschen und neu bilden.
            this.dgrdMuriBem.DataContext = m_listMuRiFormRes;

            m_MuRiInputDlg.updateMuriDlgResults(this);

            this.setDataGridColumnHeader();
        }

        private void setDataGridColumnHeader()
        {
            // Does nothing until the grid has at least three columns; if neither target toggle is
            // checked, the third header is left as it was.
            if ((this.dgrdMuriBem.Columns != null) && (this.dgrdMuriBem.Columns.Count >= 3))
            {
                this.dgrdMuriBem.Columns[0].Header = "Regendauer\n[min]";
                this.dgrdMuriBem.Columns[1].Header = "Regenspende\n[l/(s·ha)]";
                
                if (this.tbtnZiel_H.IsChecked == true)
                {
                    this.dgrdMuriBem.Columns[2].Header = "Rigolenhöhe\n[m]";
                }
                else if (this.tbtnZiel_L.IsChecked == true)
                {
                    this.dgrdMuriBem.Columns[2].Header = "Rigolenlänge\n[m]";
                }
            }
        }

        private void chkMuldenVolVorgeben_Checked(object sender, RoutedEventArgs e)
        {
           
        }

        private void chkRigoleMitRohr_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// With a given trough volume, the trough's kf and rain frequency boxes are disabled and
        /// the volume box is enabled; without it the reverse applies, and the depth box is emptied.
        /// </summary>
        private void toggleCtrlsMuldenVolVorgeben()
        {
            this.cbxKFWerteMulde.IsReadOnly = (bool)this.chkMuldevorgeben.IsChecked;
            this.cbxKFWerteMulde.IsEnabled = !(bool)this.chkMuldevorgeben.IsChecked;

            this.cbxRegenFreqMulde.IsReadOnly = (bool)this.chkMuldevorgeben.IsChecked;
            this.cbxRegenFreqMulde.IsEnabled = !(bool)this.chkMuldevorgeben.IsChecked;

            this.tbMuldenvolumen.IsReadOnly = !(bool)this.chkMuldevorgeben.IsChecked;
            this.tbMuldenvolumen.IsEnabled = (bool)this.chkMuldevorgeben.IsChecked;

            if (this.chkMuldevorgeben.IsChecked == false)
            {
                // TB-Tiefe leeren
                this.tbMuldentiefe.Text = "";
            }
            else
            {
                this.calTiefeMulde();
            }
        }

        private void toggleCtrlsRigoleMitRohr()
        {
            this.tbDurchmesser.IsReadOnly = !(bool)this.chkMitRohr.IsChecked;
            this.tbDurchmesser.IsEnabled = (bool)this.chkMitRohr.IsChecked;

            this.tbWandstaerke.IsReadOnly = !(bool)this.chkMitRohr.IsChecked;
            this.tbWandstaerke.IsEnabled = (bool)this.chkMitRohr.IsChecked;
        }

        private void chkMuldenVolVorgeben_Click(object sender, RoutedEventArgs e)
        {
            toggleCtrlsMuldenVolVorgeben();
        }

        private void chkRigoleMitRohr_Click(object sender, RoutedEventArgs e)
        {
            toggleCtrlsRigoleMitRohr();
        }

        /// <summary>
        /// Both text handlers recompute the depth, so it follows every edit of volume or area.
        /// </summary>
        private void OnTextChangedVolMulde(object sender, TextChangedEventArgs e)
        {
            this.calTiefeMulde();
        }

        private void OnTextChangedVersFlaeche(object sender, TextChangedEventArgs e)
        {
            this.calTiefeMulde();
        }

        /// <summary>
        /// Depth is volume divided by infiltration area, for example 6 / 12 = 0.5. An area within
        /// EPS_FLOAT of zero gives "0.0" instead of a division by zero. Nothing happens while the
        /// volume is not given.
        /// </summary>
        private void calTiefeMulde()
        {
            if (this.chkMuldevorgeben.IsChecked == true)
            {
                string strVersFl = this.tbVersickerungsFlaeche.Text;
                string strVolMul = this.tbMuldenvolumen.Text;
                string strMuldenTiefe = "0.0";

                if (Math.Abs(VsxSystem.ExStrtoDbl(strVersFl)) > VsxSystem.EPS_FLOAT)
                {
                    strMuldenTiefe = VsxSystem.FormatDblComma2((VsxSystem.ExStrtoDbl(strVolMul) / VsxSystem.ExStrtoDbl(strVersFl)).ToString());
                }
                this.tbMuldentiefe.Text = strMuldenTiefe;
            }

        }

        private void ClickErgebnisBerechnenAusgeben(object sender, RoutedEventArgs e)
        {
            // The printed output is built from the application's MainProject.
            VsxPageDrawing pageDrawing = new VsxPageDrawing(((App)Application.Current).MainProject);
            pageDrawing.drawPages();
        }

        private void btnMuriDia1_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void btnMuriDia2_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void btnMuriDia3_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The three diagram buttons work as an exclusive group: each stores its graph type,
        /// unchecks the other two and redraws the graph for the dialog's SubProject.
        /// </summary>
        private void btnMuriDia1_Click(object sender, RoutedEventArgs e)
        {
            m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_1;

            this.btnMuriDia1.IsChecked = true;
            this.btnMuriDia2.IsChecked = false;
            this.btnMuriDia3.IsChecked = false;

            VsxMuRiDrawGraph.processGraph(m_MuRiInputDlg.SubProject, m_GraphType); 
        }

        private void btnMuriDia2_Click(object sender, RoutedEventArgs e)
        {
            m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_2;

            this.btnMuriDia1.IsChecked = false;
            this.btnMuriDia2.IsChecked = true;
            this.btnMuriDia3.IsChecked = false;

            VsxMuRiDrawGraph.processGraph(m_MuRiInputDlg.SubProject, m_GraphType); 
        }

        private void btnMuriDia3_Click(object sender, RoutedEventArgs e)
        {
            m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_3;

            this.btnMuriDia1.IsChecked = false;
            this.btnMuriDia2.IsChecked = false;
            this.btnMuriDia3.IsChecked = true;

            VsxMuRiDrawGraph.processGraph(m_MuRiInputDlg.SubProject, m_GraphType); 
        }
    }
}
