/*
 * Runs the application's main window. It shows a read-only XPS document in the viewer and, once
 * loaded, ties itself to the shared VsxMainProject held by App. It loads license and company data
 * into that project and shows license fields in the title and status bar. A side panel (layer1)
 * slides in when the pointer enters the explorer button and slides out when it returns to layer0;
 * pinning stops the slide-out and adds a shared-size column to layer0. Closing goes through
 * processExit, which may offer to save unsaved changes and can cancel the close. Save and Save As
 * share processSaveProject and processProjectSaveAs, which report whether a save actually
 * happened.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;
using Microsoft.Win32;
using System.IO;
using System.IO.Packaging;
using System.Windows.Markup;

namespace VersickerungsExpert
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Because it carries SharedSizeGroup "pinSpalte", this column's width follows other
        /// columns in that group within the same shared-size scope. It is in layer0 only while the
        /// panel is pinned.
        /// </summary>
        private ColumnDefinition dummySpalteFuerLayer0;
        // The viewer loads the pages from the package while it shows them, so it stays open until
        // the window is closed.
        private XpsDocument doc;
        //
        //
        public MainWindow()
        {
            InitializeComponent();

            // The relative path resolves against the process's current directory, so the window
            // cannot be built if the file is not found there.
            doc = new XpsDocument("a138.xps", FileAccess.Read);
            documentViewer.Document = doc.GetFixedDocumentSequence();
            
            // für Layering im Programm
            dummySpalteFuerLayer0 = new ColumnDefinition();
            // The group name takes effect only once HandlePinning adds the column to layer0.
            dummySpalteFuerLayer0.SharedSizeGroup = "pinSpalte";
        }

        /// <summary>
        /// Sets the title and registers this window on the shared project. It then loads the
        /// license file and replaces Firmendaten only when a stored file exists and deserializes to
        /// a non-null result; otherwise the project keeps its current Firmendaten.
        /// </summary>
        private void OnLoadedMainWindow(object sender, RoutedEventArgs e)
        {
            setMainWindowTitle();
            VsxMainProject projMain = ((App)Application.Current).MainProject;
            projMain.TheMainWindow = this;
            // The license must be loaded before the status bar text is built at the end of this
            // handler, because that text reads Lizenzdaten.
            projMain.Lizenzdaten.loadLicenseFile(VsxSystem.VsxLicFileDlgInfo.FileName);

            // jetzt die Firmendaten holen
            if (VsxSerialization.existsFileFirmendaten() == true)
            {
                VsxFirmendatenXmlSer firmSer = VsxSerialization.Current.DeserializeFirmendaten();
                if (firmSer != null)
                {
                    projMain.Firmendaten = firmSer.getVsxFirmendaten();
                }
            }
            //
            statusBarItemGarravan.Content = getStatusBarString();
        }

        /// <summary>
        /// Rebuilding on every focus change means the status bar shows Lizenzdaten as they are now,
        /// not only as they were at load time.
        /// </summary>
        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            statusBarItemGarravan.Content = getStatusBarString();
        }

        /// <summary>
        /// Builds the title from name and version and appends " - " plus the file title only when
        /// getFileTitle returns non-null. For example, if getFileTitle yields "a", the result is
        /// name + " " + version + " - a". The method returns the same string it assigns to Title.
        /// </summary>
        public string setMainWindowTitle()
        {
            string tit = VsxSystem.strBezeichnung + " " + VsxSystem.strVersionNr;
            string fileNameOfDocument = VsxSystem.getFileTitle(((App)Application.Current).MainProject.IOFilename);
            if (fileNameOfDocument != null)
            {
                tit = tit + " - " + fileNameOfDocument;
            }
            Title = tit;
            return tit;
        }

        private string getStatusBarString()
        {
            // The three license fields are joined with " | " in a fixed order: holder, number,
            // expiry.
            VsxMainProject proj = ((App)Application.Current).MainProject;
            return "GARRAVAN VersickerungsExpert" +
                    " | " + "Lizenznehmer: " + proj.Lizenzdaten.Lizenznehmer +
                    " | " + "Lizenznummer: " + proj.Lizenzdaten.Lizenznummer +
                    " | " + "Gültig bis: " + proj.Lizenzdaten.Lizenzdauer;
        }

        /// <summary>
        /// Pinning adds the shared-size column to layer0, hides the hover button that starts the
        /// slide-in, and switches the pin image; HandleUnpinning reverses the same three steps.
        /// </summary>
        private void HandlePinning(Object sender, RoutedEventArgs e)
        {
            layer0.ColumnDefinitions.Add(dummySpalteFuerLayer0);
            btnShowExplorer.Visibility = Visibility.Hidden;
            // The relative URI is resolved against the application's base location.
            pinImage.Source = new BitmapImage(new Uri(@"Images\pinned.bmp", UriKind.Relative));
        }

        private void HandleUnpinning(Object sender, RoutedEventArgs e)
        {
            layer0.ColumnDefinitions.Remove(dummySpalteFuerLayer0);
            btnShowExplorer.Visibility = Visibility.Visible;
            pinImage.Source = new BitmapImage(new Uri(@"Images\unpinned.bmp", UriKind.Relative));
        }

        /// <summary>
        /// Starts the slide-in. The panel is first shifted right by the width of layer1's second
        /// column and then animated to offset 0 over 500 ms. The visibility check stops repeated
        /// enters from restarting the slide while the panel is shown or still sliding out.
        /// </summary>
        private void HandleButtonExpMouseEnter(object sender, RoutedEventArgs e)
        {
            if (layer1.Visibility != Visibility.Visible)
            {
                layer1Trans.X = layer1.ColumnDefinitions[1].Width.Value;
                layer1.Visibility = Visibility.Visible;
                DoubleAnimation da = new DoubleAnimation(0, new Duration(TimeSpan.FromMilliseconds(500)));
                layer1Trans.BeginAnimation(System.Windows.Media.TranslateTransform.XProperty, da);
            }
        }

        private void HandleLayer0MouseEnter(object sender, RoutedEventArgs e)
        {
            // IsChecked is bool?, so an indeterminate (null) pin button also counts as unpinned.
            if ((btnPinIt.IsChecked != true) && (layer1.Visibility == Visibility.Visible))
            {
                // Animates back to the offset the slide-in started from. Visibility stays Visible
                // during the 500 ms move and turns Hidden only in ani_Completed.
                double x = layer1.ColumnDefinitions[1].Width.Value;
                DoubleAnimation da = new DoubleAnimation(x, new Duration(TimeSpan.FromMilliseconds(500)));
                // Each slide-out creates a new animation with its own handler, and BeginAnimation
                // replaces the previous animation on the property.
                da.Completed += new EventHandler(ani_Completed);
                layer1Trans.BeginAnimation(System.Windows.Media.TranslateTransform.XProperty, da);
            }
        }

        void ani_Completed(object sender, EventArgs e)
        {
            // Hiding only after the slide-out finishes is what lets HandleButtonExpMouseEnter
            // start a new slide-in once the panel has fully left.
            layer1.Visibility = Visibility.Hidden;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is modal; the status bar is not refreshed here but on the next GotFocus.
            VsxFirmenDatenDlg dlg = new VsxFirmenDatenDlg();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Turns the mouse wheel into horizontal scrolling. A positive Delta (wheel turned away
        /// from the user) moves four lines left; zero or negative moves four lines right.
        /// </summary>
        private void Wheel_Hoizontal(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer svDynamicContent = sender as ScrollViewer;

            if (e.Delta > 0)
            {
                svDynamicContent.LineLeft();
                svDynamicContent.LineLeft();
                svDynamicContent.LineLeft();
                svDynamicContent.LineLeft();
            }
            else
            {
                svDynamicContent.LineRight();
                svDynamicContent.LineRight();
                svDynamicContent.LineRight();
                svDynamicContent.LineRight();
            }

            // Marking the event handled stops the ScrollViewer's own vertical wheel scrolling from
            // also running.
            e.Handled = true;
        }

        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancel is reset first and set to true only when processExit returns 1, meaning the
            // user chose Cancel or abandoned the Save As dialog.
            e.Cancel = false;
            int ret = processExit();
            if (ret == 1)
            {
                e.Cancel = true;
            }
        }
        private void OnClosed(object sender, EventArgs e)
        {
            // Releases the package opened in the constructor. This runs only after OnClosing has
            // let the close go through.
            doc.Close();
        }


        private void ClickBtnProgExit(object sender, RoutedEventArgs e)
        {
            // Close raises Closing, so the unsaved-changes prompt also applies to this button.
            Close();
        }


        /// <summary>
        /// processExit
        /// </summary>
        private int processExit()
        {
            // Returns 0 to let the window close and 1 to keep it open. checkForDocStatusChanged
            // runs before isDocStatusChanged is read; when nothing has changed, no prompt appears.
            VsxMainProject mainProj = ((App)Application.Current).MainProject;
            mainProj.checkForDocStatusChanged();

            if (mainProj.isDocStatusChanged() != true)
            {
                return 0;
            }
            else
            {
                String info = "Sollen die Änderungen gespeichert werden?";

                // The prompt names the file only when the project already has one.
                if (mainProj.hasIOFilename() == true)
                {
                    info = "Sollen die Änderungen in \n\n" + mainProj.IOFilename + "\n\ngespeichert werden?";
                }
                else
                {
                    info = "Sollen die Änderungen gespeichert werden?";
                }

                // Yes saves and then closes; No closes without saving; Cancel keeps the window
                // open. With YesNoCancel, closing the message box itself also returns Cancel.
                MessageBoxResult result = MessageBox.Show(info, VsxSystem.strMsgBoxCaption, MessageBoxButton.YesNoCancel);
                if (result == MessageBoxResult.Yes)
                {
                    // If the project has no name yet, this opens Save As. Cancelling that dialog
                    // keeps the window open.
                    if (processSaveProject() == false)
                    {
                        return 1;
                    }
                }
                else if (result == MessageBoxResult.No)
                {
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    // nicht schliessen
                    return 1;
                }
            }
            return 0;
        }

        private void ClickBtnSaveProject(object sender, RoutedEventArgs e)
        {
            // The result is ignored here: if Save As is cancelled from this button, the project
            // simply stays unsaved.
            processSaveProject();
        }

        
        // true = Save, false = Cancel
        private static bool processSaveProject()
        {
            // With an IOFilename, saves in place and returns true. Without one, returns whatever
            // processProjectSaveAs reports.
            VsxMainProject mainProj = ((App)Application.Current).MainProject;
            if (mainProj.hasIOFilename() == true)
            {
                mainProj.saveProject();
            }
            else
            {   // ohne Filename an processProjectSaveAs, das öffnet den SaveAsFileDialog
                return processProjectSaveAs("");
            }
            return true;
        }

        private void ClickBtnSaveProjectAs(object sender, RoutedEventArgs e)
        {
            String defFileName = "";
            VsxMainProject mainProj = ((App)Application.Current).MainProject;
            if (mainProj.hasIOFilename() == true)
            {
                defFileName = mainProj.IOFilename;
            }
            processProjectSaveAs(defFileName);
        }
        // true = Save, false = Cancel
        private static bool processProjectSaveAs(String defFilename)
        {
            // The dialog's file name, default extension and filter come from
            // VsxSystem.RwnFileDlgInfo.
            SaveFileDialog svFileDlg = new SaveFileDialog();
            svFileDlg.Title = "VersickerungsExpert: Das aktuelle Modell unter einem neuen Namen speichern";
            svFileDlg.FileName = VsxSystem.RwnFileDlgInfo.FileName;
            svFileDlg.DefaultExt = VsxSystem.RwnFileDlgInfo.DefaultExt;
            svFileDlg.Filter = VsxSystem.RwnFileDlgInfo.Filter;

            // Show save file dialog box
            Nullable<bool> result = svFileDlg.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                // Save document
                String filename = svFileDlg.FileName;
                VsxMainProject mainProj = ((App)Application.Current).MainProject;

                // ShowDialog returns bool?; only true means the user confirmed. Only then is the
                // project saved under the chosen name and the title refreshed through the project.
                // Any other result returns false.
                mainProj.saveProject(filename);
                mainProj.setMainWindowTitle();
                return true;
            }
            return false;
        }
      
        private void ClickBtnFirmendatenLizenz(object sender, RoutedEventArgs e)
        {
            VsxFirmenDatenDlg dlg = new VsxFirmenDatenDlg();
            dlg.ShowDialog();
        }

        private void ClickBtnHelp(object sender, RoutedEventArgs e)
        {
            // The about box repeats the same three license fields as the status bar, each on its
            // own line.
            VsxMainProject mainProj = ((App)Application.Current).MainProject;
            VsxSystem.MsgBox(VsxSystem.strBezeichnung + " " + VsxSystem.strVersionString + "\n\n" +
                             "Musterplan" + "\n" +
                             "Ingenieurbüro Musterplan GmbH" + "\n\n" +
                             "&\n\n" +
                             "Beispiel Software GmbH\n\n" +
                             "Copyright © 1997-2016\n\n" +
                             "Lizenznehmer: " + mainProj.Lizenzdaten.Lizenznehmer + "\n" +
                             "Lizenznummer: " + mainProj.Lizenzdaten.Lizenznummer + "\n" +
                             "Gültig bis: "    + mainProj.Lizenzdaten.Lizenzdauer);
        }
        private void btnNeueRS_Click(object sender, RoutedEventArgs e)
        {
            // VsxKostraDlg receives 2 here and 1 in btnBearbeitenRS_Click; what the number selects
            // is decided inside that dialog.
            VsxKostraDlg dlg = new VsxKostraDlg(2);
            dlg.ShowDialog();
        }

        private void btnBearbeitenRS_Click(object sender, RoutedEventArgs e)
        {
            VsxKostraDlg dlg = new VsxKostraDlg(1);
            dlg.ShowDialog();
        }
    }
}
