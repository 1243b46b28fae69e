/*
 * Code-behind of a content dialog that only loads its markup-defined content and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;
using WpfUIHelpers.Fluent;

namespace DesktopApp.Windows
{
    /// <summary>
    /// Interaktionslogik für TemplFilesMessageWindow.xaml
    /// </summary>
    public partial class TemplFilesMessageWindow : ContentDialog
    {
        public TemplFilesMessageWindow()
        {
            InitializeComponent();
        }
    }
}
