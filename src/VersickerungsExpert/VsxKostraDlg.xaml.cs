/*
 * Edits one rain statistic held in m_RegenDaten. Import, clipboard and open replace or refill it,
 * and adding, deleting and editing series change it. setDialogData pushes the object into the
 * controls and getDialogData pulls the two text boxes back. OK first writes the statistic to its
 * file, then assigns it to the current subproject of the App's MainProject and marks the project
 * changed. Cancel leaves the subproject as it was.
 */
using System.Windows;
using Microsoft.Win32;
using VersickerExpert;

namespace VersickerungsExpert
{
    /// <summary>
    /// Creates, imports, edits, opens and saves a rain statistic. Only OK hands it to the current
    /// subproject; the project file keeps its path, so OK saves it to its file.
    /// </summary>
    public partial class VsxKostraDlg : Window
    {
        /// <summary>
        /// The statistic being edited. Import and open swap in a new instance, so the subproject
        /// gets whichever instance is held here when OK runs.
        /// </summary>
        private VsxRegenDatenKostra m_RegenDaten;

        /// <summary>
        /// mode 2: new statistic; mode 1: a copy of the current subproject's statistic.
        /// </summary>
        public VsxKostraDlg(int mode)
        {
            InitializeComponent();
            if (mode == 1)
            {
                // Mode 1 reads the current subproject through the App's MainProject, so a
                // subproject must exist when the dialog is built.
                VsxRegenDatenKostra actual = ((App)Application.Current).MainProject.getActualSubProject().RegenDatenKostra;
                m_RegenDaten = new VsxRegenDatenKostraXmlSer(actual).getVsxRegenDatenKostra();
            }
            else
            {
                // Every mode other than 1 starts from an empty statistic, not only mode 2.
                m_RegenDaten = new VsxRegenDatenKostra();
            }
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            setDialogData();
        }

        private void setDialogData()
        {
            tbStation.Text = m_RegenDaten.getStation();
            tbBemerkung.Text = m_RegenDaten.getBemerkung();
            lbDateiname.Content = m_RegenDaten.getDateiname();
            lbxHaeufigkeiten.ItemsSource = m_RegenDaten.getListHaeufigkeiten();
        }

        private void getDialogData()
        {
            m_RegenDaten.setStation(tbStation.Text);
            m_RegenDaten.setBemerkung(tbBemerkung.Text);
        }

        private void OnClickHinzufuegen(object sender, RoutedEventArgs e)
        {
            // Only a value the validator accepts is added, and the text itself, not a parsed
            // number, goes to createNewRegStat.
            if (VsxValidateCtrl.validateTbxCtrlFloatGZ(tbHaeufigkeit, 0))
            {
                m_RegenDaten.createNewRegStat(tbHaeufigkeit.Text);
                lbxHaeufigkeiten.ItemsSource = m_RegenDaten.getListHaeufigkeiten();
            }
        }

        private void OnClickLoeschen(object sender, RoutedEventArgs e)
        {
            if (lbxHaeufigkeiten.SelectedItem != null)
            {
                // The list items are the frequency strings, and delRegStat takes that same string
                // to find the series.
                m_RegenDaten.delRegStat((string)lbxHaeufigkeiten.SelectedItem);
                lbxHaeufigkeiten.ItemsSource = m_RegenDaten.getListHaeufigkeiten();
            }
        }

        private void OnClickBearbeiten(object sender, RoutedEventArgs e)
        {
            // The list shows the series in their order, so the selected index is the series' index.
            VsxRegenreihe regenreihe = m_RegenDaten.getAtIndex(lbxHaeufigkeiten.SelectedIndex);
            if (regenreihe != null)
            {
                VsxRsInpDlg dlg = new VsxRsInpDlg { Regenreihe = regenreihe, Owner = this };
                dlg.ShowDialog();
            }
        }

        private void OnClickRtnImport(object sender, RoutedEventArgs e)
        {
            VsxRtnImporter importer = new VsxRtnImporter();
            // A null result means no file was chosen. Otherwise the parsed file replaces the whole
            // statistic, and setDialogData overwrites any station or remark typed before.
            if (importer.openRtnFileDlg() != null)
            {
                m_RegenDaten = importer.parseRtnFile();
                setDialogData();
            }
        }

        private void OnClickZwischenablage(object sender, RoutedEventArgs e)
        {
            // The typed station and remark are stored first, because setDialogData rewrites both
            // boxes from the object afterwards.
            getDialogData();
            m_RegenDaten.getDataFromClipboard();
            setDialogData();
        }

        private void OnClickOeffnen(object sender, RoutedEventArgs e)
        {
            OpenFileDialog opFileDlg = new OpenFileDialog();
            opFileDlg.Title = "VersickerungsExpert: Regenstatistik öffnen";
            opFileDlg.FileName = VsxSystem.KostraFileDlgInfo.FileName;
            opFileDlg.DefaultExt = VsxSystem.KostraFileDlgInfo.DefaultExt;
            opFileDlg.Filter = VsxSystem.KostraFileDlgInfo.Filter;
            if (opFileDlg.ShowDialog() == true)
            {
                VsxRegenDatenKostraXmlSer ser = VsxSerialization.Current.DeserializeKostraRegendaten(opFileDlg.FileName);
                if (ser != null)
                {
                    m_RegenDaten = ser.getVsxRegenDatenKostra();
                    // The opened path becomes the statistic's file name, so OK later saves back to
                    // it without asking.
                    m_RegenDaten.setDateiname(opFileDlg.FileName);
                    setDialogData();
                }
            }
        }

        private void OnClickSpeichern(object sender, RoutedEventArgs e)
        {
            saveRegenDaten(true);
        }

        /// <summary>
        /// Saves the statistic to its file; asks for one when bAskFilename is set or it has none.
        /// Returns false when the dialog is cancelled or writing fails.
        /// </summary>
        private bool saveRegenDaten(bool bAskFilename)
        {
            getDialogData();
            string filename = m_RegenDaten.getDateiname();
            // With bAskFilename false and a name already set, the file is written without a
            // dialog. Speichern always asks.
            if (bAskFilename || filename.Length == 0)
            {
                SaveFileDialog svFileDlg = new SaveFileDialog();
                svFileDlg.Title = "VersickerungsExpert: Regenstatistik speichern";
                svFileDlg.FileName = VsxSystem.KostraFileDlgInfo.FileName;
                svFileDlg.DefaultExt = VsxSystem.KostraFileDlgInfo.DefaultExt;
                svFileDlg.Filter = VsxSystem.KostraFileDlgInfo.Filter;
                if (svFileDlg.ShowDialog() != true)
                {
                    return false;
                }
                filename = svFileDlg.FileName;
            }
            // The chosen name is stored and shown before writing, so it stays even when
            // SerializeKostraRegendaten then returns false.
            m_RegenDaten.setDateiname(filename);
            lbDateiname.Content = filename;
            return VsxSerialization.Current.SerializeKostraRegendaten(new VsxRegenDatenKostraXmlSer(m_RegenDaten), filename);
        }

        private void OnClickOK(object sender, RoutedEventArgs e)
        {
            // A cancelled file dialog or a failed write keeps the dialog open and the subproject
            // unchanged.
            if (!saveRegenDaten(false))
            {
                return;
            }
            VsxMainProject mainProject = ((App)Application.Current).MainProject;
            mainProject.getActualSubProject().RegenDatenKostra = m_RegenDaten;
            mainProject.setDocStatusChanged();
            DialogResult = true;
            Close();
        }

        private void OnClickCancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
