/*
 * A toggle button whose checked state only follows its binding: a click runs its command but does
 * not toggle it.
 */
using System.Windows.Controls.Primitives;

namespace DesktopApp.Controls
{
    public class OneWayToggleButton : ToggleButton
    {
        protected override void OnToggle()
        {
        }
    }
}
