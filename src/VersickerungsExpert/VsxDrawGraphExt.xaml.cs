using System.Windows;

namespace VersickerungsExpert
{
    /// <summary>
    /// Interaction logic for VsxDrawGraphExt.xaml
    /// </summary>
    public partial class VsxDrawGraphExt : Window
    {
        /// <summary>
        /// An empty window; there is no logic beyond the markup.
        /// </summary>
        public VsxDrawGraphExt()
        {
            InitializeComponent();
        }
    }
}
