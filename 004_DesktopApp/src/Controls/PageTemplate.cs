/*
 * The base of every page that INavigator shows: a plain UserControl, so a page is a XAML root and a
 * FrameworkElement the navigator can host.
 */
using System.Windows.Controls;

namespace DesktopApp.Controls
{
    public class PageTemplate : UserControl
    {
    }
}
