/*
 * Lets the user enter and calculate a Spitzrinne design, while a RinBSRinneInputDlg moves values
 * between the page controls and its BSRinne element. On load the page registers itself and its
 * save and change-check callbacks with the main project and builds a comparison element from
 * BSRinne; on unload it removes those callbacks and runs the change check. The change check and
 * the save callback both read the controls into BSRinne first, and saving rebuilds the comparison
 * element so that later checks report no change. Calculating validates the fields, loads them for
 * calculation and then either shows the results or clears them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using VersickerExpert;

namespace VersickerungsExpert
{
    public partial class VsxSpitzrinneBemPg : Page
    {
        //----------------------------------------------------
        // Member-Variablen
        //----------------------------------------------------
        private RinBSRinneInputDlg m_InputDlg;
        /// <summary>
        /// Reference element for IsEqual in checkForDataChanged; it is rebuilt on page load and
        /// after each save.
        /// </summary>
        private RinBSRinne m_eltCompare;
 
        //----------------------------------------------------
        // (1) Konstruktor
        //----------------------------------------------------
        public VsxSpitzrinneBemPg()
        {
            InitializeComponent();
            //----------------------------------------------------
            // Dialog anlegen und einstellen
            m_InputDlg = new RinBSRinneInputDlg(RinBaseElt.RT_SPITZRINNE);
            //----------------------------------------------------
            // Dialog-Daten löschen und im Dialog anzeigen
            m_InputDlg.resetDlgResults(this);
            // Runs in the constructor, before OnPageLoaded, so the comparison element built on
            // load starts from the data shown here.
            m_InputDlg.setDialogData(this);
        }


        //----------------------------------------------------
        // (2) Callback-Function Behandlung Dialog-Load
        //----------------------------------------------------
        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            //----------------------------------------------------
            // Callback-Function für 'Save' aktivieren
            VsxMainProject mainProject = ((App)Application.Current).MainProject;
            mainProject.ActualOpenedPage = this;
            // While this page is open, the main project can call these delegates to fetch the data
            // before saving and to ask whether the document changed.
            mainProject.FuncGetDlgData = this.getDialogDataForSave;
            mainProject.FuncCheckDocStatusChanged = this.checkForDataChanged;
            //----------------------------------------------------
            // Compare-Daten speichern
            m_eltCompare = new RinBSRinne(m_InputDlg.BSRinne);
        }
        //-------------------------------------------------------
        private void OnPageUnloaded(object sender, RoutedEventArgs e)
        {
            //----------------------------------------------------
            // Callback-Function für 'Save' deaktivieren
            VsxMainProject mainProject = ((App)Application.Current).MainProject;
            mainProject.ActualOpenedPage = null;
            mainProject.FuncGetDlgData = null;
            mainProject.FuncCheckDocStatusChanged = null;
            // Runs after the callbacks are removed, so leaving the page still marks the document
            // as changed when the controls differ from the comparison element.
            checkForDataChanged();
        }
        //-------------------------------------------------------
        private int checkForDataChanged()
        {
            //----------------------------------------------------
            // beliebige Dialog-Änderungen prüfen, 
            bool bPrintOutMode = false;
            // Reads the controls into BSRinne with the flag false, the same call the save path
            // makes, so the comparison uses the values that would be saved.
            m_InputDlg.getDialogData(this, bPrintOutMode);
            //----------------------------------------------------
            // Änderungen prüfen, Änderung melden und return .
            if (m_eltCompare.IsEqual(m_InputDlg.BSRinne))
            {
                return 0;
            }
            VsxMainProject mainProject = ((App)Application.Current).MainProject;
            mainProject.setDocStatusChanged();
            return 1;
        }
        //----------------------------------------------------
        // (0) Dialog-Daten für Save übergeben
        //----------------------------------------------------
        public int getDialogDataForSave()
        {
            m_InputDlg.getDialogData(this, false);
            // Rebuilding the reference after reading the controls makes the next
            // checkForDataChanged return 0 until the user edits again.
            m_eltCompare = new RinBSRinne(m_InputDlg.BSRinne);
            return 1;
        }
        //-------------------------------------------------------
        public bool checkDialogData()
        {
            //----------------------------------------------------
            // (a) Vorgabewert des Bemessungsabflusses.
            if (tbtVorgabe.IsChecked == true)
            {
                // With a preset flow only the Bemessungsabfluss field is validated, and the
                // rational-method fields are ignored.
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbBemessungsabfluss, 0))
                {
                    return false;
                }
            }
            //----------------------------------------------------
            // (b) Bemessungsabfluss aus Rational-Methode
            else if (tbtBerechnen.IsChecked == true)
            {

                // In calculation mode all five area and rainfall fields must pass in this order;
                // the first failure returns false and the later fields are not checked.
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbAngFlaeche, 0))
                {
                    return false;
                }
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbSpitzenabflussbeiwert, 0))
                {
                    return false;
                }
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRegendauer, 0))
                {
                    return false;
                }
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRegenSpende, 0))
                {
                    return false;
                }
                if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRegenFreq, 0))
                {
                    return false;
                }
            }
            //----------------------------------------------------
            // Spitzrinnenparameter
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRinnenbreite, 1))
            {
                return false;
            }
            // The gutter parameters are checked in every mode, even when neither toggle button is
            // checked; the Rinnenbreite check above passes 1 rather than 0 as its second argument.
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbLaengsgefaelle, 0))
            {
                return false;
            }
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbQuergefaelle, 0))
            {
                return false;
            }
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRauheit, 0))
            {
                return false;
            }
            //----------------------------------------------------
            //----------------------------------------------------
            return true;
        }
        //-------------------------------------------------------
        // Berechnen Button
        private void OnClickSpitzrinneBerechnen(object sender, RoutedEventArgs e)
        {
            // Invalid input stops here, before any control values are loaded into BSRinne.
            if (!checkDialogData())
            {
                return;
            }
            //----------------------------------------------------
            // load InputDlg-data for berechnung
            const bool bLoadForBerechnung = true;
            // Unlike the save and change-check paths, this read passes true.
            m_InputDlg.getDialogData(this, bLoadForBerechnung);

            //----------------------------------------------------
            // Berechnung
            const int RechenZeile = 0;
            // Row 0 of the subproject is calculated; a false return clears the result fields so
            // that no earlier results stay on screen.
            if (m_InputDlg.BSRinne.BaseEltCalc.processCalc(
                               m_InputDlg.SubProject,
                               RechenZeile))
            {
                //----------------------------------------------------
                // update Dialog-Ergebnisse
                m_InputDlg.updateDialogResults(this);
            }
            else
            {
                //----------------------------------------------------
                // Dialog-Daten löschen und im Dialog anzeigen
                m_InputDlg.resetDlgResults(this);
            }
        }
        //----------------------------------------------------
        // Ausgabe
        //----------------------------------------------------
        private void OnClickSpitzrinneAusgabe(object sender, RoutedEventArgs e)
        {
            //-------------------------------------------------------
            // Seiten zeichnen
            VsxPageDrawing pageDrawing = new VsxPageDrawing( ((App)Application.Current).MainProject);
            // The drawing is built from the main project rather than read directly from the page
            // controls.
            pageDrawing.drawPages();
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // aktuelle Daten in Element übergeben
            m_InputDlg.getDialogData(this, false);

            this.NavigationService.Navigate(new Uri("VsxRinnenWahlPg.xaml", UriKind.Relative));
        }

        private void tbtVorgabe_Checked(object sender, RoutedEventArgs e)
        {
            // Unchecking the other button keeps the two modes exclusive; the bool tells the input
            // dialog whether the preset (true) or the calculated (false) flow is active.
            tbtBerechnen.IsChecked = false;
            m_InputDlg.toggleEditsBemessungsabfluss(this, true);
        }

        private void tbtBerechnen_Checked(object sender, RoutedEventArgs e)
        {
            // Mirror of tbtVorgabe_Checked, switching the dialog to the calculated flow.
            tbtVorgabe.IsChecked = false;
            m_InputDlg.toggleEditsBemessungsabfluss(this, false);
        }
    }
}
