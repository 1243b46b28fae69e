using System.Windows;
using System.Windows.Media;

namespace WpfUIHelpers.Utils
{
    public static class eVisualTreeExtensions
    {
        /// <summary>
        /// The nearest element of type T above _element in the visual tree, or null.
        /// </summary>
        public static T FindAncestor<T>(this DependencyObject _element) where T : DependencyObject
        {
            DependencyObject parent = VisualTreeHelper.GetParent(_element);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent as T;
        }
    }
}
