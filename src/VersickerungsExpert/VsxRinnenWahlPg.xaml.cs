/*
 * Lets the user pick one of four gutter types with toggle buttons and then open that type's sizing
 * page. Each toggle's click handler does three things: it relabels the proceed button, unchecks
 * the other three toggles, and moves a three-segment connector line. btnInputRinne_Click then
 * reads which toggle is checked and navigates to the matching page. btnBack_Click returns to the
 * new-project page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Controls.Primitives;

namespace VersickerungsExpert
{
    public partial class VsxRinnenWahlPg : Page
    {
        public VsxRinnenWahlPg()
        {
            // The design-inflow button is hidden here, so on this page the user moves on through
            // btnInputRinne or back through btnBack.
            this.InitializeComponent();

           btnInputBemessungszufluss.Visibility = Visibility.Hidden;
        }

        private void btnWahlBordrinne_Click(object sender, RoutedEventArgs e)
        {
            // The label only names the chosen type; btnInputRinne_Click picks the target page from
            // the toggles' IsChecked state, not from this text.
            this.btnInputRinne.Content = "Bordrinne dimensionieren";

           // Set the toggle button
           this.btnWahlBordrinne.IsChecked = true;
           // Unchecking the other three keeps the toggles mutually exclusive, which
           // btnInputRinne_Click relies on so that at most one Navigate call runs.
           this.btnWahlSpitzrinne.IsChecked = false;
           this.btnWahlMuldenrinne.IsChecked = false;
           this.btnWahlStrassenmulde.IsChecked = false;

           // rinneY is the height at which the connector starts for this type: 40, 135, 230 or 325
           // across the four handlers. For 40 the segments run 170→250 at y 40, then down from y
           // 40 to y 250, then 250→330 at y 250.
           int rinneY = 40;

            this.LineHorL.X1 = 170;
            this.LineHorL.X2 = 250; 
            this.LineHorL.Y1 = rinneY;
            this.LineHorL.Y2 = rinneY;

            // The vertical segment always ends at y 250, so the right segment stays fixed while
            // only its start height changes. For Straßenmulde (325) it runs upward from 325 to
            // 250.
            this.LineVert.X1 = 250;
            this.LineVert.X2 = 250;
            this.LineVert.Y1 = rinneY;
            this.LineVert.Y2 = 250;

            this.LineHorR.X1 = 250;
            this.LineHorR.X2 = 330;
            this.LineHorR.Y1 = 250;
            this.LineHorR.Y2 = 250;
        }

        private void btnWahlSpitzrinne_Click(object sender, RoutedEventArgs e)
        {
            this.btnInputRinne.Content = "Spitzrinne dimensionieren";

           // Set the toggle button
           this.btnWahlBordrinne.IsChecked = false;
           this.btnWahlSpitzrinne.IsChecked = true;
           this.btnWahlMuldenrinne.IsChecked = false;
           this.btnWahlStrassenmulde.IsChecked = false;

           // Same connector as for Bordrinne, started at height 135.
           int rinneY = 135;

            this.LineHorL.X1 = 170;
            this.LineHorL.X2 = 250; 
            this.LineHorL.Y1 = rinneY;
            this.LineHorL.Y2 = rinneY;

            this.LineVert.X1 = 250;
            this.LineVert.X2 = 250;
            this.LineVert.Y1 = rinneY;
            this.LineVert.Y2 = 250;

            this.LineHorR.X1 = 250;
            this.LineHorR.X2 = 330;
            this.LineHorR.Y1 = 250;
            this.LineHorR.Y2 = 250;
        }

        private void btnWahlMuldenrinne_Click(object sender, RoutedEventArgs e)
        {
            this.btnInputRinne.Content = "Muldenrinne dimensionieren";

           // Set the toggle button
           this.btnWahlBordrinne.IsChecked = false;
           this.btnWahlSpitzrinne.IsChecked = false;
           this.btnWahlMuldenrinne.IsChecked = true;
           this.btnWahlStrassenmulde.IsChecked = false;
            
           // Same connector, started at height 230, just below the fixed end at 250.
           int rinneY = 230;

            this.LineHorL.X1 = 170;
            this.LineHorL.X2 = 250; 
            this.LineHorL.Y1 = rinneY;
            this.LineHorL.Y2 = rinneY;

            this.LineVert.X1 = 250;
            this.LineVert.X2 = 250;
            this.LineVert.Y1 = rinneY;
            this.LineVert.Y2 = 250;

            this.LineHorR.X1 = 250;
            this.LineHorR.X2 = 330;
            this.LineHorR.Y1 = 250;
            this.LineHorR.Y2 = 250;
        }

        private void btnWahlStrassenmulde_Click(object sender, RoutedEventArgs e)
        {
            this.btnInputRinne.Content = "Straßenmulde dimensionieren";

           // Set the toggle button
           this.btnWahlBordrinne.IsChecked = false;
           this.btnWahlSpitzrinne.IsChecked = false;
           this.btnWahlMuldenrinne.IsChecked = false;
           this.btnWahlStrassenmulde.IsChecked = true;

           // Same connector, started at height 325, so the vertical segment rises to 250.
           int rinneY = 325;

            this.LineHorL.X1 = 170;
            this.LineHorL.X2 = 250; 
            this.LineHorL.Y1 = rinneY;
            this.LineHorL.Y2 = rinneY;

            this.LineVert.X1 = 250;
            this.LineVert.X2 = 250;
            this.LineVert.Y1 = rinneY;
            this.LineVert.Y2 = 250;

            this.LineHorR.X1 = 250;
            this.LineHorR.X2 = 330;
            this.LineHorR.Y1 = 250;
            this.LineHorR.Y2 = 250;
        }

        private void btnInputBemessungszufluss_Click(object sender, RoutedEventArgs e)
        {
            // Relative URIs are resolved against the current page's location.
            this.NavigationService.Navigate(new Uri("VsxInputBemessungsabflussPg.xaml", UriKind.Relative));
        }

        private void btnInputRinne_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is bool?, so a null (indeterminate) state counts as not selected; if no
            // toggle is checked, no branch runs and the page stays.
            if (btnWahlBordrinne.IsChecked == true)
            {
                this.NavigationService.Navigate(new Uri("VsxBordrinneBemPg.xaml", UriKind.Relative));
            }
            
            if (btnWahlSpitzrinne.IsChecked == true)
            {
                this.NavigationService.Navigate(new Uri("VsxSpitzrinneBemPg.xaml", UriKind.Relative));
            }

            if (btnWahlMuldenrinne.IsChecked == true)
            {
                this.NavigationService.Navigate(new Uri("VsxMuldenrinneBemPg.xaml", UriKind.Relative));
            }

            if (btnWahlStrassenmulde.IsChecked == true)
            {
                this.NavigationService.Navigate(new Uri("VsxStrassenmuldeBemPg.xaml", UriKind.Relative));
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("VsxNeuesProjektPg.xaml", UriKind.Relative));
        }

        private void btnWahlBordrinne_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// These Checked handlers set the same labels as the click handlers;
        /// btnWahlBordrinne_Checked leaves the label unchanged.
        /// </summary>
        private void btnWahlSpitzrinne_Checked(object sender, RoutedEventArgs e)
        {
            this.btnInputRinne.Content = "Spitzrinne dimensionieren";
        }

        private void btnWahlMuldenrinne_Checked(object sender, RoutedEventArgs e)
        {
            this.btnInputRinne.Content = "Muldenrinne dimensionieren";
        }

        private void btnWahlStrassenmulde_Checked(object sender, RoutedEventArgs e)
        {
            this.btnInputRinne.Content = "Straßenmulde dimensionieren";
        }
    }
}
