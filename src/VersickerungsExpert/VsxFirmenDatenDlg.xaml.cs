/*
 * Lets the user edit the company data held on the application's main project. On load, the window
 * records the project's current logo URI as a baseline and has the company data object fill the
 * controls. Save has that object read the controls back, marks the project document as changed,
 * writes the XML, and moves the baseline to the saved logo. Loading or removing a logo changes the
 * project's logo at once, so Firmendaten_Closed restores the baseline and only a save keeps the
 * change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.XPath;
using VersickerungsExpert;

namespace VersickerungsExpert
{
    public partial class VsxFirmenDatenDlg : Window
    {
        // The logo as it was when the dialog opened; closing without saving puts it back.
        private Uri m_uriBmpCustomerLoaded;

        public VsxFirmenDatenDlg()
        {
            InitializeComponent();
        }

        private void Firmendaten_Loaded(object sender, RoutedEventArgs e)
        {
            VsxFirmendaten firmendaten = ((App)Application.Current).MainProject.Firmendaten;
            // The baseline is taken before any logo button can change the project's logo.
            m_uriBmpCustomerLoaded = firmendaten.UriBmpCustomer;
            firmendaten.execFirmendaten_Loaded(this);
        }

        private void Firmendaten_Loaded_DockPanel(object sender, RoutedEventArgs e)
        {
        }

        private void Firmendaten_Closed(object sender, EventArgs e)
        {
            ((App)Application.Current).MainProject.Firmendaten.UriBmpCustomer = m_uriBmpCustomerLoaded;
        }

        private void Click_Button_Save(object sender, RoutedEventArgs e)
        {
            VsxFirmendaten firmendaten = ((App)Application.Current).MainProject.Firmendaten;
            // This reads the dialog fields into the company data before writeXML, so the written
            // file contains the edits.
            firmendaten.execFirmendaten_Closed(this);
            ((App)Application.Current).MainProject.setDocStatusChanged();
            firmendaten.writeXML();
            // Moving the baseline here means that restoring it on close keeps the saved logo
            // instead of the one from before the dialog opened.
            m_uriBmpCustomerLoaded = firmendaten.UriBmpCustomer;
            Close();
        }

        private void Click_Button_Cancel(object sender, RoutedEventArgs e)
        {
            // Closes without reading the dialog fields; Firmendaten_Closed puts the logo back.
            Close();
        }

        private void OnClickFirmenlogoLaden(object sender, RoutedEventArgs e)
        {
            VsxFirmendaten firmendaten = ((App)Application.Current).MainProject.Firmendaten;
            VsxImageFileHelper helper = new VsxImageFileHelper();
            Uri uri = helper.Open();
            // A null result leaves both the project's logo and the preview untouched.
            if (uri != null)
            {
                // The logo changes on the project immediately and stays changed only if Save is
                // clicked.
                firmendaten.UriBmpCustomer = uri;
                firmendaten.setImgFirmenlogoBackground(this);
            }
        }

        private void OnClickFirmenlogoEntfernen(object sender, RoutedEventArgs e)
        {
            VsxFirmendaten firmendaten = ((App)Application.Current).MainProject.Firmendaten;
            firmendaten.UriBmpCustomer = null;
            // The preview is cleared directly because there is no image to build a background
            // from.
            imgFirmenlogo.Background = null;
        }

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            VsxLizenzManager lizenzManager = new VsxLizenzManager();
            lizenzManager.ShowDialog();
        }
    }
}
