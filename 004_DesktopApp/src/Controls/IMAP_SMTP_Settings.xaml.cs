/*
 * Backs the server settings panel, exposing the selected mail protocol as a dependency property so
 * XAML can bind to it and style it.
 */
using System.Windows;
using System.Windows.Controls;

using DesktopApp.Enums;

namespace DesktopApp.Controls;

/// <summary>
/// Interaction logic for IMAP_SMTP_Settings.xaml
/// </summary>
public partial class IMAP_SMTP_Settings : UserControl
{
    public IMAP_SMTP_Settings() {
        InitializeComponent();
    }

    public eEmailProtocol Protocol {
        get { return (eEmailProtocol)GetValue(ProtocolProperty); }
        set { SetValue(ProtocolProperty, value); }
    }

    /// <summary>
    /// A panel with no protocol assigned reports NONE.
    /// </summary>
    public static readonly DependencyProperty ProtocolProperty =
        DependencyProperty.Register("Protocol", typeof(eEmailProtocol),
            typeof(IMAP_SMTP_Settings), new UIPropertyMetadata(eEmailProtocol.NONE));
}
