/* File type: C#
 * 
 * Application: VersickerMuri
 */

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VersickerungsExpert;

namespace VersickerungsExpert
{
   public partial class VsxRsInpDlg : Window
   {
      #region MEMBER

      /// <summary>
      /// Regenreihe
      /// </summary>
      private VsxRegenreihe m_Regenreihe;

      /// <summary>
      /// Verwaltung von Dauer und Spende
      /// </summary>
      private VsxRegenDauerSpendeMgr m_RegenDauerSpendeMgr;

      /// <summary>
      /// The context menu is built only when a Regenreihe was set before the window loaded, so
      /// without one the grid has no menu and no cut, copy or paste bindings.
      /// </summary>
      private ContextMenu m_ctxMenu;
      #endregion

      #region ACCESS-METHODS

      /// <summary>
      /// Must be set before the window is shown: OnWindowLoaded reads it to fill the grid, and
      /// OnClickOK passes the same object to the manager to be overwritten with the edited grid
      /// rows.
      /// </summary>
      public VsxRegenreihe Regenreihe
      {
         set { this.m_Regenreihe = value; }
         get { return this.m_Regenreihe; }
      }
      #endregion

      #region CTOR

      public VsxRsInpDlg()
      {
         InitializeComponent();
      }
      #endregion

      private void OnWindowLoaded(object sender, RoutedEventArgs e)
      {
         // The manager is created on Loaded, not in the constructor, so every handler that uses it
         // relies on the window having loaded first.
         this.m_RegenDauerSpendeMgr = new VsxRegenDauerSpendeMgr();

         if (m_Regenreihe != null)
         {
            // The grid binds to whatever the manager builds from the Regenreihe; synchronizing
            // with the current item keeps the grid's selection and the collection view's current
            // item in step.
            this.dgrdRegenStatistik.DataContext = m_RegenDauerSpendeMgr.getGridDataFromRegenreihe(this.m_Regenreihe);
            this.dgrdRegenStatistik.IsSynchronizedWithCurrentItem = true;
            initContextMenu();

         }
      }

      private void initContextMenu()
      {
         m_ctxMenu = new ContextMenu();

         // CommandTarget sends each command to the grid, so its CommandBindings decide enablement
         // and execution wherever keyboard focus is.
         MenuItem miCut = new MenuItem() { Header = "Ausschneiden", Command = ApplicationCommands.Cut, CommandTarget = dgrdRegenStatistik };
         MenuItem miCopy = new MenuItem() { Header = "Kopieren", Command = ApplicationCommands.Copy, CommandTarget = dgrdRegenStatistik };
         MenuItem miPas = new MenuItem() { Header = "Einfügen", Command = ApplicationCommands.Paste, CommandTarget = dgrdRegenStatistik };

         // The menu order is Copy, Paste, Cut, which differs from the order in which the items are
         // created.
         m_ctxMenu.Items.Add(miCopy);
         m_ctxMenu.Items.Add(miPas);
         m_ctxMenu.Items.Add(miCut);

         dgrdRegenStatistik.ContextMenu = m_ctxMenu;


         // Each binding pairs an executor with a CanExecute handler; WPF polls the CanExecute
         // handlers to grey out the menu items.
         dgrdRegenStatistik.CommandBindings.Add(new CommandBinding(ApplicationCommands.Cut,
               new ExecutedRoutedEventHandler(ExecutedRoutedEventHandlerCut),
               new CanExecuteRoutedEventHandler(CanExecuteRoutedEventHandlerCut)));

         dgrdRegenStatistik.CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy,
               new ExecutedRoutedEventHandler(ExecutedRoutedEventHandlerCopy),
               new CanExecuteRoutedEventHandler(CanExecuteRoutedEventHandlerCopy)));

         dgrdRegenStatistik.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste,
                new ExecutedRoutedEventHandler(ExecutedRoutedEventHandlerPaste),
                new CanExecuteRoutedEventHandler(CanExecuteRoutedEventHandlerPaste)));
      }

      private void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
      {
         // The grid's context menu is opened by hand, and marking the event handled stops it
         // routing further.
         base.OnMouseRightButtonUp(e);
         if (this.dgrdRegenStatistik.ContextMenu != null)
         {
            this.dgrdRegenStatistik.ContextMenu.IsOpen = true;
            e.Handled = true;
         }
      }

      private void ExecutedRoutedEventHandlerCut(object sender, ExecutedRoutedEventArgs evArgs)
      {
         processCut();
      }

      /// <summary>
      /// Cut copies only the single selected row, as the range idx..idx, and then removes it
      /// through processDeleteRow, which checks the index again.
      /// </summary>
      private void processCut()
      {
         int idx = dgrdRegenStatistik.SelectedIndex;
         copyRowsToClipboard(idx, idx);
         processDeleteRow();
      }

      private void ExecutedRoutedEventHandlerCopy(object sender, ExecutedRoutedEventArgs evArgs)
      {
         processCopy();
      }

      /// <summary>
      /// Unlike cut, copy takes the manager's selection list, which OnDataGrid_SelectionChanged
      /// fills, so several selected rows can be copied at once; an empty result leaves the
      /// clipboard unchanged.
      /// </summary>
      private void processCopy()
      {
         if (!isSelectedIndexValid()) return;
         string concatStr = m_RegenDauerSpendeMgr.getSelectedElementsAsConcatString();
         if (concatStr.Length > 0)
         {
            Clipboard.SetData(DataFormats.Text, concatStr);
         }
      }
      private void ExecutedRoutedEventHandlerPaste(object sender, ExecutedRoutedEventArgs evArgs)
      {
         processPaste();
      }

      private void processPaste()
      {
         getDataFromClipboardForPaste();
      }

      private void OnClickButtonCut(object sender, RoutedEventArgs e)
      {
         processCut();
      }
      private void OnClickButtonCopy(object sender, RoutedEventArgs e)
      {
         processCopy();
      }

      private void OnClickButtonPaste(object sender, RoutedEventArgs e)
      {
         processPaste();
      }

      private void CanExecuteRoutedEventHandlerCut(object sender, CanExecuteRoutedEventArgs e)
      {
         e.CanExecute = isSelectedIndexValid();
         e.Handled = true;
      }

      private void CanExecuteRoutedEventHandlerCopy(object sender, CanExecuteRoutedEventArgs e)
      {
         e.CanExecute = isSelectedIndexValid();
         e.Handled = true;
      }

      private void CanExecuteRoutedEventHandlerPaste(object sender, CanExecuteRoutedEventArgs e)
      {
         // Paste stays disabled unless the clipboard holds non-empty text and the selection is
         // valid for paste; when the clipboard has no text, the event is left unhandled so it can
         // route further.
         e.CanExecute = false;
         string clipBoardStr = (string)Clipboard.GetData(DataFormats.Text);
         if (clipBoardStr != null)
         {
            if (clipBoardStr.Length > 0)
            {
               e.CanExecute = isSelectedIndexValidForPaste();
            }
            e.Handled = true;
         }
      }

      private void copyRowsToClipboard(int idxRowStart, int idxRowEnd)
      {
         string concatStr = m_RegenDauerSpendeMgr.getAsConcatString(idxRowStart, idxRowEnd);
         if (concatStr.Length > 0)
         {
            Clipboard.SetData(DataFormats.Text, concatStr);
         }
      }

      private bool getDataFromClipboardForPaste()
      {
         // Each clipboard line is inserted at the selected index plus its line number, so the
         // pasted rows keep their order: with row 2 selected, "a\r\nb" inserts a at 2 and b at 3.
         int noOfSelectedRow = dgrdRegenStatistik.SelectedIndex;

         if (!isSelectedIndexValidForPaste())
            return false;

         string clipBoardStr = (string)Clipboard.GetData(DataFormats.Text);
         if (clipBoardStr == null) return false;
         if (clipBoardStr.Length == 0) return false;

         // StringSplitOptions.None keeps empty pieces, so text that ends in CRLF also passes an
         // empty last string to addElementFromString.
         string[] rowOfRow = clipBoardStr.Split(new string[] { "\r\n" }, StringSplitOptions.None);

         if (rowOfRow == null) return false;
         if (rowOfRow.Length == 0) return false;
         int cnt = 0;
         for (int i = 0; i < rowOfRow.Length; i++)
         {
            string row = rowOfRow[i];
            m_RegenDauerSpendeMgr.addElementFromString(row, noOfSelectedRow + cnt);
            cnt = cnt + 1;
         }
         return true;
      }



      private bool isSelectedIndexValid()
      {
         int noOfSelectedRow = dgrdRegenStatistik.SelectedIndex;
         // A selection is valid for the range 0 to count-1; SelectedIndex is -1 when nothing is
         // selected.
         if (noOfSelectedRow > -1 && noOfSelectedRow < m_RegenDauerSpendeMgr.getCount())
            return true;
         else
            return false;
      }

      private bool isSelectedIndexValidForPaste()
      {
         int noOfSelectedRow = dgrdRegenStatistik.SelectedIndex;
         // Paste also accepts the index equal to the count, one past the last element, so rows can
         // be appended: with 5 rows, index 5 passes here but fails isSelectedIndexValid.
         if (noOfSelectedRow == m_RegenDauerSpendeMgr.getCount()) return true;
         return isSelectedIndexValid();
      }

      private void DataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
      {
         // Only these two generated columns get multi-line headers with units; every other column
         // keeps its default header.
         if (e.PropertyName == "Regendauer")
         {
            e.Column.Header = "Regendauer     \n[min]";

         }
         else if (e.PropertyName == "Regenspende")
         {
            e.Column.Header = "Regenspende\n[l/(s·ha)]";
         }
      }

      private void OnDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         //Selektion geändert: gridZeiger auf die entsprechende Zeile setzen
         if (!isSelectedIndexValid()) return;

         // The selection list is rebuilt from scratch on each change, so it mirrors the grid; an
         // invalid index returns before the clear, which leaves the previous list in place.
         m_RegenDauerSpendeMgr.clearListSelectedElments();
         // *** Alle Selected Items in Datenstruktur
         if (this.dgrdRegenStatistik.SelectedItems == null) return;
         if (this.dgrdRegenStatistik.SelectedItems.Count == 0) return;
         foreach (var item in this.dgrdRegenStatistik.SelectedItems)
         {
            // Items that are not VsxRegenDauerSpende, such as a placeholder row, are skipped.
            if (item is VsxRegenDauerSpende)
            {
               VsxRegenDauerSpende sel = (VsxRegenDauerSpende)item;
               m_RegenDauerSpendeMgr.addToListSelectedElements(sel);
            }
         }

      }

      #region XXX
      private void btnRsCancel_Click(object sender, RoutedEventArgs e)
      {
         // 'Abbrechen' - Button gedrückt - keine Änderungen übernehmen

         // Parameter Result = false : Cancel this dialog"
         // Kein Aufruf von OnClickOK
         DialogResult = false;
         this.Close();
      }

      private void OnClickOK(object sender, RoutedEventArgs e)
      {
         // The grid data is written back into the Regenreihe before DialogResult is set, so the
         // caller sees the changes only on OK; Cancel never reaches this write-back.
         this.m_RegenDauerSpendeMgr.getRegenreiheFromGridData(this.Regenreihe);
         DialogResult = true;
         this.Close();
      }

      private void On_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
      {
      }

      private void OnClickZeileEinfuegen(object sender, RoutedEventArgs e)
      {
         // An empty grid gets a row appended; otherwise a row is inserted at the selected index,
         // and with no selection nothing happens.
         if (this.dgrdRegenStatistik.Items.IsEmpty)
         {
            this.m_RegenDauerSpendeMgr.addRow();
            return;
         }

         int no = this.dgrdRegenStatistik.SelectedIndex;
         if (no > -1)
         {
            this.m_RegenDauerSpendeMgr.insertRowAt(no);
         }
      }

      private void OnClickZeileLoeschen(object sender, RoutedEventArgs e)
      {
         if (this.dgrdRegenStatistik.Items.IsEmpty)
         {
            return;
         }

         // This checks only that some row is selected, while processDeleteRow also requires the
         // index to be below the manager's count.
         int no = this.dgrdRegenStatistik.SelectedIndex;
         if (no > -1)
         {
            this.m_RegenDauerSpendeMgr.removeRowAt(no);
         }
      }


      private void processDeleteRow()
      {
         if (this.dgrdRegenStatistik.Items.IsEmpty) return;
         if (isSelectedIndexValid())
         {
            int selIdnx = dgrdRegenStatistik.SelectedIndex;
            this.m_RegenDauerSpendeMgr.removeRowAt(selIdnx);
         }
      }
      #endregion
   }
}
