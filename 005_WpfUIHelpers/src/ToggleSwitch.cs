using System.Windows.Controls;

namespace WpfUIHelpers
{
    /// <summary>
    /// An on/off switch; IsChecked holds its state.
    /// </summary>
    public class ToggleSwitch : CheckBox
    {
    }
}
