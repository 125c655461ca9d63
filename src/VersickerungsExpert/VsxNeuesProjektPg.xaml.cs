/*
 * Shows the GrundDaten of the current subproject in text boxes and writes them back into that
 * object. On load the page registers itself and two callbacks with the MainProject. Saving can
 * then pull the fields, and a change check can compare them with a snapshot taken at load or at
 * the last save. On unload the page removes the callbacks and runs the check once more. The three
 * buttons only navigate to other pages.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace VersickerungsExpert
{
    /// <summary>
    /// Base data of the project (GrundDaten of the current subproject); new and opened projects
    /// land here, and it leads on to the facility and the gutter choice.
    /// </summary>
    public partial class VsxNeuesProjektPg : Page
    {
        private VsxGrunddaten m_GrundDatenCompare; // Stand beim Laden, zum Vergleich auf Änderungen

        public VsxNeuesProjektPg()
        {
            InitializeComponent();
        }

        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            VsxMainProject mainProject = ((App)Application.Current).MainProject;
            VsxGrunddaten grunddaten = mainProject.getActualSubProject().GrundDaten;
            tbObjektname.Text = grunddaten.getObjektname();
            tbObjekttyp.Text = grunddaten.getObjekttyp();
            tbStrasseNr.Text = grunddaten.getStrasseNr();
            tbPlzOrt.Text = grunddaten.getPlzOrt();
            tbBearbeiter.Text = grunddaten.getBearbeiter();
            tbDatum.Text = grunddaten.getDatum();
            tbBemerkung.Text = grunddaten.getBemerkung();
            // Taken after the boxes are filled, so a page left untouched compares as unchanged.
            m_GrundDatenCompare = new VsxGrunddaten(grunddaten);

            mainProject.ActualOpenedPage = this;
            mainProject.FuncGetDlgData = this.getDialogDataForSave;
            mainProject.FuncCheckDocStatusChanged = this.checkForDataChanged;
        }

        private void OnPageUnloaded(object sender, RoutedEventArgs e)
        {
            VsxMainProject mainProject = ((App)Application.Current).MainProject;
            mainProject.ActualOpenedPage = null;
            mainProject.FuncGetDlgData = null;
            mainProject.FuncCheckDocStatusChanged = null;

            // Runs after the callbacks are cleared, so edits made on this page still mark the
            // document changed when the user navigates away.
            checkForDataChanged();
        }

        private void getDialogData()
        {
            VsxGrunddaten grunddaten = ((App)Application.Current).MainProject.getActualSubProject().GrundDaten;
            grunddaten.setObjektname(tbObjektname.Text);
            grunddaten.setObjekttyp(tbObjekttyp.Text);
            grunddaten.setStrasseNr(tbStrasseNr.Text);
            grunddaten.setPlzOrt(tbPlzOrt.Text);
            grunddaten.setBearbeiter(tbBearbeiter.Text);
            grunddaten.setDatum(tbDatum.Text);
            grunddaten.setBemerkung(tbBemerkung.Text);
        }

        /// <summary>
        /// Writes the fields into GrundDaten for saving; later checks compare with what was saved.
        /// </summary>
        private int getDialogDataForSave()
        {
            getDialogData();
            // The snapshot is retaken after the fields are written, so a check right after saving
            // finds no change.
            m_GrundDatenCompare = new VsxGrunddaten(((App)Application.Current).MainProject.getActualSubProject().GrundDaten);
            // Always reports 1.
            return 1;
        }

        /// <returns>0: data not changed; 1: data changed</returns>
        private int checkForDataChanged()
        {
            // Even a check writes the boxes into GrundDaten first, so the comparison sees what is
            // on screen. The edits land in the project whether or not a change is found.
            getDialogData();
            VsxMainProject mainProject = ((App)Application.Current).MainProject;
            if (m_GrundDatenCompare.IsEqual(mainProject.getActualSubProject().GrundDaten))
            {
                return 0;
            }
            mainProject.setDocStatusChanged();
            return 1;
        }

        private void btnVersickerungsanlage_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("VsxVsAnlagenWahlPg.xaml", UriKind.Relative));
        }

        private void btnRinne_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("VsxRinnenWahlPg.xaml", UriKind.Relative));
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("VsxStartseitePg.xaml", UriKind.Relative));
        }
    }
}
