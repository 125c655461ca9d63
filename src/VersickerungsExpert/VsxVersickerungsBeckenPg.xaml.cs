using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using VersickerExpert;

namespace VersickerungsExpert
{
  /// <summary>
  /// Interaction logic for VsxVersickerungsBeckenBemessungPg.xaml
  /// </summary>
  public partial class VsxVersickerungsBeckenPg : Page
  {
    private VsxBeckenInputDlg m_InputDlg = null;
    private List<VsxElementGridRes> m_listFormRes = null;
    private VsxBeckenElt m_eltCompare = null;
    private int m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_1;

    public VsxVersickerungsBeckenPg()
    {
      InitializeComponent();

      m_InputDlg = new VsxBeckenInputDlg();
      m_InputDlg.resetDlgResults(this);
      m_listFormRes = m_InputDlg.copyListBeckenRes(); // copy results from element to form. Results are lost if form is changed and new calculation not yet started. 
      dgrdBeckenBem.DataContext = m_listFormRes;
    }

    // set data of project elt into controls
    private void OnPageLoaded(object sender, RoutedEventArgs e)
    {
      App theApp = Application.Current as App;

      // provide functions which main window (with logo) may call
      theApp.MainProject.ActualOpenedPage = this;
      // The main window calls these while this page is open. They are cleared on unload so they
      // never point at a page that is gone.
      theApp.MainProject.FuncGetDlgData = getDialogDataForSave; // getDialogData provide function which main window (with logo) may call
      theApp.MainProject.FuncCheckDocStatusChanged = checkForDataChanged;

      // Baseline snapshot for change detection. It is a copy, so later edits to EltBecken do not
      // alter it, and it is taken before the controls are filled.
      m_eltCompare = new VsxBeckenElt(m_InputDlg.EltBecken);
      m_InputDlg.setDialogData(this);
      setDataGridColumnHeader();

      // Output fields and the table are display only. Their values come from calculation results.
      dgrdBeckenBem.IsReadOnly = true;
      tbErfVolumen.IsReadOnly = true;
      tbResVolumen.IsReadOnly = true;
      rtbNachweisEntleerung.IsReadOnly = true;
      rtbNachweisVersickerungsrate.IsReadOnly = true;
      btnBeckenToggleTxt.Visibility = Visibility.Collapsed;
      btnBeckenToggleDia.Visibility = Visibility.Collapsed;
    }

    private void OnPageUnloaded(object sender, RoutedEventArgs e)
    {
      App theApp = Application.Current as App;
      theApp.MainProject.ActualOpenedPage = null; // provide functions which main window (with logo) may call
      theApp.MainProject.FuncGetDlgData = null;
      theApp.MainProject.FuncCheckDocStatusChanged = null;
      // Runs after the callbacks are cleared, so leaving the page still flags unsaved edits
      // through setDocStatusChanged.
      checkForDataChanged();
    }

    // data of project elt may have been changed
    private int checkForDataChanged()
    {
      // Passing false reads the controls without updating the element.
      m_InputDlg.getDialogData(this, false); // fetch dialog data
      if (m_eltCompare.IsEqual(m_InputDlg.EltBecken))
      {
        return 0; // unchanged
      }
      App theApp = Application.Current as App;
      theApp.MainProject.setDocStatusChanged(); // inform main doc has changed 
      // Returns 1 and marks the main document as changed. A return of 0 means the element equals
      // the baseline.
      return 1; // data has been changed, do not back
    }

    public int getDialogDataForSave()
    {
      m_InputDlg.getDialogData(this, false); // fetch dialog data
      // Resetting the baseline after a save means the next change check returns 0 until the user
      // edits again.
      m_eltCompare = new VsxBeckenElt(m_InputDlg.EltBecken); // copy object to avoid several references for the same element
      return 1;
    }

    private void setDataGridColumnHeader()
    {
      if (dgrdBeckenBem.Columns != null && dgrdBeckenBem.Columns.Count >= 3 )
      {
        dgrdBeckenBem.Columns[0].Header = "Regendauer\n[min]";
        dgrdBeckenBem.Columns[1].Header = "Regenspende\n[l/(s·ha)]";
        dgrdBeckenBem.Columns[2].Header = "Volumen\n[m³]";
      }
    }

    private void OnClickErforderlVolumen(object sender, RoutedEventArgs e)
    {
      // The required volume needs only the safety factor and infiltration rate to be valid. Both
      // must be greater than 0.
      if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbZuschlagFaktor, 0)) return;
      if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbVersickerungsrate, 0)) return;
      double volERf = m_InputDlg.calErforderlVolumen(this);
      // Two decimals, for example 12.346 is shown as "12.35".
      tbErfVolumen.Text = string.Format("{0:f2}", volERf);
    }
    private void OnTextChangedSohlbreite(object sender, TextChangedEventArgs e)
    {
      // Recalculated on every keystroke, so it also runs while the controls are being filled.
      m_InputDlg.calResultVolumen(this);
    }
    private void OnTextChangedSohllaenge(object sender, TextChangedEventArgs e)
    {
      m_InputDlg.calResultVolumen(this);
    }
    private void OnTextChangedBeckentiefe(object sender, TextChangedEventArgs e)
    {
      m_InputDlg.calResultVolumen(this);
    }
    private void OnTextChangedBoeschungsneigung(object sender, TextChangedEventArgs e)
    {
      m_InputDlg.calResultVolumen(this);
    }
    private void calResultierendesVolumen()
    {
      tbResVolumen.Text = "???";
    }


    private void OnClickButtonBerechnen(object sender, RoutedEventArgs e)
    {
      // Validation stops at the first invalid field.
      if (!checkDialogData()) return;
      // True writes the control values into the element, which processCalc needs before it runs.
      m_InputDlg.getDialogData(this, true); // also update element
      // When the calculation fails, the shown results are cleared so no outdated values remain.
      if (!m_InputDlg.EltBecken.BaseEltCalc.processCalc(m_InputDlg.SubProject, 0))
      {
        m_InputDlg.resetDlgResults(this);
        return;
      }
      // The results are copied out of the element and rebound. The grid then regenerates its
      // columns, so the headers are set again below.
      m_listFormRes = m_InputDlg.copyListBeckenRes(); // copy results from element to form
      dgrdBeckenBem.DataContext = m_listFormRes;
      m_InputDlg.updateDialogResults(this);
      setDataGridColumnHeader();
    }

    // call print function with actual element data
    private void ClickErgebnisBerechnenAusgeben(object sender, RoutedEventArgs e)
    {
      App theApp = Application.Current as App;
      VsxPageDrawing pageDrawing = new VsxPageDrawing(theApp.MainProject);
      pageDrawing.drawPages();
    }


    private void btnBack_Click(object sender, RoutedEventArgs e)
    {
      // The element is not updated here. Only Berechnen writes dialog data into it.
      m_InputDlg.getDialogData(this, false); // do not yet update element
      NavigationService.Navigate(new Uri("VsxVsAnlagenWahlPg.xaml", UriKind.Relative));
    }
    private bool checkDialogData()
    {
      VsxValidateCtrl.validateTbxAngeschlFlaechen(tbAngFlaeche);
      if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbZuschlagFaktor, 0)) return false;
      if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbVersickerungsrate, 0)) return false;
      if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbSohlbreite, 0)) return false;
      if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbSohllaenge, 0)) return false;
      if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbBeckentiefe, 0)) return false;
      if (!VsxValidateCtrl.validateTbxCtrlFloatGZ(tbNeigung, 0)) return false;
      if (!VsxValidateCtrl.validateCbxRegenhaeufigkeit(cbxRegenFreqMulde)) return false;
      if (!VsxValidateCtrl.validateCbxCtrlFloatGZ(cbxKFWerteBoeschung, 0)) return false;
      if (!VsxValidateCtrl.validateCbxCtrlFloatGZ(cbxKFWerteSohle, 0)) return false;

      return true;
    }

    private void btnBeckenToggleTxt_Click(object sender, RoutedEventArgs e)
    {
    }

    private void btnBeckenToggleDia_Click(object sender, RoutedEventArgs e)
    {
    }
    private void btnBeckenDia1_Checked(object sender, RoutedEventArgs e)
    {
    }

    private void btnBeckenDia1_Click(object sender, RoutedEventArgs e)
    {
      m_GraphType = VsxBaseEltCalcGraph.CM_GRAPH_1;
      btnBeckenDia1.IsChecked = true;
      VsxBeckenDrawGraph.processGraph(m_InputDlg.SubProject, m_GraphType);
    }
  }
}
