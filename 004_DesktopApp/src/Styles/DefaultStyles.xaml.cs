/*
 * Keeps a ComboBox from scrolling its container when it asks to be brought into view.
 */
namespace DesktopApp.Styles {
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    
    
    /// <summary>
    /// DefaultStyles
    /// </summary>
    public partial class DefaultStyles : System.Windows.ResourceDictionary {
        
        private void ComboBox_RequestBringIntoView(object sender, System.Windows.RequestBringIntoViewEventArgs e)
        {
            // Marking the event handled stops it from routing up, so no ancestor, such as a
            // ScrollViewer, scrolls to show the ComboBox.
            e.Handled = true;
        }
    }
}
