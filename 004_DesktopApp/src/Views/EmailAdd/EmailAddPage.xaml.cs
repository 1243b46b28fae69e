/*
 * A page built on PageTemplate; its only code loads the layout from its XAML markup.
 */
namespace DesktopApp.Views.EmailAdd {
    using System.CodeDom.Compiler;
    using System.Windows;
    using DesktopApp.Controls;
    using DesktopApp.Navigation;
    using DesktopApp.Utils;
    using DesktopApp.ViewModels;
    
    
    /// <summary>
    /// Interaction logic for EmailAddPage.xaml
    /// </summary>
    public partial class EmailAddPage : DesktopApp.Controls.PageTemplate {
        
        /// <summary>
        /// EmailAddPage Constructor
        /// </summary>
        public EmailAddPage() {
            // Loads the compiled XAML and creates its named elements, which must exist before
            // anything touches them.
            this.InitializeComponent();
        }
    }
}
