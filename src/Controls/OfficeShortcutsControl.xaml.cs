/*
 * Code-behind for a control with a bindable ShortcutsAllowed flag.
 */
using System.Windows;
using System.Windows.Controls;

namespace OfficeSuite.ApplicationLauncher.Controls
{
    /// <summary>
    /// Interaction logic for OfficeShortcutsControl.xaml
    /// </summary>
    public partial class OfficeShortcutsControl : UserControl
    {
        /// <summary>
        /// Registered as a dependency property so XAML can bind or style it; it defaults to true.
        /// </summary>
        public static readonly DependencyProperty ShortcutsAllowedProperty =
            DependencyProperty.Register(
                nameof(ShortcutsAllowed),
                typeof(bool),
                typeof(OfficeShortcutsControl),
                new PropertyMetadata(true));

        public OfficeShortcutsControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// CLR wrapper over the dependency property. WPF bindings set the value through SetValue
        /// directly, so logic added to this setter would not run for them.
        /// </summary>
        public bool ShortcutsAllowed
        {
            get { return (bool)GetValue(ShortcutsAllowedProperty); }
            set { SetValue(ShortcutsAllowedProperty, value); }
        }
    }
}
