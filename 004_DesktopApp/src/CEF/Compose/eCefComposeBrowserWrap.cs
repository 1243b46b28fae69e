/*
 * Wraps an embedded CefSharp compose editor so the rest of the app can load HTML, run editing
 * commands, paste text, insert images and read back the edited body. Calls from the app become
 * named JavaScript calls into the page, and each one is skipped unless the browser is live and
 * initialized. The page answers through a registered bound object whose callbacks are moved onto
 * the WPF dispatcher before they raise this class's events. Reading the body is a numbered request
 * guarded by a 10-second timer: only a reply carrying the current id is delivered, and the timeout
 * or a cancel discards any later reply.
 */
using CefSharp;
using DesktopApp.CEF.Scripts;
using DesktopApp.Enums;
using DesktopApp.Interfaces;
using DesktopApp.Utils;
using System;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Forms;

namespace DesktopApp.CEF.Compose
{
  /// <summary>
  /// Owns the wrapped browser and disposes it along with itself.
  /// </summary>
  internal class eCefComposeBrowserWrap : IEditableBrowser, IFocusable, IDisposable
  {
    #region Constants

    private const string FAIL_BROWSER_OR_WRAP_IS_DISPOSED = "Wrap or browser is disposed";
    private const string FAIL_BROWSER_NOT_INITIALIZED = "Browser not initialized or disposed";

    const string JS_FUNCTION_EXECPASTE        = "PasteText";
    const string JS_FUNCTION_INSERT_IMAGE     = "InsertImage";
    const string JS_FUNCTION_QUERY_COMMAND    = "QueryEnabledEditorCommands";
    const string JS_FUNCTION_GET_INPUTED      = "GetHtml";

    const string JS_FUNCTION_FOCUS            = "Focus";
    const string JS_FUNCTION_EXEC             = "ExecuteCommand";

    /// <summary>
    /// In milliseconds, so the timer fires after 10 seconds.
    /// </summary>
    const int BODY_EXTRACT_TIMEOUT   = 10000; //10c
    const int REQID_EMPTY       = -1;
    #endregion

    #region Fields
    private eCefComposeBrowser browser;
    /// <summary>
    /// Starts at -1 and is pre-incremented, so the first body request gets id 0.
    /// </summary>
    private int reqIdCounter = REQID_EMPTY;
    /// <summary>
    /// Holds the id of the one body request still awaited, or REQID_EMPTY when none is pending.
    /// </summary>
    private int getInputedRequestId = REQID_EMPTY;
    /// <summary>
    /// HTML given before the browser finished initializing, loaded once it reports ready.
    /// </summary>
    private string requestLoadHtml;
    private bool isDisposed;
    /// <summary>
    /// A Windows Forms timer, so Tick is raised on the thread running the message loop.
    /// </summary>
    private readonly Timer getInputedTimeoutTimer = new Timer();
    #endregion

    #region Events
    public event Action<string> OnContentChanged;
    public event Action<eComposeFormatQueryStateExecCommand> OnQueryCommandState;
    public event Action OnPasteLTMaxSize;
    public event EventHandler<eGetInputedBodyContentArgs> OnInputedBodyContentGot;
    public event Action<int> OnFormatFontSizeUpdated;
    #endregion

    #region Controller methods

    /// <summary>
    /// Only a browser that exists, is not disposed and is not yet initialized is taken. Otherwise
    /// browser stays null and every public method does nothing.
    /// </summary>
    internal eCefComposeBrowserWrap(eCefComposeBrowser _browser)
    {
      if (_browser == null
        || _browser.IsDisposed
        || _browser.IsBrowserInitialized)
        return;

      browser = _browser;

      // The bound object is registered here, before initialization, which is why an initialized
      // browser is turned away.
      RegisterBrowserBoundObject();

      browser.IsBrowserInitializedChanged += Browser_IsBrowserInitializedChanged;
      browser.Unloaded += Browser_Unloaded;

      getInputedTimeoutTimer.Tick += GetInputedTimeoutTimer_Tick;
      getInputedTimeoutTimer.Interval = BODY_EXTRACT_TIMEOUT;
    }

    public void ExecCommand(string aCommandName, bool aShowDefaultUI = true, string aValueArgument = null)
    {
      if (!CanExecuteJavascript())
        return;

      // Both optional arguments are sent as text: the flag as "true" or "false", and a missing
      // value as the string "null".
      browser.ExecuteScriptAsync(JS_FUNCTION_EXEC, aCommandName, aShowDefaultUI.ToString().ToLower(), aValueArgument ?? "null");
    }

    public void Focus()
    {
      if (!CanExecuteJavascript())
        return;

      // Gives the WPF control focus first, then moves focus inside the page.
      browser.Focus();
      browser.ExecuteScriptAsync(eCefScripts.GET_SCRIPT_SELF_EXECUTED(JS_FUNCTION_FOCUS));
    }

    public void SetHTML(string _content)
    {
      if (isDisposed || browser == null || browser.IsDisposed)
        return;

      // Before initialization only the latest content is kept; each call replaces the previous
      // pending HTML.
      if (browser.IsBrowserInitialized)
        browser.LoadHtmlEx(_content);
      else
        requestLoadHtml = _content;
    }

    public void TryGetInputedBodyContent()
    {
      if (!CanExecuteJavascript())
        return;

      // A new request replaces any pending one, so a reply to an older id is later ignored.
      getInputedRequestId = ++reqIdCounter;

      var serializer = new JavaScriptSerializer();
      // The browser's invalid embedded links go to the page as a JSON string along with the
      // request id.
      var embedded = serializer.Serialize(browser.InvalidEmbeddedLinks);

      // The timer starts before the script is sent, so a reply that never arrives still ends in a
      // TIMEOUT event.
      getInputedTimeoutTimer.Stop();
      getInputedTimeoutTimer.Start();
      browser.ExecuteScriptAsync(JS_FUNCTION_GET_INPUTED, getInputedRequestId, embedded);
    }

    public void AddEmbeddedeImageFromFile(string _base64, bool _isFocused)
    {
      if (!CanExecuteJavascript())
        return;

      browser.ExecuteScriptAsync(JS_FUNCTION_INSERT_IMAGE, _base64, _isFocused);
    }

    public void QueryCommandEnabled()
    {
      if (!CanExecuteJavascript())
        return;

      browser.ExecuteScriptAsync(eCefScripts.GET_SCRIPT_SELF_EXECUTED(JS_FUNCTION_QUERY_COMMAND));
    }

    public void ExecPaste(bool _asPlainText, string _text)
    {
      if (!CanExecuteJavascript())
        return;

      browser.ExecuteScriptAsync(JS_FUNCTION_EXECPASTE, _text, _asPlainText);
    }

    public void CancelTryGetInputedBodyContent()
    {
      if (isDisposed)
        return;

      // Clearing the id makes a reply that is still in flight fail the id check and be dropped.
      getInputedRequestId = REQID_EMPTY;
      getInputedTimeoutTimer.Stop();
    }
    #endregion

    #region Private methods

    /// <summary>
    /// Bound-object callbacks are moved onto the WPF dispatcher. Disposal is checked again when the
    /// action runs because it may happen after queuing.
    /// </summary>
    private void SafeInvokeInUIAsync(Action _action)
    {
      if (isDisposed)
        return;

      System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
      {
        if (isDisposed)
          return;

        _action();
      });
    }

    private void RegisterBrowserBoundObject()
    {
      var boundObject = new eCefComposeBoundObject(OnHTMLChanged, OnGetInputedHTMLCallback, OnPasteLTMaxSizeCallback, OnQueryStateChangedCallback, OnFormatFontSizeUpdatedCallback);

      browser.RegisterJsObjectEx(boundObject);
    }

    private bool NeedProcessGetInputedHTMLCallback(int _getInputedRequestId)
    {
      if (isDisposed)
        return false;

      // A stale or cancelled request fails here. For example, with request 3 pending, a late reply
      // for 2 is dropped.
      return getInputedRequestId == _getInputedRequestId;
    }

    private bool IsRequestingInputedBody()
    {
      return getInputedRequestId != REQID_EMPTY;
    }

    private bool CanExecuteJavascript()
    {
      return browser != null
        && EnsureIfNotDisposedAndIsInitialized()
        && browser.CanExecuteJavascriptInMainFrame;
    }

    private bool EnsureIfNotDisposedAndIsInitialized()
    {
      if (isDisposed || browser.IsDisposed)
        return false;

      if (!browser.IsBrowserInitialized)
        return false;

      return true;
    }
    #endregion

    #region eCefBoundObject callbacks

    private void OnPasteLTMaxSizeCallback()
    {
      SafeInvokeInUIAsync(() =>
      {
        OnPasteLTMaxSize?.Invoke();        
      });
    }

    private void OnGetInputedHTMLCallback(string _html, int _getInputedRequestId, eEditorGetHTMLResult _result)
    {
      SafeInvokeInUIAsync(() =>
      {
        if (!NeedProcessGetInputedHTMLCallback(_getInputedRequestId))
          return;

        #region Prepare


        // Clearing the id and stopping the timer first ensures a later tick cannot also report
        // this request.
        getInputedRequestId = REQID_EMPTY;

        getInputedTimeoutTimer.Stop();


        var ssResult = eMarshaller.ToGetInputedBodyContentFail(_result);        

        #endregion

        // The default enum value counts as no failure, and only a successful body has newlines
        // inside images removed.
        if (ssResult == default(eGetInputedBodyContentFail))
          _html = _html.RemoveNewLinesInImages();

        OnInputedBodyContentGot?.Invoke(this, new eGetInputedBodyContentArgs(ssResult, _html));
      });
    }

    private void OnHTMLChanged(string _html)
    {
      SafeInvokeInUIAsync(() =>
      {
        OnContentChanged?.Invoke(_html);
      });
    }

    private void OnFormatFontSizeUpdatedCallback(int _fontSize)
    {
      SafeInvokeInUIAsync(() =>
      {
        OnFormatFontSizeUpdated?.Invoke(_fontSize);
      });
    }

    private void OnQueryStateChangedCallback(eComposeFormatQueryStateExecCommand obj)
    {
      SafeInvokeInUIAsync(()=>
      {
        OnQueryCommandState?.Invoke(obj);
      });
    }

    #endregion

    #region Browser events

    private void Browser_IsBrowserInitializedChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // Acts only when the browser becomes initialized and HTML is waiting. SetHTML then loads it
      // because the browser now reports initialized.
      if (false == (bool)e.NewValue || requestLoadHtml == null)
        return;

      SetHTML(requestLoadHtml);
    }

    private void Browser_Unloaded(object sender, RoutedEventArgs e)
    {
      UnsubscribeFromBrowser();
    }
    #endregion

    #region Self events

    private void UnsubscribeFromBrowser()
    {
      if (browser == null)
        return;

      browser.Unloaded -= Browser_Unloaded;
      browser.IsBrowserInitializedChanged -= Browser_IsBrowserInitializedChanged;
    }

    private void GetInputedTimeoutTimer_Tick(object sender, EventArgs e)
    {
      // Clearing the id means a reply that arrives after the timeout is ignored. Listeners get a
      // TIMEOUT failure with null HTML.
      getInputedRequestId = REQID_EMPTY;

      getInputedTimeoutTimer.Stop();

      OnInputedBodyContentGot?.Invoke(this, new eGetInputedBodyContentArgs(eGetInputedBodyContentFail.TIMEOUT, null));
    }
    #endregion

    #region IDisposable support

    protected void Dispose(bool disposing)
    {
      if (isDisposed)
        return;

      // On the finalizer path only the flag is set, and the timer and browser are left untouched.
      if (disposing)
      {
        requestLoadHtml = null;

        getInputedRequestId = REQID_EMPTY;

        if (getInputedTimeoutTimer != null)
        {
          // The handler is detached and the timer stopped before disposal, so no tick follows.
          getInputedTimeoutTimer.Tick -= GetInputedTimeoutTimer_Tick;
          getInputedTimeoutTimer.Stop();
          getInputedTimeoutTimer.Dispose();
        }

        if (browser != null)
        {
          UnsubscribeFromBrowser();
          browser.Dispose();
          // With browser null and isDisposed set, the guarded methods all return early.
          browser = null;
        }
      }

      isDisposed = true;
    }

    ~eCefComposeBrowserWrap()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
