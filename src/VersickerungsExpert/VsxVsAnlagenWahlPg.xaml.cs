/* File type: .cs
 *
 * Application: VersickMuri      
 *      
 * Description : Wahl der Versickerungsanlage
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace VersickerungsExpert
{
   /// <summary>
   /// Auswahlseite zur Wahl der Anlagenart
   /// </summary>
   public partial class VsxVsAnlagenWahlPg : Page
   {
      public VsxVsAnlagenWahlPg()
      {
         InitializeComponent();
      }

      private void OnPageLoaded(object sender, RoutedEventArgs e)
      {
         // On load, the page shows the current subproject's KOSTRA station and its total
         // impervious connected area on the two summary buttons.
         VsxRegenDatenKostra rDat = ((App)System.Windows.Application.Current).MainProject.getActualSubProject().RegenDatenKostra;
         lbStationAufButton.Content = rDat.getStation();

         VsxAngeschlFlaechenMgr am = ((App)System.Windows.Application.Current).MainProject.getActualSubProject().AngeschlFlaechenMgr;
         double totalFlaeche = am.calcUndurchlFlaecheAuGes();

         // "m²" is the default, so any unit other than the two constants also shows m² with the
         // one-decimal value.
         string unit = "m²";
         string fl = string.Format("{0:f1}", totalFlaeche);
         if (am.IUnitFlaechen == VsxSystem.UNIT_M2)
         {
            unit = "m²";
         }
         else if (am.IUnitFlaechen == VsxSystem.UNIT_HA)
         {
            unit="ha";
            // For hectares, the unformatted total and the factor 0.0001 go to
            // VsxSystem.MultString, so the one-decimal format built above is replaced here.
            fl = VsxSystem.MultString(totalFlaeche.ToString(),0.0001);
         }


         lbFlaecheAufButton.Content = fl + " " + unit;
      }
      /// <summary>
      /// Zurückbutton wurde geklickt.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void btnBack_Click(object sender, RoutedEventArgs e)
      {
         NavigationService.Navigate(new Uri("VsxNeuesProjektPg.xaml", UriKind.Relative));
      }

      private void btnWahlFlaeche_Click(object sender, RoutedEventArgs e)
      {
         // Unchecking the other toggles and placing the connector lines happen in
         // btnWahlFlaeche_Checked, not in this handler.
         btnInputVersickerungsAnlage.Content = "Versickerungsfläche dimensionieren";
         // A click on the selected toggle unchecks it; it stays selected like the others.
         btnWahlFlaeche.IsChecked = true;
      }

      /// <summary>
      /// Eingabe der KOSTRA-Daten clicked
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void btnInputKostra_Click(object sender, RoutedEventArgs e)
      {
         // Eingabemaske aufrufen
         NavigationService.Navigate(new Uri("VsxKostraInpPg.xaml", UriKind.Relative));
      }

      private void btnInputVersickerungsAnlage_Click(object sender, RoutedEventArgs e)
      {
         // The branches are independent ifs, not else-ifs; each shown selection handler unchecks
         // the other five toggles, so normally one page is navigated to, and with no toggle
         // checked the click does nothing.
         if (btnWahlFlaeche.IsChecked == true)
         {
            NavigationService.Navigate(new Uri("VsxFlaecheBemessungPg.xaml", UriKind.Relative));
         }
         if (btnWahlMulde.IsChecked == true)
         {
            NavigationService.Navigate(new Uri("VsxMuldeBemessungPg.xaml", UriKind.Relative));
         }
         if (btnWahlRigole.IsChecked == true)
         {
            NavigationService.Navigate(new Uri("VsxRigoleBemessungPg.xaml", UriKind.Relative));
         }
         if (btnWahlSchacht.IsChecked == true)
         {
            NavigationService.Navigate(new Uri("VsxSchachtBemessungPg.xaml", UriKind.Relative));
         }
         if (btnWahlMuri.IsChecked == true)
         {
            NavigationService.Navigate(new Uri("VsxMuriBemPg.xaml", UriKind.Relative));
         }
         if (btnWahlBecken.IsChecked == true)
         {
            NavigationService.Navigate(new Uri("VsxVersickerungsBeckenBemessungPg.xaml", UriKind.Relative));
         }
      }

      private void btnInputAngFlaechen_Click(object sender, RoutedEventArgs e)
      {
         // Eingabemaske aufrufen
         NavigationService.Navigate(new Uri("VsxAngFlaePg.xaml", UriKind.Relative));
      }

      private void btnWahlMulde_Click(object sender, RoutedEventArgs e)
      {
         btnInputVersickerungsAnlage.Content = "Versickerungsmulde dimensionieren";

         btnWahlFlaeche.IsChecked = false;
         btnWahlMulde.IsChecked = true;
         btnWahlRigole.IsChecked = false;
         btnWahlSchacht.IsChecked = false;
         btnWahlMuri.IsChecked = false;
         btnWahlBecken.IsChecked = false;

         // The three lines draw a connector: a horizontal line from x 170 to 250 at the chosen
         // toggle's y, a vertical line at x 250 from that y to 420, and a horizontal line from x
         // 250 to 330 at y 420.
         int y = 135;
         LineHorL.X1 = 170;
         LineHorL.X2 = 250;
         LineHorL.Y1 = y;
         LineHorL.Y2 = y;
         LineVert.X1 = 250;
         LineVert.X2 = 250;
         LineVert.Y1 = y;
         LineVert.Y2 = 420;
         LineHorR.X1 = 250;
         LineHorR.X2 = 330;
         LineHorR.Y1 = 420;
         LineHorR.Y2 = 420;
      }

      private void btnWahlRigole_Click(object sender, RoutedEventArgs e)
      {
         btnInputVersickerungsAnlage.Content = "Versickerungsrigole dimensionieren";

         btnWahlFlaeche.IsChecked = false;
         btnWahlMulde.IsChecked = false;
         btnWahlRigole.IsChecked = true;
         btnWahlSchacht.IsChecked = false;
         btnWahlMuri.IsChecked = false;
         btnWahlBecken.IsChecked = false;

         // The toggle y positions step by 95: Flaeche 40, Mulde 135, Rigole 230, Schacht 325, Muri
         // 420, Becken 515.
         int y = 230;
         LineHorL.X1 = 170;
         LineHorL.X2 = 250;
         LineHorL.Y1 = y;
         LineHorL.Y2 = y;
         LineVert.X1 = 250;
         LineVert.X2 = 250;
         LineVert.Y1 = y;
         LineVert.Y2 = 420;
         LineHorR.X1 = 250;
         LineHorR.X2 = 330;
         LineHorR.Y1 = 420;
         LineHorR.Y2 = 420;
      }

      private void btnWahlSchacht_Click(object sender, RoutedEventArgs e)
      {
         btnInputVersickerungsAnlage.Content = "Versickerungsschacht dimensionieren";

         btnWahlFlaeche.IsChecked = false;
         btnWahlMulde.IsChecked = false;
         btnWahlRigole.IsChecked = false;
         btnWahlSchacht.IsChecked = true;
         btnWahlMuri.IsChecked = false;
         btnWahlBecken.IsChecked = false;

         int y = 325;
         LineHorL.X1 = 170;
         LineHorL.X2 = 250;
         LineHorL.Y1 = y;
         LineHorL.Y2 = y;
         LineVert.X1 = 250;
         LineVert.X2 = 250;
         LineVert.Y1 = y;
         LineVert.Y2 = 420;
         LineHorR.X1 = 250;
         LineHorR.X2 = 330;
         LineHorR.Y1 = 420;
         LineHorR.Y2 = 420;
      }

      private void btnWahlMuri_Click(object sender, RoutedEventArgs e)
      {
         btnInputVersickerungsAnlage.Content = "Mulden-Rigolen-Element dimensionieren";

         btnWahlFlaeche.IsChecked = false;
         btnWahlMulde.IsChecked = false;
         btnWahlRigole.IsChecked = false;
         btnWahlSchacht.IsChecked = false;
         btnWahlMuri.IsChecked = true;
         btnWahlBecken.IsChecked = false;

         // With y equal to 420, the vertical segment has zero length and the two horizontal lines
         // meet in one straight line from x 170 to 330.
         int y = 420;
         LineHorL.X1 = 170;
         LineHorL.X2 = 250;
         LineHorL.Y1 = y;
         LineHorL.Y2 = y;
         LineVert.X1 = 250;
         LineVert.X2 = 250;
         LineVert.Y1 = y;
         LineVert.Y2 = 420;
         LineHorR.X1 = 250;
         LineHorR.X2 = 330;
         LineHorR.Y1 = 420;
         LineHorR.Y2 = 420;

      }

      private void btnWahlBecken_Click(object sender, RoutedEventArgs e)
      {
         btnInputVersickerungsAnlage.Content = "Versickerungsbecken dimensionieren";

         btnWahlFlaeche.IsChecked = false;
         btnWahlMulde.IsChecked = false;
         btnWahlRigole.IsChecked = false;
         btnWahlSchacht.IsChecked = false;
         btnWahlMuri.IsChecked = false;
         btnWahlBecken.IsChecked = true;

         // At y 515 the vertical segment runs upward from the Becken toggle to the fixed end at y
         // 420.
         int y = 515;
         LineHorL.X1 = 170;
         LineHorL.X2 = 250;
         LineHorL.Y1 = y;
         LineHorL.Y2 = y;
         LineVert.X1 = 250;
         LineVert.X2 = 250;
         LineVert.Y1 = y;
         LineVert.Y2 = 420;
         LineHorR.X1 = 250;
         LineHorR.X2 = 330;
         LineHorR.Y1 = 420;
         LineHorR.Y2 = 420;
      }
      /// <summary>
      /// Versickerungsfläche benötigt kein Dialog es handelt sich um dieses Verfahren:
      /// mit oder ohne Anrechnung der Vorbelastung.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void btnWahlFlaeche_Checked(object sender, RoutedEventArgs e)
      {
         // Setting IsChecked to true again on this already-checked toggle raises no further
         // Checked event, so the handler does not recurse.
         btnWahlFlaeche.IsChecked = true;
         btnWahlMulde.IsChecked = false;
         btnWahlRigole.IsChecked = false;
         btnWahlSchacht.IsChecked = false;
         btnWahlMuri.IsChecked = false;
         btnWahlBecken.IsChecked = false;

         int y = 40;
         LineHorL.X1 = 170;
         LineHorL.X2 = 250;
         LineHorL.Y1 = y;
         LineHorL.Y2 = y;
         LineVert.X1 = 250;
         LineVert.X2 = 250;
         LineVert.Y1 = y;
         LineVert.Y2 = 420;
         LineHorR.X1 = 250;
         LineHorR.X2 = 330;
         LineHorR.Y1 = 420;
         LineHorR.Y2 = 420;

      }
   }
}
