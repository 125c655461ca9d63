using System;
using System.IO;
using System.Windows;
using Microsoft.Win32;

namespace VersickerungsExpert
{
    /// <summary>
    /// Activates a licence: shows this computer's hardware id, loads a licence file through
    /// VsxLizenzdaten and, when it is accepted, unpacks the licensed worksheet.
    /// </summary>
    public partial class VsxLizenzManager : Window
    {
        public VsxLizenzManager()
        {
            InitializeComponent();
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            VsxLizenzdaten lizenzdaten = ((App)Application.Current).MainProject.Lizenzdaten;
            try
            {
                // The licence's HardwareID must equal this id; loadLicenseFile reads drive "C" too.
                tbHardwareId.Text = lizenzdaten.getUniqueID("C");
            }
            catch (Exception ex)
            {
                tbHardwareId.Text = "Nicht ermittelbar: " + ex.Message;
            }
            showLizenzdaten();
        }

        private void showLizenzdaten()
        {
            VsxLizenzdaten lizenzdaten = ((App)Application.Current).MainProject.Lizenzdaten;
            lbLizenznehmer.Content = lizenzdaten.Lizenznehmer;
            lbLizenznummer.Content = lizenzdaten.Lizenznummer;
            lbLizenzdauer.Content = lizenzdaten.Lizenzdauer;
        }

        private void OnClickLizenzdateiLaden(object sender, RoutedEventArgs e)
        {
            OpenFileDialog opFileDlg = new OpenFileDialog();
            opFileDlg.DefaultExt = VsxSystem.VsxLicFileDlgInfo.DefaultExt;
            opFileDlg.Filter = VsxSystem.VsxLicFileDlgInfo.Filter;
            if (opFileDlg.ShowDialog() != true)
            {
                return;
            }

            VsxLizenzdaten lizenzdaten = ((App)Application.Current).MainProject.Lizenzdaten;
            try
            {
                // Only a file that passes the check replaces the copy in the working directory,
                // which MainWindow loads at start.
                if (lizenzdaten.loadLicenseFile(opFileDlg.FileName))
                {
                    string strLicFile = Path.GetFullPath(VsxSystem.VsxLicFileDlgInfo.FileName);
                    if (!string.Equals(Path.GetFullPath(opFileDlg.FileName), strLicFile, StringComparison.OrdinalIgnoreCase))
                    {
                        File.Copy(opFileDlg.FileName, strLicFile, true);
                    }
                    lizenzdaten.decodeA138AB();
                }
            }
            catch (Exception ex)
            {
                VsxSystem.MsgBox("Die Lizenzdatei kann nicht geladen werden: \n" + ex.Message);
            }
            showLizenzdaten();
        }

        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
