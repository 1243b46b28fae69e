/*
 * A TextBlock whose automation peer reports that it is not a control element, so UI Automation
 * leaves it out of its control view.
 */
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace DesktopApp.Controls
{
    class TextBlockEx : TextBlock
    {
        private class eAutomatableTextBlockAutomationPeer : TextBlockAutomationPeer
        {
            public eAutomatableTextBlockAutomationPeer(TextBlock _owner) : base(_owner) { }

            /// <summary>
            /// Returning false here is the whole change from the base TextBlock peer.
            /// </summary>
            protected override bool IsControlElementCore()
            {
                return false;
            }
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new eAutomatableTextBlockAutomationPeer(this);
        }
    }
}
