using CefSharp;

using xClientInterfaces;
namespace DesktopApp.CEF.Reading.Previewer
{
    /// <summary>
    /// Pairs the URL the PDF viewer will request with the storage that supplies its bytes; both are
    /// fixed at construction.
    /// </summary>
    internal class eCefViewerRequestEntry
    {
        public eCefViewerRequestEntry(string _url, iStorage _storage)
        {
            Url = _url;
            Storage = _storage;
        }
        public string Url { get; }
        public iStorage Storage { get; }
    }
}
