using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VersickerExpert;

namespace VersickerungsExpert
{
    public partial class VsxAngFlaePg : Page
    {

        private VsxAngFlaecheGridExMgr m_AngFlaecheGridExMgr;
        private ContextMenu m_ctxMenu;

        private int m_iUnitFlaechen;

        private string m_strUnitFlaechen = "";

        /**\brief Constructor of the page.
        */
        public VsxAngFlaePg()
        {
            InitializeComponent();
        }

        /**\brief Event handler called when the page is loaded.
        */
        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            VsxAngeschlFlaechenMgr mgr = ((App)Application.Current).MainProject.getActualSubProject().AngeschlFlaechenMgr;
            System.Collections.Generic.List<VsxAngeschlFlaeche> list = mgr.getListAngeschlFlaeche();

            ((App)Application.Current).MainProject.ActualOpenedPage = this;
            ((App)Application.Current).MainProject.FuncGetDlgData = this.getDialogData;

            m_AngFlaecheGridExMgr = new VsxAngFlaecheGridExMgr();
            // The grid edits a copy of the project's list, so edits reach the project only when
            // getDialogData copies them back.
            dgrdFlaechen.DataContext = m_AngFlaecheGridExMgr.copyListAngFlaechen(list);
            dgrdFlaechen.IsSynchronizedWithCurrentItem = true;

            //einziger moeglicher Weg einen ContextMenu zu binden
            initContextMenu();

            //Units setzen
            setOptionsUnitFlaeche(mgr);

            // Runs after the unit is set so the totals are computed in the same unit the grid
            // shows.
            UpdateSums();
        }

        /**\brief Event handler called when the page is unloaded.
        */
        private void OnPageUnloaded(object sender, RoutedEventArgs e)
        {
            ((App)Application.Current).MainProject.ActualOpenedPage = null;
            ((App)Application.Current).MainProject.FuncGetDlgData = null;
        }

        /**\brief Initialization of the Unit radio buttons for areas.
        */
        private void setOptionsUnitFlaeche(VsxAngeschlFlaechenMgr mgr)
        {
            // Keeps the current unit so the radio handlers can ignore a click on the unit already
            // active.
            m_iUnitFlaechen = mgr.IUnitFlaechen;

            this.btnOptHaR.IsChecked = false;
            this.btnOptSqrmR.IsChecked = false;

            //now initial settings
            if (mgr.IUnitFlaechen == VsxSystem.UNIT_M2)
            {
                this.btnOptSqrmR.IsChecked = true;
                m_strUnitFlaechen = VsxSystem.STR_UNIT_M2;
            }
            else if (mgr.IUnitFlaechen == VsxSystem.UNIT_HA)
            {
                this.btnOptHaR.IsChecked = true;
                m_strUnitFlaechen = VsxSystem.STR_UNIT_HA;
                // Only the hectare case converts the freshly copied values; the m² branches and
                // the default leave them as copied.
                m_AngFlaecheGridExMgr.recalcValuesOnUnitChange(VsxSystem.UNIT_HA);
            }
            else
            {
                //default is m2
                this.btnOptSqrmR.IsChecked = true;
                m_strUnitFlaechen = VsxSystem.STR_UNIT_M2;
            }

        }

        /**\brief Event handler called on a DataGrid on an auto generating column.
        */
        private void DataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // These headers are also how On_CellEditEnding tells the columns apart. The words
            // "Angeschlossene"/"Teilfläche", "Mittlerer"/"Abflussbeiwert",
            // "Undurchlässige"/"Fläche" and "Beschreibung"/"Fläche" must stay in them.
            if( e.PropertyName == "AngeschlTeilflaeche")
            {
                e.Column.Header = "Angeschlossene   \nTeilfläche A_E   \n" + m_strUnitFlaechen;
            }
            else if(e.PropertyName == "MittlAbflussbeiwertPsiM")
            {
                e.Column.Header = "Mittlerer\nAbflussbeiwert Psi,m   \n[-]";
            }
            else if (e.PropertyName == "UndurchlFlaecheAu")
            {
                e.Column.Header = "Undurchlässige   \nFläche A_u" + "\n" + m_strUnitFlaechen;
                // A_u is computed from the other columns, so it is not editable.
                e.Column.IsReadOnly = true;
            }
            else if (e.PropertyName == "Beschreibung")
            {
                e.Column.Header = "Beschreibung der Fläche                             \n\n";
            }
        }

        /**\brief Event handler called when clicking the radio button "Hectar"
        */
        private void OnClickFlaechenUnitHA(object sender, RoutedEventArgs e)
        {
            // Without this check a second click on the active unit would convert the values again.
            if( m_iUnitFlaechen == VsxSystem.UNIT_HA)
            {
                //das ist jetzt schon der alte und aktuelle Zustand,
                //brauche nichts aendern
                return;
            }

            m_iUnitFlaechen = VsxSystem.UNIT_HA;
            m_strUnitFlaechen = VsxSystem.STR_UNIT_HA;
            dgrdFlaechen.Columns[0].Header = "Angeschlossene   \nTeilfläche A_E   \n[ha]";
            dgrdFlaechen.Columns[2].Header = "Undurchlässige   \nFläche A_u" + "\n[ha]";
            m_AngFlaecheGridExMgr.recalcValuesOnUnitChange(VsxSystem.UNIT_HA);
            UpdateSums();

            ((App)Application.Current).MainProject.setDocStatusChanged();
        }
        /**\brief Event handler called when clicking the radio button "m^2"
        */
        private void OnClickFlaechenUnitM2(object sender, RoutedEventArgs e)
        {
            if (m_iUnitFlaechen == VsxSystem.UNIT_M2)
            {
                //das ist jetzt schon der alte und aktuelle Zustand,
                //brauche nichts aendern
                return;
            }

            m_iUnitFlaechen = VsxSystem.UNIT_M2;
            m_strUnitFlaechen = VsxSystem.STR_UNIT_M2;
            // Keep the key words in these headers, because edits are routed by header text.
            dgrdFlaechen.Columns[0].Header = "Angeschlossene Teilfläche A_E\n" + "[m²]";
            dgrdFlaechen.Columns[2].Header = "Undurchlässige Fläche A_u" + "\n[m²]";
            m_AngFlaecheGridExMgr.recalcValuesOnUnitChange(VsxSystem.UNIT_M2);
            UpdateSums();

            ((App)Application.Current).MainProject.setDocStatusChanged();
        }


        /**\brief Initialization of the context menu.
        */
        private void initContextMenu()
        {
            m_ctxMenu = new ContextMenu();

            // Menu Items
            MenuItem cutItem = new MenuItem { Header = "Ausschneiden", Command = ApplicationCommands.Cut, CommandTarget = dgrdFlaechen };
            MenuItem copyItem = new MenuItem { Header = "Kopieren", Command = ApplicationCommands.Copy, CommandTarget = dgrdFlaechen };
            MenuItem pasteItem = new MenuItem { Header = "Einfügen", Command = ApplicationCommands.Paste, CommandTarget = dgrdFlaechen };
            MenuItem newItem = new MenuItem { Header = "Zeile einfügen", Command = ApplicationCommands.New, CommandTarget = dgrdFlaechen };
            MenuItem deleteItem = new MenuItem { Header = "Zeile löschen", Command = ApplicationCommands.Delete, CommandTarget = dgrdFlaechen };

            MenuItem dummyItem = new MenuItem { Command = ApplicationCommands.NotACommand, CommandTarget = dgrdFlaechen };

            m_ctxMenu.Items.Add(copyItem);
            m_ctxMenu.Items.Add(pasteItem);
            m_ctxMenu.Items.Add(cutItem);

            //Add Context Menu to the DataGrid
            dgrdFlaechen.ContextMenu = m_ctxMenu;

            //Add Command Handlers to the DataGrid
            dgrdFlaechen.CommandBindings.Add(new CommandBinding(ApplicationCommands.Cut, ExecutedRoutedEventHandlerCut, CanExecuteRoutedEventHandlerCut));
            dgrdFlaechen.CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, ExecutedRoutedEventHandlerCopy, CanExecuteRoutedEventHandlerCopy));
            dgrdFlaechen.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, ExecutedRoutedEventHandlerPaste, CanExecuteRoutedEventHandlerPaste));
        }

        /**\brief Event handler called on a right mouse down.
        */
        private void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The context menu is opened by hand, and the event is marked handled so no other
            // handler reacts to the same click.
            base.OnMouseRightButtonUp(e);

            if ((dgrdFlaechen.ContextMenu != null))
            {
                dgrdFlaechen.ContextMenu.IsOpen = true;
                e.Handled = true;
            }
        }

        /**\brief Event handler called on a Cut command (cut from the context menu).
        */
        private void ExecutedRoutedEventHandlerCut(object sender, ExecutedRoutedEventArgs evArgs)
        {
            evArgs.Command.ToString();

            processCut();
        }

        /**\brief Method to process a Cut action.
        */
        private void processCut()
        {
            //only single selection for cut action
            int idxRow = dgrdFlaechen.SelectedIndex;

            // Cut works on the single selected row only: it copies that row, then deletes it
            // through the normal delete path.
            copyRowsToClipboard(idxRow, idxRow);
            processDeleteRow();
        }
        /**\brief Event handler called on a Copy command (copy from the context menu).
        */
        private void ExecutedRoutedEventHandlerCopy(object sender, ExecutedRoutedEventArgs evArgs)
        {
            processCopy();
        }
        /**\brief Method to process a Copy action.
        */
        private void processCopy()
        {
            if (isSelectedIndexValid() == false)
            {
                return;
            }

            // Uses the selection list filled in OnDataGrid_SelectionChanged, so a copy can hold
            // several rows.
            string str = m_AngFlaecheGridExMgr.getSelectedAngFlAsConcatString();
            if (str.Length > 0)
            {
                // An empty string would replace the clipboard with nothing useful, so only
                // non-empty text is stored.
                Clipboard.SetData(DataFormats.Text, str);
            }
        }
        /**\brief Event handler called on a Paste command (copy from the context menu).
        */
        private void ExecutedRoutedEventHandlerPaste(object sender, ExecutedRoutedEventArgs evArgs)
        {
            evArgs.Command.ToString();

            processPaste();
        }
        /**\brief Method to process a Paste action.
        */
        private void processPaste()
        {
           getDataFromClipboardForPaste();
        }

        /**\brief Event handler called on a Cut command (cut button).
        */
        private void OnClickButtonCut(object sender, RoutedEventArgs e)
        {
            processCut();
        }


        /**\brief Event handler called on a Copy command (copy button).
        */
        private void OnClickButtonCopy(object sender, RoutedEventArgs e)
        {
            processCopy();
        }

        /**\brief Event handler called on a Paste command (paste button).
        */
        private void OnClickButtonPaste(object sender, RoutedEventArgs e)
        {
            processPaste();
        }


        /**\brief Convert area data to a string and transfers the string to the
        *  clipboard.
        */
        private void copyRowsToClipboard(int idxRowStart, int idxRowEnd)
        {
            string str = m_AngFlaecheGridExMgr.getAsConcatString(idxRowStart, idxRowEnd);
            if (str.Length > 0)
            {
                Clipboard.SetData(DataFormats.Text, str);
            }
        }
        /**\brief Get the data from the clipboard and insert this data
         * into the area table.
         * 
         * \return True, if data could be inserted into the area table. False, otherwise.
        */
        private bool getDataFromClipboardForPaste()
        {
            // The target index is read before validation. An index equal to the row count means
            // the rows are appended at the end.
            int idxRowDest = dgrdFlaechen.SelectedIndex;
            if( isSelectedIndexValidForPaste() == false)
            {
                return false;
            }

            string str = (string)Clipboard.GetData(DataFormats.Text);

            if( str == null)
            {
                return false;
            }

            if( str.Length == 0)
            {
                return false;
            }
 
             // Rows are separated by CRLF. Row i is inserted at idxRowDest + i, which keeps the
             // clipboard order. For example, 3 lines pasted at index 2 land at 2, 3 and 4.
             string[] astrRows = str.Split(new string[] { "\r\n" }, System.StringSplitOptions.None);
            if (astrRows != null)
            {
                if (astrRows.Length > 0)
                {
                    int i = 0;
                    foreach(string str_copy in astrRows)
                    {
                        m_AngFlaecheGridExMgr.addAngFlaecheFromString(str_copy, idxRowDest+i);
                        i++;
                    }
                }
            }

            UpdateSums();
            ((App)Application.Current).MainProject.setDocStatusChanged();

            return true;
        }

        /**\brief Check, if SelectedIndex is a valid index.
        */
        private bool isSelectedIndexValid()
        {
            int idx = dgrdFlaechen.SelectedIndex;

            if (idx > -1 && idx < m_AngFlaecheGridExMgr.getCount())
            {
                return true;
            }
            return false;
        }
        /**\brief Check, if SelectedIndex is a valid index for a paste action or
        *  a paste in an empty table.
        */
        private bool isSelectedIndexValidForPaste()
        {
            // An index equal to the row count is accepted so that pasting can add rows after the
            // last one.
            if (dgrdFlaechen.SelectedIndex == m_AngFlaecheGridExMgr.getCount())
            {
                //kann in leere Tabelle einfuegen
                return true;
            }

           return isSelectedIndexValid();
        }

        /**\brief Can execute-Event handler called on a Cut command (cut from the context menu).
        */
        private void CanExecuteRoutedEventHandlerCut(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = isSelectedIndexValid();
            e.Handled = true;
        }
        /**\brief Can execute-Event handler called on a Copy command (copy from the context menu).
        */
        private void CanExecuteRoutedEventHandlerCopy(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = isSelectedIndexValid();
            e.Handled = true;
        }
        /**\brief Can execute-Event handler called on a Paste command (paste from the context menu).
        */
        private void CanExecuteRoutedEventHandlerPaste(object sender, CanExecuteRoutedEventArgs e)
        {
            // Starts as false, so paste stays disabled unless the clipboard holds non-empty text
            // and the index fits. Handled is set only when text exists.
            e.CanExecute = false;

            string str = (string)Clipboard.GetData(DataFormats.Text);

            if (str != null)
            {
                if (str.Length > 0)
                {
                    e.CanExecute = isSelectedIndexValidForPaste();
                }
                e.Handled = true;
            }
        }
        /**\brief Evwnt handler called on a SelectionChanged event in the
        * area datagrid.
        */
        private void OnDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no valid selection, the previous selection list is kept and is not cleared.
            if (isSelectedIndexValid() == false)
            {
                return;
            }

            // The list is rebuilt from scratch on each change, so it always matches the grid's
            // current multi-selection.
            m_AngFlaecheGridExMgr.clearListSelectedAngFl();
            if (dgrdFlaechen.SelectedItems == null || dgrdFlaechen.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (object item in dgrdFlaechen.SelectedItems)
            {
                if (item is VsxAngFlaecheGridEx)
                {
                    VsxAngFlaecheGridEx angFlaecheEx = (VsxAngFlaecheGridEx)item;

                    m_AngFlaecheGridExMgr.addToListSelectedAngFl(angFlaecheEx);
                }
            }
        }

        /**\brief Event handler called on a click on the ok button.
        */
        private void btnuebernehmen_Click(object sender, RoutedEventArgs e)
        {
            getDialogData();
            ((App)Application.Current).MainProject.setDocStatusChanged();

            NavigationService.Navigate(new System.Uri("VsxVsAnlagenWahlPg.xaml", System.UriKind.Relative));
        }
        /**\brief Get the dialog data fromn the page and copy it to the area manager.
        */
        private int getDialogData()
        {
            VsxAngeschlFlaechenMgr mgr = ((App)Application.Current).MainProject.getActualSubProject().AngeschlFlaechenMgr;

            // The stored unit comes from the radio buttons. If neither is checked it falls back to
            // m², matching the default in setOptionsUnitFlaeche.
            if (this.btnOptHaR.IsChecked == true)
            {
                mgr.IUnitFlaechen = VsxSystem.UNIT_HA;
            }
            else if (this.btnOptSqrmR.IsChecked == true)
            {
                mgr.IUnitFlaechen = VsxSystem.UNIT_M2;
            }
            else
            {
                mgr.IUnitFlaechen = VsxSystem.UNIT_M2;
                //nix geht, weil keiner angekreuzt ist
            }

            System.Collections.Generic.List<VsxAngeschlFlaeche> list = mgr.getListAngeschlFlaeche(); 
            // Writes the grid rows back into the project list together with the unit, so that list
            // reflects only the state at this moment.
            m_AngFlaecheGridExMgr.copyElementsFromList(list, mgr.IUnitFlaechen);
            return 1;
        }

        /**\brief Event handler called on a click on the back button.
        */
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new System.Uri("VsxVsAnlagenWahlPg.xaml", System.UriKind.Relative));
        }

        /**\brief Event handler called on an cell edit ending in a datagrid.
        */
        private void On_CellEditEnding(object sender, System.Windows.Controls.DataGridCellEditEndingEventArgs e)
        {
            System.Windows.Controls.DataGridColumn dgcol = e.Column;

            string strHeaderName = dgcol.Header.ToString();

            var tb = (System.Windows.Controls.TextBox)e.EditingElement;
            // The row index is taken from the selection, not from e.Row. The edited row is
            // expected to be the selected one.
            int idx = dgrdFlaechen.SelectedIndex;
            string strNewValue = tb.Text;

            bool bValidateNumber = true;
            if (strHeaderName.Contains("Beschreibung") && strHeaderName.Contains("Fläche"))
            {
                //beschreibung muss nicht validiert werden
                //einfach rein schreiben - is kein Problem
                bValidateNumber = false;
                // The description is stored as typed, without numeric checks, and then falls
                // through to the sums update.
                m_AngFlaecheGridExMgr.setBeschreibungFlaeche(idx, strNewValue);
            }

            if (bValidateNumber == true)
            {
                VsxValidateCtrl valCtrl = new VsxValidateCtrl(strNewValue);
                // Area and runoff coefficient must pass validateFloatGZ with bounds 0 and 1e+50.
                // On failure the old value stays, and neither the sums nor the document status
                // change.
                if (valCtrl.validateFloatGZ(0, 1e+50) == false)
                {
                    if (valCtrl.isMsgBufferEmpty() == false)
                    {
                        VsxSystem.MsgBox(valCtrl.StrMsgBuffer, 0);
                    }
                    return;
                }
            }

           if ( (strHeaderName.Contains("Angeschlossene") && strHeaderName.Contains("Teilfläche")))
            {
                m_AngFlaecheGridExMgr.setAngeschlFlaecheAe(idx, strNewValue);
                // A_u depends on both A_E and Psi,m, so it is recalculated after either one
                // changes.
                m_AngFlaecheGridExMgr.calcUndurchlFlaecheAu(idx);
            }
            else if (strHeaderName.Contains("Mittlerer") && strHeaderName.Contains("Abflussbeiwert"))
            {
                m_AngFlaecheGridExMgr.setAbflussbeiwertPsim(idx, strNewValue);
                m_AngFlaecheGridExMgr.calcUndurchlFlaecheAu(idx);
            }
            else if (strHeaderName.Contains("Undurchlässige") && strHeaderName.Contains("Fläche"))
            {
                //keine Aenderung notwendig, weil Flaeche rechnet
                return;
            }

            UpdateSums();
            ((App)Application.Current).MainProject.setDocStatusChanged();
        }
        /**\brief Recalculate the sums in the dialog table.
        */
        private void UpdateSums()
        {
            double AngeschlFlaecheAeGes = m_AngFlaecheGridExMgr.calcAngeschlFlaecheAeGes();
            // Totals are shown with two decimals, e.g. 1234.567 shows as 1234.57, with the current
            // culture's separator.
            tbFlAges.Text = string.Format("{0:f2}", AngeschlFlaecheAeGes);

            double MittlAbflussbeiwertPsiMGes = m_AngFlaecheGridExMgr.calcMittlAbflussbeiwertPsim();
            tbFlGesBw.Text = string.Format("{0:f2}", MittlAbflussbeiwertPsiMGes);

            double UndurchlFlaecheAuGes = m_AngFlaecheGridExMgr.calcUndurchlFlaecheAuGes();
            tbFlAuGes.Text = string.Format("{0:f2}", UndurchlFlaecheAuGes);
        }

        /**\brief Event handler called on a click on the button "insert row".
        */
        private void OnClickInsertRow(object sender, RoutedEventArgs e)
        {
            processInsertRow();
        }
        /**\brief Event handler called on a click on the button "add new row".
        */
        private void OnClickAddRow(object sender, RoutedEventArgs e)
        {
            processAddRow();
        }
        /**\brief Method to insert a row at selected index.
         */
        private void processInsertRow()
        {
            // An empty table has no selection to insert at, so a row is appended instead.
            if (dgrdFlaechen.Items.IsEmpty)
            {
                //nix vorhanden, also hinzufuegen
                m_AngFlaecheGridExMgr.addRow();
            }
            else
            {
                int idx = dgrdFlaechen.SelectedIndex;
                // Without a selection nothing is inserted, but the sums are refreshed and the
                // document is still marked changed.
                if (idx > -1)
                {
                    m_AngFlaecheGridExMgr.insertRowAt(idx);
                }
            }
            UpdateSums();
            ((App)Application.Current).MainProject.setDocStatusChanged();
        }

        /**\brief Method to add row at the end.
        */
        private void processAddRow()
        {
            m_AngFlaecheGridExMgr.addRow();
            UpdateSums();
            ((App)Application.Current).MainProject.setDocStatusChanged();
        }
        /**\brief Event handler called on a click on the button "delete row".
        */
        private void OnClickDeleteRow(object sender, RoutedEventArgs e)
        {
            processDeleteRow();
        }
        /**\brief Method to delete row of the index selected.
        */
        private void processDeleteRow()
        {
            if (dgrdFlaechen.Items.IsEmpty)
            {
                return;
            }
            else
            {
                // A delete without a valid selection removes nothing, yet it still marks the
                // document changed.
                if (isSelectedIndexValid() == true)
                {
                    int idx = dgrdFlaechen.SelectedIndex;
                    m_AngFlaecheGridExMgr.removeRowAt(idx);
                }
            }
            UpdateSums();
            ((App)Application.Current).MainProject.setDocStatusChanged();
        }
    }
}
