/*
 * Code-behind for a OneWayToggleButton subclass that only loads its XAML.
 */
using System.Windows;

namespace DesktopApp.Controls
{
    public partial class EmailAccountButton : OneWayToggleButton
    {
        public EmailAccountButton()
        {
            InitializeComponent();
        }
    }
}
