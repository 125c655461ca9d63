/*
 * A page that collects inputs, checks them, runs a calculation on the input helper's element, and
 * shows results per rain duration in a read-only grid. While the page is loaded, it registers
 * itself and two callbacks with the main project. One callback reads the controls and renews a
 * comparison snapshot for saving. The other compares the controls with that snapshot and marks the
 * document as changed. The snapshot is taken on load, before the controls are filled. Unloading
 * clears the callbacks and runs the change check one last time.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.XPath;
using VersickerExpert;

namespace VersickerungsExpert
{
    public partial class VsxFlaecheBemessungPg : Page
    {
        /// <summary>
        /// The helper moves data between the controls and the element, and it supplies the
        /// subproject used by both the calculation and the graph.
        /// </summary>
        VsxFlaecheInputDlg m_InputDlg;
        
        /// <summary>
        /// These are the result rows bound to the grid; after each successful calculation they are
        /// replaced with a fresh copy rather than updated in place.
        /// </summary>
        private List<VsxElementGridRes> m_listFormRes;
        private int m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_1;

        /// <summary>
        /// This snapshot of the element is set on load and after each save, and it is the reference
        /// used by checkForDataChanged.
        /// </summary>
        private VsxFlaecheElt m_eltCompare;

        public VsxFlaecheBemessungPg()
        {            
            InitializeComponent();

            m_InputDlg = new VsxFlaecheInputDlg();
            // The result fields are reset before the list is copied, so the grid starts from the
            // helper's reset results.
            m_InputDlg.resetDlgResults(this);
            m_listFormRes = m_InputDlg.copyListFlaecheRes();
            dgrdFlBem.DataContext = m_listFormRes;
        }

        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            ((App)Application.Current).MainProject.ActualOpenedPage = this;
            ((App)Application.Current).MainProject.FuncGetDlgData = getDialogDataForSave;
            ((App)Application.Current).MainProject.FuncCheckDocStatusChanged = checkForDataChanged;

            // The copy is made before setDialogData fills the controls, so it matches the stored
            // element.
            m_eltCompare = new VsxFlaecheElt( m_InputDlg.EltFlaeche);
            m_InputDlg.setDialogData(this);

            // If fewer than three columns exist, the headers are left as they are.
            setDataGridColumnHeader();

            dgrdFlBem.IsReadOnly = true;

            btnFlaecheToggleTxt.Visibility = Visibility.Hidden;
            btnFlaecheToggleDia.Visibility = Visibility.Hidden;

        }

        private void OnPageUnloaded(object sender, RoutedEventArgs e)
        {
            ((App)Application.Current).MainProject.ActualOpenedPage = null;
            ((App)Application.Current).MainProject.FuncGetDlgData = null;
            ((App)Application.Current).MainProject.FuncCheckDocStatusChanged = null;

            // This runs after the callbacks are cleared; it marks the document as changed itself
            // rather than through the project.
            checkForDataChanged();
        }

        private int checkForDataChanged()
        {
            // The controls are read with the false flag, the same as for saving and back
            // navigation; only the calculation passes true.
            m_InputDlg.getDialogData(this, false);

            // The method returns 0 when nothing differs from the snapshot and 1 after marking the
            // document as changed.
            if (m_eltCompare.IsEqual(m_InputDlg.EltFlaeche))
            {
                return 0;
            }

            ((App)Application.Current).MainProject.setDocStatusChanged();
            return 1;
        }

        public int getDialogDataForSave()
        {
            m_InputDlg.getDialogData(this, false);
            // Renewing the snapshot makes later checks return 0 until the user edits again.
            m_eltCompare = new VsxFlaecheElt(m_InputDlg.EltFlaeche);
            return 1;
        }

        private void setDataGridColumnHeader()
        {
            if (dgrdFlBem.Columns != null && dgrdFlBem.Columns.Count >= 3)
            {
                dgrdFlBem.Columns[0].Header = "Regendauer\n[min]";
                dgrdFlBem.Columns[1].Header = "Regenspende\n[l/(s·ha)]";
                dgrdFlBem.Columns[2].Header = "Erf. Versickerungsfläche\n[m²]";
            }
        }

        public bool checkDialogData()
        {
          
            // The checks run in order, and the first failing control ends the method with false.
            if (!VsxValidateCtrl.validateTbxAngeschlFlaechen(tbAngFlaeche))
                return false;

            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRegenDauer,0))
            {
                return false;
            }

            if (!VsxValidateCtrl.validateCbxCtrlFloatGZ(cbxKFWerte,0))
            {
                return false;
            }

            if (!VsxValidateCtrl.validateCbxRegenhaeufigkeit(cbxRegenFreq))
            {
                return false;
            }
            return true;
        }
        private void OnClick_BtnBerechnen(object sender, RoutedEventArgs e)
        {

            if (!checkDialogData())
            {
                return;
            }

            m_InputDlg.getDialogData(this, true);

            // If the calculation fails, the result fields are reset and the handler returns before
            // the grid and the result fields are refreshed.
            if (!m_InputDlg.EltFlaeche.BaseEltCalc.processCalc( m_InputDlg.SubProject ,0))
            {
                m_InputDlg.resetDlgResults(this);
                return;
            }
            // Ergebnis-Tabelle laden            
            m_listFormRes = m_InputDlg.copyListFlaecheRes();
            // Assigning the new list makes the grid rebind to the fresh results.
            dgrdFlBem.DataContext = m_listFormRes;

            // Updaten der Ergebnis-Felder im Dialog
            m_InputDlg.updateDialogResults(this);
            // The headers are applied again after rebinding so the grid shows the fixed captions.
            setDataGridColumnHeader();    
            
        }

        private void ClickErgebnisBerechnenAusgeben(object sender, RoutedEventArgs e)
        {
            VersickerExpert.VsxPageDrawing helper = new VersickerExpert.VsxPageDrawing (((App)Application.Current).MainProject );
            helper.drawPages();
        }


        private void btnFlBemBack_Click(object sender, RoutedEventArgs e)
        {
            // The entered values are stored in the element before the page navigates back.
            m_InputDlg.getDialogData(this, false);

            NavigationService.Navigate(new Uri("VsxVsAnlagenWahlPg.xaml", UriKind.Relative));  
        }

        private void btnFlaecheToggleDia_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnFlaecheToggleTxt_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnFlaecheDia1_Click(object sender, RoutedEventArgs e)
        {
            m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_1;
            btnFlaecheDia1.IsChecked = true;

            // The graph is drawn for the helper's subproject using the type chosen on the line
            // above.
            VsxFlaecheDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);

        }
    }
}
