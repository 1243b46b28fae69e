/*
 * Passes each OnAccessibilityImageGot call, with its id and data, to the callback given at
 * construction. With a null callback the call does nothing.
 */
using System;

namespace DesktopApp.CEF.Reading
{
    public class eCefReadingBoundObject
    {
        private readonly Action<string, string> onAccessibilityImageGotCallback;

        public eCefReadingBoundObject(Action<string, string> _onAccessibilityImageGot)
        {
            onAccessibilityImageGotCallback = _onAccessibilityImageGot;
        }

        public void OnAccessibilityImageGot(string _id, string _data)
        {
            onAccessibilityImageGotCallback?.Invoke(_id, _data);
        }
    }
}
