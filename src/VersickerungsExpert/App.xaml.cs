using System.Windows;

namespace VersickerungsExpert
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {

        /// <summary>
        /// One project for the whole process; windows reach it through Application.Current.
        /// </summary>
        public VsxMainProject MainProject = new VsxMainProject();
    }
}
