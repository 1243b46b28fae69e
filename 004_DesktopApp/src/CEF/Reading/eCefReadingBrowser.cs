/*
 * Browser that starts on about:blank, with no context menu or drag and drop, and uses its own
 * request handler. Each instance keeps a map from id to image data. PutImage adds or overwrites an
 * entry, and GetImage returns null for an unknown id.
 */
using System.Collections.Generic;
using DesktopApp.Interfaces;

namespace DesktopApp.CEF.Reading
{
    internal class eCefReadingBrowser : eCefBrowserBase, IBrowserAutomation
    {
        private Dictionary<string, string> AccessibilityImages { get; }
            = new Dictionary<string, string>();

        public eCefReadingBrowser() : base("about:blank", false, false)
        {
            RequestHandler = new eCefReadingRequestHandler();
            AllowDrop = false;
        }

        public string GetImage(string _id)
        {
            AccessibilityImages.TryGetValue(_id, out string val);

            return val;
        }

        public void PutImage(string _id, string _data)
        {
            if (AccessibilityImages.ContainsKey(_id)) AccessibilityImages[_id] = _data;
            else AccessibilityImages.Add(_id, _data);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The image map is emptied after the base browser has been disposed.
            AccessibilityImages.Clear();
        }
    }
}
