/*
 * Drives a page for sizing a trench ("Rigole") element: it validates the typed inputs, runs the
 * element's calculation and shows the result rows in a read-only grid. A VsxRigoleInputDlg helper
 * moves values between the page's controls and its EltRigole element, and holds the SubProject
 * used for calculating and graphing. On load the page registers its save and change-check
 * callbacks with the main project, and it clears them on unload. Unsaved edits are found by
 * comparing the element with a snapshot element that is rebuilt on load and on every save. Five
 * diagram buttons choose the graph type, which drawing calls reuse.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using VersickerExpert;

namespace VersickerungsExpert
{
    /// <summary>
    /// Pageform für die Versickerungsbemessung mit Rigolen.
    /// </summary>
    public partial class VsxRigoleBemessungPg : Page
    {
        /// <summary>
        /// Helper created once in the constructor; every read, write and reset of control values
        /// goes through it with this page passed in.
        /// </summary>
        private VsxRigoleInputDlg m_InputDlg;
        /// <summary>
        /// Result rows bound as the grid's DataContext; replaced by a fresh copy after each
        /// successful calculation.
        /// </summary>
        private List<VsxElementGridRes> m_listFormRes;
        /// <summary>
        /// Selected graph type; set only by the five Dia click handlers and reused by the toggle
        /// button, so it starts as graph 1.
        /// </summary>
        private int m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_1;
        /// <summary>
        /// Baseline element for change detection, rebuilt from EltRigole on load and after each
        /// save.
        /// </summary>
        private VsxRigoleElt m_eltCompare;

        /// <summary>
        /// Constructor
        /// </summary>
        public VsxRigoleBemessungPg()
        {
            InitializeComponent();
            m_InputDlg = new VsxRigoleInputDlg();
            // Results are reset before the copy so the grid starts bound to the reset result list.
            m_InputDlg.resetDlgResults(this);
            m_listFormRes = m_InputDlg.copyListRigoleRes();
            this.dgrdRigoleBem.DataContext = m_listFormRes;
        }

        /// <summary>
        /// Behandlung Page-Loaded-Event
        /// Initialisierung, Aktuelle Dlg-Daten in Eingabe-Dlg schreiben
        /// </summary>
        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            ((App)Application.Current).MainProject.ActualOpenedPage = this;
            ((App)Application.Current).MainProject.FuncGetDlgData = getDialogDataForSave;
            ((App)Application.Current).MainProject.FuncCheckDocStatusChanged = checkForDataChanged;

            // The baseline is built before setDialogData fills the controls, so it reflects the
            // element as it was when the page opened.
            this.m_eltCompare = new VsxRigoleElt(m_InputDlg.EltRigole);
            m_InputDlg.setDialogData(this);
            setDataGridColumnHeader();
            this.dgrdRigoleBem.IsReadOnly = true;
            // Brings the pipe fields in line with the checkbox on load, because
            // chkRigoleMitRohr_Click runs only when the user clicks.
            toggleCtrlsRigoleMitRohr();
            this.btnRigoleToggleTxt.Visibility = Visibility.Collapsed;
            this.btnRigoleToggleDia.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Behandlung Page-Unloaded-Event
        /// </summary>
        private void OnPageUnloaded(object sender, RoutedEventArgs e)
        {
            ((App)Application.Current).MainProject.ActualOpenedPage = null;
            ((App)Application.Current).MainProject.FuncGetDlgData = null;
            ((App)Application.Current).MainProject.FuncCheckDocStatusChanged = null;
            // Runs after the callbacks are cleared, so leaving the page still flags the project as
            // changed when the controls differ from the baseline.
            checkForDataChanged();
        }

        /// <summary>
        /// Prüfung, ob Dlg-Daten geändert sind.
        /// </summary>
        /// <returns>0: ok, 1: geändert</returns>
        private int checkForDataChanged()
        {
            // Control values must be read into EltRigole first, otherwise the comparison would see
            // stale element data.
            m_InputDlg.getDialogData(this, false);
            if (m_eltCompare.IsEqual(m_InputDlg.EltRigole))
            {
                return 0;
            }
            ((App)Application.Current).MainProject.setDocStatusChanged();
            return 1;
        }

        /// <summary>
        /// Dlg-Daten für das Speichern übernehmen und Vergleichsstand aktualisieren.
        /// </summary>
        /// <returns>immer 1</returns>
        public int getDialogDataForSave()
        {
            m_InputDlg.getDialogData(this, false);
            // The new baseline makes later checks compare against the state just handed over for
            // saving, so saved data no longer counts as changed.
            this.m_eltCompare = new VsxRigoleElt(m_InputDlg.EltRigole);
            return 1;
        }

        /// <summary>
        /// Ergebnisberechnung
        /// </summary>
        private void OnClick_BtnBerechnen(object sender, RoutedEventArgs e)
        {
            // Validation runs before any control value is read, so invalid input leaves the
            // element untouched.
            if (!checkDialogData())
            {
                return;
            }
            m_InputDlg.getDialogData(this, true);
            // The calculation uses the helper's SubProject with 0 as the second argument; on
            // failure the results are reset and the grid keeps its previous binding.
            if (!m_InputDlg.EltRigole.BaseEltCalc.processCalc(m_InputDlg.SubProject, 0))
            {
                m_InputDlg.resetDlgResults(this);
                return;
            }
            m_listFormRes = m_InputDlg.copyListRigoleRes();
            // Rebinding to a new list copy is what makes the grid show the new rows.
            this.dgrdRigoleBem.DataContext = m_listFormRes;
            m_InputDlg.updateDialogResults(this);
            // Headers are applied again after the rebinding, as on load.
            setDataGridColumnHeader();
        }

        /// <summary>
        /// Ergebnisdarstellung und Darstellen
        /// </summary>
        private void ClickErgebnisBerechnenAusgeben(object sender, RoutedEventArgs e)
        {
            // Drawing works on the whole main project, not just this page's element.
            VsxPageDrawing oPageDrawing = new VsxPageDrawing(((App)Application.Current).MainProject);
            oPageDrawing.drawPages();
        }

        /// <summary>
        /// CheckBox-Behandlung
        /// </summary>
        private void chkRigoleMitRohr_Click(object sender, RoutedEventArgs e)
        {
            toggleCtrlsRigoleMitRohr();
        }

        /// <summary>
        /// Eingabetrolls für Rohre aufgrund der CheckBox ein- bzw. ausschalten.
        /// </summary>
        private void toggleCtrlsRigoleMitRohr()
        {
            // Each of the four pipe inputs is made read-only and disabled together when the
            // checkbox is clear, and editable and enabled when it is ticked.
            this.tbDurchmesser.IsReadOnly = !(bool)this.chkMitRohr.IsChecked;
            this.tbDurchmesser.IsEnabled = (bool)this.chkMitRohr.IsChecked;
            this.tbWandstaerke.IsReadOnly = !(bool)this.chkMitRohr.IsChecked;
            this.tbWandstaerke.IsEnabled = (bool)this.chkMitRohr.IsChecked;
            this.tbWasseraustrittflaeche.IsReadOnly = !(bool)this.chkMitRohr.IsChecked;
            this.tbWasseraustrittflaeche.IsEnabled = (bool)this.chkMitRohr.IsChecked;
            this.cbxAnzahlRohre.IsReadOnly = !(bool)this.chkMitRohr.IsChecked;
            this.cbxAnzahlRohre.IsEnabled = (bool)this.chkMitRohr.IsChecked;
        }

        /// <summary>
        /// Prüfung der existierenden Dateneingabewerte auf Plausibilität
        /// </summary>
        /// <returns>True, falls alle Eintragungen geprüft sind und ohne Fehler sind.</returns>
        private bool checkDialogData()
        {
            // Checks run in order and stop at the first control that fails, so only one invalid
            // field is reported at a time.
            if (!VsxValidateCtrl.validateTbxAngeschlFlaechen(this.tbAngFlaeche)) return false;
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbZuschlagFaktor, 0)) return false;
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbRigolenbreite, 0)) return false;
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbRigolenhoehe, 0)) return false;
            // Storage coefficient is checked against bounds 0 and 1, whereas the throttle outflow
            // below uses 1e50 as a practical upper bound.
            if (!VsxValidateCtrl.validateTbxCtrlFloatGeZ(this.tbSpeicherkoeffizient, 0, 1)) return false;
            if (!VsxValidateCtrl.validateCbxCtrlFloatGZ(this.cbxKFWerteRigole, 0)) return false;
            if (!VsxValidateCtrl.validateCbxRegenhaeufigkeit(this.cbxRegenFreqRigole)) return false;
            if (!VsxValidateCtrl.validateTbxCtrlFloatGeZ(this.tbDrosselabfluss, 0, 1e50)) return false;

            // Pipe dimensions are validated only when the pipe checkbox is ticked, matching the
            // fields that toggleCtrlsRigoleMitRohr leaves enabled.
            if ((bool)this.chkMitRohr.IsChecked)
            {
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbDurchmesser, 0)) return false;
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbWandstaerke, 0)) return false;
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbWasseraustrittflaeche, 0)) return false;
            }

             return true;
        }

        /// <summary>
        /// Überschriften in Datagrid setzen.
        /// </summary>
        private void setDataGridColumnHeader()
        {
            // Headers are set by column index, so the guard skips the step until the grid has at
            // least three columns.
            if (this.dgrdRigoleBem.Columns != null && this.dgrdRigoleBem.Columns.Count >= 3)
            {
                this.dgrdRigoleBem.Columns[0].Header = "Regendauer\n[min]";
                this.dgrdRigoleBem.Columns[1].Header = "Regenspende\n[l/(s·ha)]";
                this.dgrdRigoleBem.Columns[2].Header = "Erf. Länge\n[m]";
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Reads the controls into the element before navigating, so the entries carry over;
            // the unload handler then runs the change check.
            m_InputDlg.getDialogData(this, false);
            NavigationService.Navigate(new Uri(@"VsxVsAnlagenWahlPg.xaml", UriKind.Relative));
        }

        private void btnRigoleToggleTxt_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnRigoleToggleDia_Click(object sender, RoutedEventArgs e)
        {
            // Redraws using whichever graph type was last chosen with a Dia button.
            VsxRigoleDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
        }

        private void btnRigoleDia1_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void btnRigoleDia2_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void btnRigoleDia3_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void btnRigoleDia4_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void btnRigoleDia5_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void btnRigoleDia1_Click(object sender, RoutedEventArgs e)
        {
            // The five Dia buttons form a manual radio group: each click stores its graph type,
            // checks only itself, unchecks the other four and draws at once.
            m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_1;
            this.btnRigoleDia1.IsChecked = true;
            this.btnRigoleDia2.IsChecked = false;
            this.btnRigoleDia3.IsChecked = false;
            this.btnRigoleDia4.IsChecked = false;
            this.btnRigoleDia5.IsChecked = false;
            VsxRigoleDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
        }

        private void btnRigoleDia2_Click(object sender, RoutedEventArgs e)
        {
            m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_2;
            this.btnRigoleDia1.IsChecked = false;
            this.btnRigoleDia2.IsChecked = true;
            this.btnRigoleDia3.IsChecked = false;
            this.btnRigoleDia4.IsChecked = false;
            this.btnRigoleDia5.IsChecked = false;
            VsxRigoleDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
        }

        private void btnRigoleDia3_Click(object sender, RoutedEventArgs e)
        {
            m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_3;
            this.btnRigoleDia1.IsChecked = false;
            this.btnRigoleDia2.IsChecked = false;
            this.btnRigoleDia3.IsChecked = true;
            this.btnRigoleDia4.IsChecked = false;
            this.btnRigoleDia5.IsChecked = false;
            VsxRigoleDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
        }

        private void btnRigoleDia4_Click(object sender, RoutedEventArgs e)
        {
            m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_4;
            this.btnRigoleDia1.IsChecked = false;
            this.btnRigoleDia2.IsChecked = false;
            this.btnRigoleDia3.IsChecked = false;
            this.btnRigoleDia4.IsChecked = true;
            this.btnRigoleDia5.IsChecked = false;
            VsxRigoleDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
        }

        private void btnRigoleDia5_Click(object sender, RoutedEventArgs e)
        {
            m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_5;
            this.btnRigoleDia1.IsChecked = false;
            this.btnRigoleDia2.IsChecked = false;
            this.btnRigoleDia3.IsChecked = false;
            this.btnRigoleDia4.IsChecked = false;
            this.btnRigoleDia5.IsChecked = true;
            VsxRigoleDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
        }
    }
}
