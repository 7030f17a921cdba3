using System.Windows.Controls;

namespace OfficeSuite.ApplicationLauncher.Controls
{
    /// <summary>
    /// Interaction logic for LauncherMainPage.xaml
    /// </summary>
    public partial class LauncherMainPage : UserControl
    {
        /// <summary>
        /// Hosts the shortcut buttons, which inherit their DataContext from the launcher window.
        /// </summary>
        public LauncherMainPage()
        {
            InitializeComponent();
        }
    }
}
