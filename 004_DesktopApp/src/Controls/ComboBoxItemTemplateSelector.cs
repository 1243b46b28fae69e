/*
 * Picks a template for a combo box item by where it is shown. Content hosted under a ComboBoxItem
 * gets DropDownTemplate, and anything else, including a null container, gets SelectedTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DesktopApp.Controls
{
    public class ComboBoxItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SelectedTemplate { get; set; }
        public DataTemplate DropDownTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Only ancestors are checked, starting above the container itself, until GetParent
            // returns null at the tree root.
            while (container != null)
            {
                container = VisualTreeHelper.GetParent(container);

                if (container is ComboBoxItem)
                    return DropDownTemplate;
            }

            return SelectedTemplate;
        }
    }
}
