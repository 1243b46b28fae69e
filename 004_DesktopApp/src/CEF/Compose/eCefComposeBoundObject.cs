/*
 * Relays notifications from the compose editor to host code. Each public method of
 * eCefComposeBoundObject passes its arguments unchanged to one of the five delegates captured by
 * the constructor, so the object keeps no state of its own beyond those delegates. A delegate
 * passed as null turns its notification into a no-op through the null-conditional invoke.
 * Oversized image and oversized text share one callback. eGetInputedBodyContentArgs is a separate
 * immutable carrier that pairs a fail reason with the HTML.
 */
using System;

using DesktopApp.Enums;

using CefSharp;
namespace DesktopApp.CEF.Compose
{
    internal class eGetInputedBodyContentArgs : EventArgs
    {
        /// <summary>
        /// Both values are fixed at construction and the properties are get-only, so an instance
        /// cannot change after it is raised.
        /// </summary>
        public eGetInputedBodyContentArgs(eGetInputedBodyContentFail _failReason, string _html)
        {
            FailReason = _failReason;
            Html = _html;
        }

        public eGetInputedBodyContentFail FailReason { get; }
        public string Html { get; }
    }

    public class eCefComposeBoundObject
    {
        private readonly Action<string> onHTMLChanged;
        /// <summary>
        /// Receives the HTML together with the request id and result, all passed through unchanged,
        /// so the receiver can tell which request a reply belongs to.
        /// </summary>
        private readonly Action<string, int, eEditorGetHTMLResult> onGetInputedHTML;
        private readonly Action<eComposeFormatQueryStateExecCommand> onQueryCommandStateChangedCallback;
        private readonly Action onPasteLTMaxSizeCallback;
        private readonly Action<int> onFormatFontSizeUpdated;

        public eCefComposeBoundObject(Action<string> _onHTMLChanged,
                                        Action<string, int, eEditorGetHTMLResult> _onGetHTMLDone,
                                        Action _onPasteLTMaxSize,
                                        Action<eComposeFormatQueryStateExecCommand> _onQueryCommandState,
                                        Action<int> _onFormatFontSizeUpdated)
        {
            this.onHTMLChanged = _onHTMLChanged;
            this.onGetInputedHTML = _onGetHTMLDone;
            this.onPasteLTMaxSizeCallback = _onPasteLTMaxSize;
            this.onQueryCommandStateChangedCallback = _onQueryCommandState;
            this.onFormatFontSizeUpdated = _onFormatFontSizeUpdated;
        }

        ///<summary>HTML changed</summary>
        public void OnHTMLChanged(string _HTML)
        {
            this.onHTMLChanged?.Invoke(_HTML);
        }

        ///<summary>HTML готов для дальнейшего использования</summary>
        public void OnGetHTML(string _HTML, int _reqId, eEditorGetHTMLResult _result)
        {
            this.onGetInputedHTML?.Invoke(_HTML, _reqId, _result);
        }

        /// <summary>
        /// Routed through OnExcessMaxSizeOnTextAdd, so an oversized image raises exactly the same
        /// callback as oversized text.
        /// </summary>
        public void OnExcessMaxSizeOnImageAdd()
        {
            OnExcessMaxSizeOnTextAdd();
        }

        public void OnExcessMaxSizeOnTextAdd()
        {
            this.onPasteLTMaxSizeCallback?.Invoke();
        }

        public void OnFormatCommandsStateUpdated(eComposeFormatQueryStateExecCommand _mask)
        {
            this.onQueryCommandStateChangedCallback?.Invoke(_mask);
        }

        public void OnFormatFontSizeUpdated(int _font)
        {
            this.onFormatFontSizeUpdated?.Invoke(_font);
        }
    }

}
