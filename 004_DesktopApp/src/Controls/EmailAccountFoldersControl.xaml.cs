/*
 * User control whose code-behind only loads its XAML and exposes one bindable boolean,
 * IsPopupLayout.
 */
using System.Windows;
using System.Windows.Controls;

namespace DesktopApp.Controls
{
    /// <summary>
    /// Interaction logic for EmailAccountFoldersControl.xaml
    /// </summary>
    public partial class EmailAccountFoldersControl : UserControl
    {
        /// <summary>
        /// Registered as a dependency property with default false so bindings and styles can set
        /// it; the CLR property only wraps GetValue and SetValue.
        /// </summary>
        public static readonly DependencyProperty IsPopupLayoutProperty = DependencyProperty.Register("IsPopupLayout", typeof(bool), typeof(EmailAccountFoldersControl), new UIPropertyMetadata(false));

        public bool IsPopupLayout
        {
            get
            {
                return (bool)GetValue(IsPopupLayoutProperty);
            }
            set
            {
                SetValue(IsPopupLayoutProperty, value);
            }
        }

        public EmailAccountFoldersControl()
        {
            InitializeComponent();
        }
    }
}
