/*
 * Accessibility handler for a Chromium browser: gives UI Automation the peer that stands for the
 * browser control. Set it as the browser's AccessibilityHandler; eCefBrowserBase then returns
 * this peer from OnCreateAutomationPeer.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using CefSharp;

namespace CefSharpEx
{
    class AccessibilityHandler : IAccessibilityHandler
    {
        public AutomationPeer GetAutomationPeer(FrameworkElement _owner)
        {
            return new FrameworkElementAutomationPeer(_owner);
        }
    }
}
