using System;
using System.Windows;
using System.Windows.Controls;

namespace VersickerungsExpert
{
    /// <summary>
    /// Step of the facility workflow that shows the current subproject's rain statistic and opens
    /// VsxKostraDlg to create or edit it.
    /// </summary>
    public partial class VsxKostraInpPg : Page
    {
        public VsxKostraInpPg()
        {
            InitializeComponent();
        }

        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            showRegenDaten();
        }

        private void showRegenDaten()
        {
            VsxRegenDatenKostra rDat = ((App)Application.Current).MainProject.getActualSubProject().RegenDatenKostra;
            lbStation.Content = rDat.getStation();
            lbDateiname.Content = rDat.getDateiname();
            lbHaeufigkeiten.Content = string.Join("; ", rDat.getListHaeufigkeiten());
        }

        private void btnNeueRS_Click(object sender, RoutedEventArgs e)
        {
            showKostraDlg(2);
        }

        private void btnBearbeitenRS_Click(object sender, RoutedEventArgs e)
        {
            showKostraDlg(1);
        }

        /// <summary>
        /// mode as for VsxKostraDlg; the page shows the statistic the dialog left.
        /// </summary>
        private void showKostraDlg(int mode)
        {
            VsxKostraDlg dlg = new VsxKostraDlg(mode);
            dlg.ShowDialog();
            showRegenDaten();
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("VsxVsAnlagenWahlPg.xaml", UriKind.Relative));
        }
    }
}
