/*
 * Start page that offers two ways into a project, starting a new one or opening a saved one, and
 * shows the demo-version hint first on each. Opening asks for a file through an OpenFileDialog set
 * up from VsxSystem.RwnFileDlgInfo. Only when the user confirms does it load the file into the
 * application's main project, update the window title, run the subproject post-initialization and
 * navigate on. Both ways end on the same VsxNeuesProjektPg page.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using Microsoft.Win32;

namespace VersickerungsExpert
{
    /// <summary>
    /// Interaction logic for VsxStartseitePg.xaml
    /// </summary>
    public partial class StartSeite : Page
    {
        //----------------------------------------------------
        // Contructor
        //----------------------------------------------------
        public StartSeite()
        {
            InitializeComponent();
        }
        //----------------------------------------------------
        // Callback-Function Behandlung Dialog-Load
        //----------------------------------------------------
        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {

        }
        //----------------------------------------------------
        // ButtonsON Behandlung on Click events
        //----------------------------------------------------
        private void btnNeuesProjekt_Click(object sender, RoutedEventArgs e)
        {
            VsxSystem.MsgHintDemoVersion();
            // A new project navigates directly, with no project data read or reset on this page.
            NavigationService.Navigate(new Uri("VsxNeuesProjektPg.xaml", UriKind.Relative));
        }
        //----------------------------------------------------
        // ButtonsON Behandlung on Click events
        //----------------------------------------------------
        private void onClickProjektOeffnen(object sender, RoutedEventArgs e)
        {

            VsxSystem.MsgHintDemoVersion();
            //----------------------------------------------------
            // Read access from a file using the OpenFileDialog class
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "VersickerungsExpert: Projekt öffnen und laden";

            //------------------------------------------
            // Set filter for file extension and default file extension 
            dlg.FileName = VsxSystem.RwnFileDlgInfo.FileName;
            dlg.DefaultExt = VsxSystem.RwnFileDlgInfo.DefaultExt;
            dlg.Filter = VsxSystem.RwnFileDlgInfo.Filter;

            //------------------------------------------
            // Display OpenFileDialog by calling ShowDialog method 
            bool? result = dlg.ShowDialog();
            string fileName = "";

            //------------------------------------------
            // Get the selected file name and file data 
            if (result == true)
            {
                fileName = dlg.FileName;  
                VsxMainProject mainProject = ((App)Application.Current).MainProject;
                // Called in this order so that the title and the subproject post-initialization
                // work on the freshly read project, with navigation coming last.
                mainProject.readProject(fileName);
                mainProject.setMainWindowTitle();
                mainProject.postInitSubprojects();
                NavigationService.Navigate(new Uri("VsxNeuesProjektPg.xaml", UriKind.Relative));
            }
        }
        private void OnLoadedBtnProjOeffnen(object sender, RoutedEventArgs e)
        {

        }
    }
}
