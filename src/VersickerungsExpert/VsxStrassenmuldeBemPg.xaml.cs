/*
 * A WPF page for entering and calculating a road swale ("Strassenmulde"), with the control work
 * delegated to a RinMuRinneInputDlg helper that moves values between the page's controls and its
 * MuRinne element. When the page loads, it registers itself and two callbacks with the main
 * project, and it takes a reference copy of the current element. The project can then ask for save
 * data or check whether the page's data has changed. When the page unloads, it removes those hooks
 * and runs the change check one last time. The calculate button validates the input, reads the
 * controls, runs the element's calculation, and then shows or clears the results.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using VersickerExpert;

using VersickerungsExpert.Properties;

namespace VersickerungsExpert
{
    /// <summary>
    /// Interaction logic for VsxStrassenmuldeBemPg.xaml
    /// </summary>
    public partial class VsxStrassenmuldeBemPg : Page
    {
        //===============================================================================================================
        // Constructor
        //======================================================
        public VsxStrassenmuldeBemPg()
        {
            InitializeComponent();

            // The helper is created for the RT_STRASSENMULDE element type; every later read, write
            // and calculation on this page goes through it.
            m_InputDlg = new RinMuRinneInputDlg(RinBaseElt.RT_STRASSENMULDE);
            // Results are cleared before the dialog data is loaded, so no earlier output is shown
            // while the page opens.
            m_InputDlg.resetDlgResults(this);
            m_InputDlg.setDialogData(this);
        }
        //===================
        // event handler
        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            ((App)(App.Current)).MainProject.ActualOpenedPage = this;
            ((App)(App.Current)).MainProject.FuncGetDlgData = getDialogDataForSave;
            ((App)(App.Current)).MainProject.FuncCheckDocStatusChanged = checkForDataChanged;

           // This new RinMuRinne, built from the current element, is the baseline that
           // checkForDataChanged compares against; until the page has loaded, m_eltCompare stays
           // null.
           m_eltCompare = new RinMuRinne(m_InputDlg.MuRinne);  // store current data as reference data
            return;
        }
        private void OnPageUnloaded(object sender, RoutedEventArgs e)
        {
            ((App)(App.Current)).MainProject.ActualOpenedPage = null;
            ((App)(App.Current)).MainProject.FuncGetDlgData = null;
            ((App)(App.Current)).MainProject.FuncCheckDocStatusChanged = null;

            // The hooks are already cleared here, so the page calls the check directly; an edit
            // made just before leaving still marks the document as changed.
            checkForDataChanged();
        }
        //===============================================================================================================
        // Data Handling
        //======================
        private int checkForDataChanged()
        {
            // The controls are read into MuRinne before comparing, so the check sees the current
            // text and not what was last calculated.
            m_InputDlg.getDialogData(this, false);
            if (m_eltCompare.IsEqual(m_InputDlg.MuRinne) == true)
            {
                // The method returns 0 when nothing differs from the baseline, and 1 after it has
                // flagged the project.
                return 0;
            }
            ((App)(App.Current)).MainProject.setDocStatusChanged();
            return 1;
        }
        //=====================
        public int getDialogDataForSave()
        {
            m_InputDlg.getDialogData(this, false);  
            // Replacing the baseline with the saved state makes later checks return 0 until the
            // next edit; the method always returns 1.
            m_eltCompare = new RinMuRinne(m_InputDlg.MuRinne);  // store current data as reference data
            return 1;
        }
        //======================
        public bool checkDialogData()
        {
            // Only the fields of the active mode are checked; if neither toggle is on, the method
            // returns true without checking anything.
            if (tbtVorgabe.IsChecked == true)
            {
                if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbBemessungsabfluss, 0) == false)
                    return false;
            }
            else if (tbtBerechnen.IsChecked == true)
            {
                if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbAngFlaeche, 0) == false)
                    return false;
                if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbSpitzenabflussbeiwert, 0) == false)
                    return false;
                if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRegendauer, 0) == false)
                    return false;
                if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRegenSpende, 0) == false)
                    return false;
                if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRegenFreq, 0) == false)
                    return false;
                if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRinnenbreite, 0) == false)
                    return false;
                if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbLaengsgefaelle, 0) == false)
                    return false;
                if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbTiefe, 1) == false)
                    return false;
                if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRauheit, 0) == false)
                    return false;
           }
           return true;
        }
        //===============================================================================================================
        // Page Navigation Handling
        //======================
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // The controls are read into the helper before navigating back to the channel
            // selection page.
            m_InputDlg.getDialogData(this, false);

            this.NavigationService.Navigate(new System.Uri("VsxRinnenWahlPg.xaml", System.UriKind.Relative));
        }
        //===============================================================================================================
        private void tbtVorgabe_Checked(object sender, RoutedEventArgs e)
        {
            // Unchecking the other toggle keeps the two modes mutually exclusive, and the edit
            // fields are switched to match.
            tbtBerechnen.IsChecked = false;
            m_InputDlg.toggleEditsBemessungsabfluss(this, true);
        }
        //===============================================================================================================
        private void tbtBerechnen_Checked(object sender, RoutedEventArgs e)
        {
            tbtVorgabe.IsChecked = false;
            m_InputDlg.toggleEditsBemessungsabfluss(this, false);
        }
        //===============================================================================================================
        private void OnClickStrassenmuldeBerechnen(object sender, RoutedEventArgs e)
        {
            // Invalid input stops the handler before any control value is written into the
            // element.
            if (checkDialogData() == false)
                return;

            m_InputDlg.getDialogData(this, true);
            // The calculation runs on the element with the helper's SubProject; on success the
            // results are shown, and on failure they are cleared so that stale values do not stay
            // visible.
            if (m_InputDlg.MuRinne.BaseEltCalc.processCalc(m_InputDlg.SubProject, 0) == true)
            {
                m_InputDlg.updateDialogResults(this);
            }
            else
            {
                m_InputDlg.resetDlgResults(this);
                return;
            }
        }
        //===============================================================================================================
        private void OnClickStrassenmuldeAusgabe(object sender, RoutedEventArgs e)
        {
            // The output is drawn from the whole main project, not from this page's element alone.
            VsxPageDrawing PageDrawingOutput = new VsxPageDrawing(((App)(App.Current)).MainProject );
            PageDrawingOutput.drawPages();
        }
        //==============================================================================================================
        // member variables
        private RinMuRinneInputDlg m_InputDlg;

        /// <summary>
        /// This is the baseline for change detection, renewed on load and after each save.
        /// </summary>
        private RinMuRinne m_eltCompare;

        }
    }
