/*
 * A WPF page for sizing a Muldenrinne. It hands the reading, writing and calculation of its fields
 * to an RinMuRinneInputDlg built for RT_MULDENRINNE. On load it registers itself and two callbacks
 * with the application's MainProject and takes a comparison copy of the element; on unload it
 * clears them again. Change checks compare the dialog's element against that copy, and a save
 * rebuilds the copy. Two toggle buttons choose between entering the design discharge directly or
 * computing it, and that choice decides which text boxes are validated.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using VersickerExpert;

#endregion

namespace VersickerungsExpert
   {
   /// <summary>
   /// Interaktionslogik für VsxMuldenrinnebBemPg.xaml
   /// </summary>
   public partial class VsxMuldenrinneBemPg : Page
      {
      #region Members
      /// <summary>
      /// The dialog managing the Muldenrinne's input and calculation
      /// </summary>
      private RinMuRinneInputDlg m_InputDlg;
      /// <summary>
      /// comparison Muldenrinne
      /// </summary>
      private RinMuRinne m_eltCompare;
      #endregion
      #region Construct Destruct            
      public VsxMuldenrinneBemPg()
         {
         InitializeComponent();
         m_InputDlg = new RinMuRinneInputDlg(RinBaseElt.RT_MULDENRINNE);
         // Result fields are cleared before the input fields are filled from the dialog's element.
         m_InputDlg.resetDlgResults(this);
         m_InputDlg.setDialogData(this);          
         }
      #endregion
      #region Event Handlers
      private void OnPageLoaded(object sender, RoutedEventArgs e)
         {
         ((App)(App.Current)).MainProject.ActualOpenedPage = this;
         ((App)(App.Current)).MainProject.FuncGetDlgData = getDialogDataForSave;
         ((App)(App.Current)).MainProject.FuncCheckDocStatusChanged = checkForDataChanged;
         // The baseline is built from the element as it stands when the page appears, so edits
         // made afterwards count as changes.
         m_eltCompare = new RinMuRinne(m_InputDlg.MuRinne);
         }
      private void OnPageUnloaded(object sender, RoutedEventArgs e)
         {
         ((App)(App.Current)).MainProject.ActualOpenedPage = null;
         ((App)(App.Current)).MainProject.FuncGetDlgData = null;
         ((App)(App.Current)).MainProject.FuncCheckDocStatusChanged = null;
         // The callbacks are already cleared, but this direct call still marks the document
         // changed when the user leaves with unsaved edits.
         checkForDataChanged();
         }


      /// <summary>
      /// Reads the fields into the element first, so the comparison sees the current text. Returns
      /// 0 when nothing differs, otherwise 1 after flagging the document.
      /// </summary>
      private int checkForDataChanged()
         {
         m_InputDlg.getDialogData(this, false);
         if (m_eltCompare.IsEqual(m_InputDlg.MuRinne)) return 0;
         ((App)(App.Current)).MainProject.setDocStatusChanged();
         return 1;
         }
      /// <summary>
      /// Rebuilding the baseline here means a later checkForDataChanged returns 0 until the user
      /// edits again. The result is always 1.
      /// </summary>
      public int getDialogDataForSave()
         {
         m_InputDlg.getDialogData(this, false);
         m_eltCompare = new RinMuRinne(m_InputDlg.MuRinne);
         return 1;
         }
      /// <summary>
      /// Stops at the first invalid box. If neither toggle is checked, no box is checked and the
      /// result is true.
      /// </summary>
      public bool checkDialogData()
         {
         if (tbtVorgabe.IsChecked == true)
            {
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbBemessungsabfluss, 0)) return false;
            }
         else if (tbtBerechnen.IsChecked == true)
            {
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbAngFlaeche, 0)) return false;
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbSpitzenabflussbeiwert, 0)) return false;
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRegendauer, 0)) return false;
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRegenSpende, 0)) return false;
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRegenFreq, 0)) return false;
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRinnenbreite, 0)) return false;
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbLaengsgefaelle, 0)) return false;
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbTiefe, 1)) return false;
            if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbRauheit, 0)) return false;
            }
         return true;
         }
      #region Button Handlers
      private void btnBack_Click(object sender, RoutedEventArgs e)
         {
         m_InputDlg.getDialogData(this, false);
         // The fields are read before navigating, so entered values stay in the element.
         NavigationService.Navigate(new Uri("VsxRinnenWahlPg.xaml", UriKind.Relative));

         }
      private void tbtVorgabe_Checked(object sender, RoutedEventArgs e)
         {
         // Unchecking the other toggle keeps the two modes exclusive.
         tbtBerechnen.IsChecked = false;
         m_InputDlg.toggleEditsBemessungsabfluss(this, true);
         }

      private void tbtBerechnen_Checked(object sender, RoutedEventArgs e)
         {
         tbtVorgabe.IsChecked = false;
         m_InputDlg.toggleEditsBemessungsabfluss(this, false);
         }

      private void OnClickMuldenrinneBerechnen(object sender, RoutedEventArgs e)
         {
         if (!checkDialogData()) return;
         m_InputDlg.getDialogData(this, true);

         // On failure the results are reset, so no stale values from an earlier run remain
         // visible.
         if (m_InputDlg.MuRinne.BaseEltCalc.processCalc(m_InputDlg.SubProject, VsxConstants.CALC_FULL.INTERN))
            {
            m_InputDlg.updateDialogResults(this);
            }
         else m_InputDlg.resetDlgResults(this);
         }
      private void OnClickMuldenrinneAusgabe(object sender, RoutedEventArgs e)
         {
         // The drawing covers the whole MainProject, not only this element.
         VsxPageDrawing diag = new VsxPageDrawing(((App)(App.Current)).MainProject);
         diag.drawPages();
         }
      #endregion
      #endregion
      }
   }
