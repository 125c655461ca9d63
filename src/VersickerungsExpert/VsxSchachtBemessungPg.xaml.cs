/*
 * Sizes a soakaway shaft, with m_InputDlg moving values between this page's controls and its
 * element EltSchacht and holding the result list. On load the page registers save and change-check
 * callbacks with the main project and snapshots the element for comparison; on unload it removes
 * them and checks for edits. Calculation runs only after every input control validates, then
 * rebinds the results grid. Other buttons switch between three graphs, swap the shaft-type
 * picture, print the project, or navigate back.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;
using VersickerExpert;

namespace VersickerungsExpert
{
   public partial class VsxSchachtBemessungPg : Page
   {
      /// <summary>
      /// Keeps the element, its SubProject and the result list for the whole lifetime of the page.
      /// </summary>
      VsxSchachtInputDlg m_InputDlg;
      /// <summary>
      /// Bound as the grid's DataContext and replaced by a fresh copy after each successful
      /// calculation.
      /// </summary>
      private List<VsxElementGridRes> m_listFormRes;
      /// <summary>
      /// Baseline copy of the element, taken on load and after each save; checkForDataChanged
      /// compares the current element with it.
      /// </summary>
      private VsxSchachtElt m_eltCompare;

      /// <summary>
      /// Graph chosen by the Dia buttons; starts at the first graph.
      /// </summary>
      private int m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_1;

      public VsxSchachtBemessungPg()
      {
         this.InitializeComponent();

         m_InputDlg = new VsxSchachtInputDlg();
         // Results are reset before the list is copied, so the grid is bound to the reset state
         // from the start.
         m_InputDlg.resetDlgResults(this);

         m_listFormRes = m_InputDlg.copyListSchachtRes();
         dgrdSchachtBem.DataContext = m_listFormRes;
          

	 
      }
    
        private void OnPageLoaded(object sender, RoutedEventArgs e)
      {
         // While this page is open the project can call back into it to fetch data for saving and
         // to ask whether anything changed; OnPageUnloaded removes these hooks.
         VsxMainProject proj = ((App)(App.Current)).MainProject;
         proj.ActualOpenedPage = this;
         proj.FuncGetDlgData = getDialogDataForSave;
         proj.FuncCheckDocStatusChanged = checkForDataChanged;
         
         // The snapshot is taken before setDialogData fills the controls, so the baseline is the
         // element as stored.
         m_eltCompare = new VsxSchachtElt(m_InputDlg.EltSchacht);

         m_InputDlg.setDialogData(this);
        setDataGridColumnHeader();

	// The grid is read-only because its rows come only from calculation.
	dgrdSchachtBem.IsReadOnly = true; 
	btnSchachtToggleTxt.Visibility = Visibility.Collapsed;
	btnSchachtToggleDia.Visibility = Visibility.Collapsed; 
      }

      private void OnPageUnloaded(object sender, RoutedEventArgs e)
      {
         // The hooks are cleared before the final check; checkForDataChanged marks the project
         // through MainProject directly, not through them.
         VsxMainProject proj = ((App)(App.Current)).MainProject;
         proj.ActualOpenedPage = null;
         proj.FuncGetDlgData = null;
         proj.FuncCheckDocStatusChanged = null;
         
         // Check if property is modified
         checkForDataChanged();
      }

      /// <summary>
      /// Returns 0 if unmodified, and 1 after marking the project changed. As a side effect,
      /// reading the controls overwrites EltSchacht with their values.
      /// </summary>
      private int checkForDataChanged()
      {
         m_InputDlg.getDialogData(this, false);

         if (m_eltCompare.IsEqual(m_InputDlg.EltSchacht) == true)
         {
            // unmodified
            return 0;
         }
         else
         {
            // modified
            ((App)(App.Current)).MainProject.setDocStatusChanged();
            return 1;
         }
      }

      public int getDialogDataForSave()
      {
         m_InputDlg.getDialogData(this, false);
         // Re-snapshotting makes later checks report unchanged until the user edits again.
         m_eltCompare = new VsxSchachtElt(m_InputDlg.EltSchacht);
         return 1;
      }

      private void setDataGridColumnHeader()
      {
         // Headers are set only when at least three columns exist; otherwise the call does
         // nothing.
         if (dgrdSchachtBem.Columns != null && dgrdSchachtBem.Columns.Count >= 3)
         {
            dgrdSchachtBem.Columns[0].Header = "Regendauer\n[min]";
            dgrdSchachtBem.Columns[1].Header = "Regenspende\n[l/(s·ha)]";
            dgrdSchachtBem.Columns[2].Header = "Einstauhöhe\n[m]";
         }
      }
     
      /// <summary>
      /// Stops at the first failing control.
      /// </summary>
      public bool checkDialogData()
      {
         if (!VsxValidateCtrl.validateTbxAngeschlFlaechen(tbAngFlaeche)) return false;
         if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbZuschlagFaktor, 0)) return false;
         
         if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbSchachtRingdurchmesser, 0)) return false;
         if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbWandstaerke, 0)) return false;
         if (!VsxValidateCtrl.validateCbxCtrlFloatGZ(cbxKFWerte, 0)) return false;
         if (!VsxValidateCtrl.validateCbxRegenhaeufigkeit(cbxRegenFeq)) return false;
         return true;
      }

      private void OnClick_BtnBerechnen(object sender, RoutedEventArgs e)
      {
         // Dialog-Daten lesen
          if (!checkDialogData()) return;
          

         // Controls are read into the element only after every check has passed.
         m_InputDlg.getDialogData(this, true);

         // Tabelle berechnen
         if (!m_InputDlg.EltSchacht.BaseEltCalc.processCalc(m_InputDlg.SubProject, 0))
         {
            m_InputDlg.resetDlgResults(this);
            return;
         }
         m_listFormRes = m_InputDlg.copyListSchachtRes();
         dgrdSchachtBem.DataContext = m_listFormRes;

         // Ergebnisse im UI aktualisieren
         m_InputDlg.updateDialogResults(this);
         // Headers are set again after the DataContext is replaced.
         setDataGridColumnHeader();
      }

      private void ClickErgebnisBerechnenAusgeben(object sender, RoutedEventArgs e)
      {
          // Output is built from the whole main project, not only from this page's element.
          VsxPageDrawing pageDriving = new VsxPageDrawing(((App)(App.Current)).MainProject);
          pageDriving.drawPages(); 
      }

      private void btnSchachtToggleTxt_Click(object sender, RoutedEventArgs e)
      {
      }

      private void btnSchachtToggleDia_Click(object sender, RoutedEventArgs e)
      {

      }

      private void btnBack_Click(object sender, RoutedEventArgs e)
      {
          // The controls are read back before leaving so that the unload check compares current
          // input.
          m_InputDlg.getDialogData(this, false); 
          this.NavigationService.Navigate(new Uri("VsxVsAnlagenWahlPg.xaml", UriKind.Relative)); 
      }

      private void btnSchachtDia1_Checked(object sender, RoutedEventArgs e)
      {

      }

      private void btnSchachtDia2_Checked(object sender, RoutedEventArgs e)
      {

      }

      private void btnSchachtDia3_Checked(object sender, RoutedEventArgs e)
      {

      }

      private void btnTypA_Checked(object sender, RoutedEventArgs e)
      {
        // Type A and type B are kept mutually exclusive by each Checked handler clearing the
        // other.
        btnTypB.IsChecked = false;

        imgSchachtTyp.Source = new BitmapImage(new Uri("Images\\zeichnungen\\Typa.bmp", UriKind.RelativeOrAbsolute));
      }

      private void btnTypB_Checked(object sender, RoutedEventArgs e)
      {
        btnTypA.IsChecked = false;

        imgSchachtTyp.Source = new BitmapImage(new Uri("Images\\zeichnungen\\Typb.bmp", UriKind.RelativeOrAbsolute));
      }

      private void btnSchachtDia1_Click(object sender, RoutedEventArgs e)
      {
         // First input diagramm
         m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_1;
         // The three Dia toggles are kept exclusive by hand, then the selected graph is drawn for
         // the SubProject.
         btnSchachtDia1.IsChecked = true;
         btnSchachtDia2.IsChecked = false;
         btnSchachtDia3.IsChecked = false;

         VsxSchachtDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
      }

      private void btnSchachtDia2_Click(object sender, RoutedEventArgs e)
      {
         // 2. Diagramm anzeigen
         m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_2;
         btnSchachtDia1.IsChecked = false;
         btnSchachtDia2.IsChecked = true;
         btnSchachtDia3.IsChecked = false;

         VsxSchachtDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
      }

      private void btnSchachtDia3_Click(object sender, RoutedEventArgs e)
      {
         // 3. Diagramm anzeigen
         m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_3;
         btnSchachtDia1.IsChecked = false;
         btnSchachtDia2.IsChecked = false;
         btnSchachtDia3.IsChecked = true;

         VsxSchachtDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
      }
   }
}
