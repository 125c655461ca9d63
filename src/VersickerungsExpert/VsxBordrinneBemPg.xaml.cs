using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using VersickerExpert;

namespace VersickerungsExpert
{
    /// <summary>
    /// Interaction logic for VsxBordrinneBemPg.xaml
    /// </summary>
    public partial class VsxBordrinneBemPg : Page
    {
        #region DataMembers
        private RinBSRinneInputDlg m_InputDlg; // includes VsxProject m_SubProject; RinBSRinne mBSRinne
        private RinBSRinne m_eltCompare; // Hilfsvariable zum Vergleich der Eingabeelemente nach Editieren mit den Eingabeelementen zum Laufzeitbeginn
        #endregion DataMembers
      
        public VsxBordrinneBemPg()
        {            
            InitializeComponent();
            // The dialog object holds the data element; resetDlgResults clears the result fields
            // and setDialogData fills the inputs with its defaults.
            m_InputDlg = new RinBSRinneInputDlg(RinBaseElt.RT_BORDRINNE);
            // initialisiere Eingabedialog-Elemente und Elemente für Ausgabe top page
            m_InputDlg.resetDlgResults(this);
            m_InputDlg.setDialogData(this); // binden default values of input element BSRinne to dialog input ctrl
        }
        /// <summary>
        /// Initialisiert die Pageelemente, bindet die callback-functions der Page ans Hauptprojekt
        /// Erstellt ein object m_eltCompare aus den zum Laufzeit gültigen Werten, um zu vergleichen, ob Datenveränderung vorliegen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            VsxMainProject mainProject = ((App)App.Current).MainProject;
            mainProject.ActualOpenedPage = this;
            // These delegates let the main project pull the data for saving and test for changes
            // only while this page is shown.
            mainProject.FuncGetDlgData = this.getDialogDataForSave;
            mainProject.FuncCheckDocStatusChanged = this.checkForDataChanged;
            // create a help eltCompare with the initial values of the BSBSRinne object to compare for changes : if no changes: no doc_changed
            m_eltCompare = new RinBSRinne(m_InputDlg.BSRinne);


            return;
        }
        /// <summary>
        /// Reset alle Pointer auf page function, prüft anschliessend auf Datenänderungen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPageUnloaded(object sender, RoutedEventArgs e)
        {
            VsxMainProject mainProject = ((App)App.Current).MainProject;
            mainProject.ActualOpenedPage = null;
            // The delegates are cleared before the final check so the main project does not call
            // into a page that has been unloaded.
            mainProject.FuncGetDlgData = null;
            mainProject.FuncCheckDocStatusChanged = null;

            checkForDataChanged();

            return;
        }
        /// <summary>
        /// callback-functions: get input and check for changes in input values to m_eltCompare
        ///  Stellt, falls Änderungen vorliegen, die Flag main.DocChanged auf true 
        /// </summary>
        /// <returns>0: data not changed; 1: data changed</returns>
        private int checkForDataChanged() 
        {
            // Reads the controls into BSRinne first, so the comparison sees the current input.
            m_InputDlg.getDialogData(this, false);
            if (m_eltCompare.IsEqual(m_InputDlg.BSRinne))
            {
                return 0;
            }
            VsxMainProject main = ((App)App.Current).MainProject;
            // The flag is only set here, never cleared; returning 0 leaves a flag set earlier as
            // it was.
            main.setDocStatusChanged();
            return 1;
        }
        public int getDialogDataForSave()
        {
            m_InputDlg.getDialogData(this, false);
            // Resets the baseline after saving, so later checks report only edits made after the
            // save.
            m_eltCompare = new RinBSRinne(m_InputDlg.BSRinne);
            return 1;
        }

        public bool checkDialogData()
        {
            // When neither toggle is checked, nothing is validated and the method returns true.
            if (tbtVorgabe.IsChecked == true)
            {
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbBemessungsabfluss, 0))
                {
                    return false;
                }
            }
            else if (tbtBerechnen.IsChecked == true)
            {
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbAngFlaeche, 0))
                {
                    return false;
                }
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbSpitzenabflussbeiwert, 0))
                {
                    return false;
                }
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbRegendauer, 0))
                {
                    return false;
                }
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbRegenSpende, 0))
                {
                    return false;
                }
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbRegenFreq, 0))
                {
                    return false;
                }
                // The gutter width check uses a different second argument (1) from the other
                // fields.
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbRinnenbreite, 1))
                {
                    return false;
                }
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbLaengsgefaelle, 0))
                {
                    return false;
                }
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbQuergefaelle, 0))
                {
                    return false;
                }
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(this.tbRauheit, 0))
                {
                    return false;
                }
            }
            return true;
        }

        #region CallbackDialogEvents
       /// <summary>
       /// Callback Button Back: input elements are read, then the page for the gutter selection is started
       /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            m_InputDlg.getDialogData(this, false);
            NavigationService.Navigate(new Uri("VsxRinnenWahlPg.xaml", UriKind.Relative));
        }
        /// <summary>
        /// Callback : checked "Bemessung Vorgabe" : other checkbox: unchecked;  edittext control "Abfluss" =  enabled
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbtVorgabe_Checked(object sender, RoutedEventArgs e)
        {
            // The two toggle buttons act as a pair of radio buttons: checking one unchecks the
            // other.
            this.tbtBerechnen.IsChecked = false;
            m_InputDlg.toggleEditsBemessungsabfluss(this, true);
            return;
        }
        /// <summary>
        /// Callback : checked "Bemessung Berechnen" : other checkbox: unchecked; edittext control "Abfluss" =  disabled
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbtBerechnen_Checked(object sender, RoutedEventArgs e)
        {
            tbtVorgabe.IsChecked = false;
            m_InputDlg.toggleEditsBemessungsabfluss(this, false);
            return;
        }
      
        /// <summary>
        /// Callback : getDialogInput, do Ex- or Vorgabe-calcBemRinne -> result  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickBordrinneBerechnen(object sender, RoutedEventArgs e)
        {
            if (!checkDialogData())
            {
                return;
            }
            // Runs only after validation has passed; a failed calculation clears the result fields
            // so no old results are left showing.
            m_InputDlg.getDialogData(this, true);
            if (m_InputDlg.BSRinne.BaseEltCalc.processCalc(m_InputDlg.SubProject, 0))
            {
                m_InputDlg.updateDialogResults(this);
            }
            else
            {
                m_InputDlg.resetDlgResults(this);
            }
        }
        /// <summary>
        /// Callback: Ausgabe der Seiten des Hauptprojekts
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickBordrinneAusgabe(object sender, RoutedEventArgs e)
        {
            VsxPageDrawing drawPages = new VsxPageDrawing(((App)App.Current).MainProject);
            drawPages.drawPages();
        }

        #endregion CallbackDialogEvents

    }
}
