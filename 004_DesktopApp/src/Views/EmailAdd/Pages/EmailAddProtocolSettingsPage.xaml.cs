/*
 * Labels the server settings of one mail protocol. Setting Protocol, by code or by binding, runs
 * the static change callback, which calls Localize. Localize picks the IMAP or SMTP settings title
 * and prefixes the port, protection and server labels with the protocol name.
 */
namespace DesktopApp.Views.EmailAdd.Pages {
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using DesktopApp.ViewModels;
    
    
    /// <summary>
    /// Interaction logic for EmailAddProtocolSettingsPage.xaml
    /// </summary>
    public partial class EmailAddProtocolSettingsPage : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// ProtocolProperty Dependency Property
        /// </summary>
        public static readonly System.Windows.DependencyProperty ProtocolProperty = System.Windows.DependencyProperty.Register("Protocol", typeof(string), typeof(EmailAddProtocolSettingsPage), new System.Windows.PropertyMetadata(null, PropertyChanged));
        
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="EmailAddProtocolSettingsPage"/>.
        /// </summary>
        public EmailAddProtocolSettingsPage() {
            // Creates the text blocks that Localize writes to. The default null Protocol fires no
            // change callback, so no label is rewritten until a value is assigned.
            this.InitializeComponent();
        }
        
        /// <summary>
        /// PropertyChanged
        /// </summary>
        /// <param name="d">Значения параметров</param>
        /// <param name="e">Значения параметров</param>
        private static void PropertyChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e) {
            ((EmailAddProtocolSettingsPage)(d)).Localize();
        }

        /// <summary>
        /// Возвращает или задает Protocol.
        /// </summary>
        public string Protocol {
            get {
                return (string)(this.GetValue(ProtocolProperty));
            }
            set {
                // Bindings bypass this setter, so the relabelling runs from the registered
                // callback rather than here.
                this.SetValue(ProtocolProperty, value);
            }
        }

        /// <summary>
        /// Localize
        /// </summary>
        private void Localize() {
            // Any other value, including null, leaves SettingsTitle unchanged, but the three
            // labels below are still rewritten.
            switch (this.Protocol)
            {
            case "IMAP":
                this.SettingsTitle.Text = DesktopApp.Properties.Resources.EAEditPage_ImapSettingsTitle;
                break;
            case "SMTP":
                this.SettingsTitle.Text = DesktopApp.Properties.Resources.EAEditPage_SMTPSettingsTitle;
                break;
            }
            // For example, "SMTP" gives "SMTP " followed by the port title; a null Protocol
            // concatenates as empty and leaves a leading space.
            this.PortTitle.Text = this.Protocol + " " + DesktopApp.Properties.Resources.EAEditPage_PortTitle;
            this.ProtectionTitle.Text = this.Protocol + " " + DesktopApp.Properties.Resources.EAEditPage_ProtectionTitle;
            this.ServerTitle.Text = this.Protocol + " " + DesktopApp.Properties.Resources.EAEditPage_ServerTitle;
        }
    }
}
