/*
 * Shows a modal box for entering one value. The caller sets DialogTitel, InputValue and UnitValue,
 * and these are copied into the header label, the text box and the unit label when the window
 * loads. OK validates the text box and, only if the validation passes, writes its text back to
 * InputValue and ends the dialog with a true result. Cancel ends it with false and leaves
 * InputValue as it was, so the caller reads InputValue only after ShowDialog returns true.
 */
using System.Windows;
using VersickerExpert;

namespace VersickerungsExpert
{
    public partial class VsxSimpleInputDlg : Window 
    {
        //-------------------------------------------------------
        // Variablen
        //-------------------------------------------------------
        private string m_DialogTitel;
        /// <summary>
        /// Holds the text put into the edit box on load and, after a successful OK, the text the
        /// user entered; the unit is kept apart in m_UnitValue.
        /// </summary>
        private string m_InputValue;

        private string m_UnitValue;

        //-------------------------------------------------------
        // Methoden
        //-------------------------------------------------------
        public string UnitValue
        {
            //-------------------------------------------------------
            // Rückgabe der Einheit m_UnitValue
            //-------------------------------------------------------
            get { return m_UnitValue; }
            set { m_UnitValue = value; }
        }
        //---------------------------------------------------------------
        public string DialogTitel
        {
            //-------------------------------------------------------
            // Rückgabe des Dialogtitel m_DialogTitel
            //-------------------------------------------------------
            get { return m_DialogTitel; }
            set { m_DialogTitel = value; }
        }
        //---------------------------------------------------------------
        public string InputValue
        {
            //-------------------------------------------------------
            // Rückgabe des einheitenfreien Input-Wertes m_InputValue
            //-------------------------------------------------------
            get { return m_InputValue; } 
            set { m_InputValue = value; }
        }
        //-------------------------------------------------------
        // Konstruktor
        //-------------------------------------------------------
        public VsxSimpleInputDlg()
        {
            InitializeComponent();
        }
        //-------------------------------------------------------
        // Initialisierung
        //-------------------------------------------------------
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // The three properties are read only here, so setting them after the window has loaded
            // does not change what is displayed.
            lbHeaderTitel.Content = m_DialogTitel;
            tbInputValue.Text = m_InputValue;
            lbUnitValue.Content = m_UnitValue;
        }
        //-------------------------------------------------------
        private void OnGotFocusInputValue(object sender, RoutedEventArgs e)
        {
        }
        //-------------------------------------------------------
        private void OnLostFocusInputValue(object sender, RoutedEventArgs e)
        {
        }
        //-------------------------------------------------------
        // Button Event-Behandlung
        //-------------------------------------------------------
        private void OnClickOK(object sender, RoutedEventArgs e)
        {
            // If validation fails the window stays open and InputValue keeps the value the caller
            // set.
            if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbInputValue, 0))
            {
                InputValue = tbInputValue.Text;
                // On a window opened with ShowDialog, setting DialogResult makes ShowDialog return
                // this value to the caller.
                DialogResult = true;
                this.Close();
            }
            
        }
        //---------------------------------------------------------------
        private void OnClickCancel(object sender, RoutedEventArgs e)
        {
            // InputValue is not written on this path, so a caller that reads it after a false
            // result gets back what it set itself.
            DialogResult = false;
            this.Close();
        }
        //-------------------------------------------------------
    }
}
