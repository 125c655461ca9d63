/*
 * Moves to VsxRinnenWahlPg.xaml when OK is clicked; this code neither reads nor stores any input
 * from the page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using VersickerExpert;


namespace VersickerungsExpert
{
    /// <summary>
    /// Interaction logic for VsxInputBemessungsabflussPg.xaml
    /// </summary>
    public partial class VsxInputBemessungsabflussPg : Page
    {
        public VsxInputBemessungsabflussPg()
        {
            InitializeComponent();
        }

     
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The relative URI is resolved against this page's location.
            NavigationService.Navigate(new Uri("VsxRinnenWahlPg.xaml", UriKind.Relative));
        }
      
    }
}
