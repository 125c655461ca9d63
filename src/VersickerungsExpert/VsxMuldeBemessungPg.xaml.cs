/*
 * A WPF page that sizes a Mulde element: it validates the input fields, passes them to a
 * VsxMuldeInputDlg helper, runs the calculation and shows the result rows in the dgrdMuBem grid.
 * On each load it registers two delegates with the main project, one that pulls the form data for
 * saving and one that checks for changes, and it clears them again on unload. Change detection
 * compares the helper's current element with the snapshot m_eltCompare, which is rebuilt on load
 * and on every save pull. The four diagram buttons select one graph type and redraw with it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using VersickerExpert;

namespace VersickerungsExpert
{
    /// <summary>
    /// Interaction logic for VsxMuldeBemessungPg.xaml
    /// </summary>
    public partial class VsxMuldeBemessungPg : Page
    {
        /// <summary>
        /// Holds the element, sub-project and result list that every handler reads and writes
        /// through this helper.
        /// </summary>
        private VsxMuldeInputDlg m_InputDlg;
        /// <summary>
        /// inhält die Berechnungsergebnisse für das Form Grid
        /// </summary>
        private List<VsxElementGridRes> m_listFormRes;
        /// <summary>
        /// zum Vergleich auf Änderung
        /// </summary>
        private VsxMuldeElt m_eltCompare;

        /// <summary>
        /// Starts at CM_GRAPH_1, so the toggle button draws the first graph even before any diagram
        /// button is clicked.
        /// </summary>
        private int m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_1;

        public VsxMuldeBemessungPg()
        {
            InitializeComponent();

            m_InputDlg = new VsxMuldeInputDlg();
            // The result fields are reset before the grid is bound, so a new page starts without
            // shown results.
            m_InputDlg.resetDlgResults(this);
            // The grid is bound to a copied list, so after each calculation the list must be
            // copied and DataContext assigned again, as OnClick_BtnBerechnen does.
            m_listFormRes = m_InputDlg.copyListMuldeRes();
            dgrdMuBem.DataContext = m_listFormRes;
        }

        #region Laden der Page
        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            ((App)Application.Current).MainProject.ActualOpenedPage = this;
            // wird bei jedem Wechsel in Pages ohne Verlassen des Programms benötigt -> nicht im Konstruktor
            // da dieser nur einmal aufgerufen wird
            ((App)Application.Current).MainProject.FuncGetDlgData = this.getDialogDataForSave;
            ((App)Application.Current).MainProject.FuncCheckDocStatusChanged = this.checkForDataChanged;
            // The snapshot is built from the element before the form is filled, so later checks
            // compare against the state the page was loaded with.
            m_eltCompare = new VsxMuldeElt(m_InputDlg.EltMulde);
            m_InputDlg.setDialogData(this);
            setDataGridColumnHeader();
            // The grid only displays calculated rows.
            dgrdMuBem.IsReadOnly = true;
            btnMuldeToggleTxt.Visibility = System.Windows.Visibility.Collapsed;
            btnMuldeToggleDia.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void OnPageUnloaded(object sender, RoutedEventArgs e)
        {
            ((App)Application.Current).MainProject.ActualOpenedPage = null;
            // setzt das Delegate zurück, da diese aufs Interface zeigen, was aber beim schließen der Page null wird
            ((App)Application.Current).MainProject.FuncGetDlgData = null;
            ((App)Application.Current).MainProject.FuncCheckDocStatusChanged = null;
            // Runs after the delegates are cleared, so a pending change still marks the document
            // as changed when the page is left.
            checkForDataChanged();
        }
        #endregion Laden der Page

        #region funcs

        /// <summary>
        /// liest die Daten aus dem Formular und wertet aus, ob gerechnet wurde oder nicht
        /// </summary>
        private int checkForDataChanged()
        {
            // The form is read into the element first, then compared. The method returns 0 when
            // nothing differs from the snapshot, and otherwise sets the document status to changed
            // and returns 1.
            m_InputDlg.getDialogData(this, false);

            if (m_eltCompare.IsEqual(m_InputDlg.EltMulde))
                return 0;
            ((App)Application.Current).MainProject.setDocStatusChanged();
            return 1;
        }

        public int getDialogDataForSave()
        {
            // After the form is read, the snapshot is rebuilt so later change checks compare
            // against the saved state. The method always returns 1.
            m_InputDlg.getDialogData(this, false);
            m_eltCompare = new VsxMuldeElt(m_InputDlg.EltMulde);
            return 1;
        }

        private void setDataGridColumnHeader()
        {
            // Headers are set only when at least three columns exist. The method is called again
            // after each calculation, once the grid has been rebound.
            if( dgrdMuBem.Columns != null && dgrdMuBem.Columns.Count>=3 )
            {
                dgrdMuBem.Columns[0].Header = "Regendauer\n[min]";
                dgrdMuBem.Columns[1].Header = "Regenspende\n[l/(s·ha)]";
                dgrdMuBem.Columns[2].Header = "Erf. Speichervolumen\n[m³]";
            }
        }

        /// <summary>
        /// prüft die Eingabeparameter und setzt sie im Ergebniselement
        /// </summary>
        public bool checkDialogData()
        {
            // The checks return false on the first invalid field.
            if (!VsxValidateCtrl.validateTbxAngeschlFlaechen(tbAngFlaeche))
                return false;
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbZuschlagFaktor, 0))
                return false;
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbVersFlaeche, 0))
                return false;
            if (!VsxValidateCtrl.validateCbxCtrlFloatGZ(cbxKFWerte, 0))
                return false;
            if (!VsxValidateCtrl.validateCbxRegenhaeufigkeit(cbxRegenFeq))
                return false;

            // Reached only when all five controls passed validation.
            return true;
        }

        #endregion funcs

        #region button clicks

        private void OnClick_BtnBerechnen(object sender, RoutedEventArgs e)
        {
            if (! checkDialogData())
                return;
            // vor Berechnung Eigenschaften setzen, da in "processCalc" die Prüfung schon drin ist
            m_InputDlg.getDialogData(this, true);
            // If the calculation fails, the result fields are reset so that no earlier results
            // stay on the form.
            if (!m_InputDlg.EltMulde.BaseEltCalc.processCalc(m_InputDlg.SubProject, 0))
            {
                m_InputDlg.resetDlgResults(this);
                return;
            }

            // die Ergebnisse müssen ins Formular
            m_listFormRes = m_InputDlg.copyListMuldeRes();
            dgrdMuBem.DataContext = m_listFormRes;
            // The results are written to the rest of the form after the grid is rebound, and the
            // column headers are applied again.
            m_InputDlg.updateDialogResults(this);
            setDataGridColumnHeader();

        }

        private void ClickErgebnisBerechnenAusgeben(object sender, RoutedEventArgs e)
        {
            // Drawing uses the main project, not the form fields directly.
            VsxPageDrawing cPageDrawing = new VsxPageDrawing(((App)Application.Current).MainProject);
            cPageDrawing.drawPages();
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // The form is read into the element before navigation, so the element holds the
            // current entries when this page is left.
            m_InputDlg.getDialogData(this, false);
            NavigationService.Navigate(new System.Uri("VsxVsAnlagenWahlPg.xaml", UriKind.Relative));
        }

        private void btnMuldeToggleTxt_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnMuldeToggleDia_Click(object sender, RoutedEventArgs e)
        {
            // Redraws with the graph type chosen last.
            VsxMuldeDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
        }

        private void btnMuldeDia1_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void btnMuldeDia2_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void btnMuldeDia3_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void btnMuldeDia4_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void btnMuldeDia1_Click(object sender, RoutedEventArgs e)
        {
            // Each diagram click stores its graph type, checks only its own button, clears the
            // other three and redraws. The other three handlers follow the same pattern.
            m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_1;
            btnMuldeDia1.IsChecked = true;
            btnMuldeDia2.IsChecked = false;
            btnMuldeDia3.IsChecked = false;
            btnMuldeDia4.IsChecked = false;
            VsxMuldeDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
        }

        private void btnMuldeDia2_Click(object sender, RoutedEventArgs e)
        {
            m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_2;
            btnMuldeDia1.IsChecked = false;
            btnMuldeDia2.IsChecked = true;
            btnMuldeDia3.IsChecked = false;
            btnMuldeDia4.IsChecked = false;
            VsxMuldeDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
        }

        private void btnMuldeDia3_Click(object sender, RoutedEventArgs e)
        {
            m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_3;
            btnMuldeDia1.IsChecked = false;
            btnMuldeDia2.IsChecked = false;
            btnMuldeDia3.IsChecked = true;
            btnMuldeDia4.IsChecked = false;
            VsxMuldeDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
        }

        private void btnMuldeDia4_Click(object sender, RoutedEventArgs e)
        {
            m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_4;
            btnMuldeDia1.IsChecked = false;
            btnMuldeDia2.IsChecked = false;
            btnMuldeDia3.IsChecked = false;
            btnMuldeDia4.IsChecked = true;
            VsxMuldeDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
        }

        #endregion Button Clicks

    }
}
