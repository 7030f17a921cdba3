// Stand-in for the maker's OfficeSuiteWindow: a window whose content's PART_CloseButton closes it.
using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace MobiSystems.Wpf.Windows
{
    public class OfficeSuiteWindow : Window
    {
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (FindName("PART_CloseButton") is ButtonBase closeButton)
            {
                closeButton.Click += (sender, args) => Close();
            }
        }
    }
}
