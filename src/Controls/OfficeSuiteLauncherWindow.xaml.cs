/*
 * Code-behind for the launcher window, which the user can drag by pressing the left mouse button
 * anywhere on its layout root.
 */
using MobiSystems.Wpf.Windows;
using System.Windows;

namespace OfficeSuite.ApplicationLauncher.Controls
{
    /// <summary>
    /// Interaction logic for OfficeSuiteLauncherWindow.xaml
    /// </summary>
    public partial class OfficeSuiteLauncherWindow : OfficeSuiteWindow
    {
        public OfficeSuiteLauncherWindow()
        {
            InitializeComponent();
            // DragMove needs the left button held down, which this handler guarantees by running
            // on left-button-down.
            LayoutRoot.MouseLeftButtonDown += (o, e) => DragMove();
        }
    }
}
