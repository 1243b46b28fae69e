/*
 * The attachment preview window. It chooses a viewer by the file's extension (eViewerMode): the
 * browser's PDF viewer, a WPF image, the read-only rich text box (RTF), the read-only document
 * viewer (XPS) or a shell preview handler (COMPreviewer), and shows the attachment's memory storage
 * in it. While copying and printing are not allowed the window is kept out of screen captures.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using DesktopApp.CEF;
using DesktopApp.CEF.Reading.Previewer;
using DesktopApp.Controls;
using DesktopApp.Interfaces;
using DesktopApp.Utils;
using xClientInterfaces;
using xWinInterop;

namespace DesktopApp.Windows
{
    public partial class FileViewerWindow : Window, IAttachPreviewWindow
    {
        const string EXT_PDF = ".pdf";
        const string EXT_RTF = ".rtf";
        const string EXT_XPS = ".xps";
        static readonly string[] IMAGE_EXTENSIONS = { ".png", ".jpg", ".jpeg", ".jpe", ".bmp", ".gif", ".tif", ".tiff", ".ico", ".wdp", ".jxr" };

        private IDisposable viewer;
        private bool isClosed;

        public FileViewerWindow()
        {
            InitializeComponent();
        }

        internal static eViewerMode GetViewerMode(string _name)
        {
            string ext = Path.GetExtension(_name ?? string.Empty).ToLowerInvariant();
            if (string.IsNullOrEmpty(ext))
            {
                return eViewerMode.NONE;
            }

            if (ext == EXT_PDF)
            {
                return eViewerMode.BROWSER;
            }

            if (Array.IndexOf(IMAGE_EXTENSIONS, ext) >= 0)
            {
                return eViewerMode.PRESENTATION_FRAMEWORK_IMAGE;
            }

            if (ext == EXT_RTF)
            {
                return eViewerMode.PRESENTATION_FRAMEWORK_RICHTEXT;
            }

            if (ext == EXT_XPS)
            {
                return eViewerMode.PRESENTATION_FRAMEWORK_DOCUMENT;
            }

            if (COMPreviewer.CanPreview(ext, out _))
            {
                return eViewerMode.PREVIEWER;
            }

            return eViewerMode.NONE;
        }

        public bool CanPreview(string _name)
        {
            return GetViewerMode(_name) != eViewerMode.NONE;
        }

        public bool Preview(iStorage _storage, string _name, Window _owner, bool _enableCopyPrint)
        {
            var mode = GetViewerMode(_name);
            if (mode == eViewerMode.NONE || _storage == null || _storage.IsEmpty)
            {
                return false;
            }

            DisposeViewer();

            if (Owner == null && _owner != null && _owner != this)
            {
                Owner = _owner;
            }
            Title = _name;

            bool isCancelledByUser = false;
            bool isLoaded;
            try
            {
                isLoaded = LoadViewer(mode, _storage, _name, _enableCopyPrint, out isCancelledByUser);
            }
            catch (Exception)
            {
                isLoaded = false;
            }

            if (!isLoaded)
            {
                DisposeViewer();
            }

            if (isCancelledByUser)
            {
                return false;
            }

            notAvailablePanel.Visibility = isLoaded ? Visibility.Collapsed : Visibility.Visible;

            Show();
            Activate();

            SetDisplayAffinity(_enableCopyPrint ? User32.DisplayAffinity.NONE : User32.DisplayAffinity.MONITOR);

            return isLoaded;
        }

        private bool LoadViewer(eViewerMode _mode, iStorage _storage, string _name, bool _enableCopyPrint, out bool _isCancelledByUser)
        {
            _isCancelledByUser = false;

            switch (_mode)
            {
                case eViewerMode.BROWSER:
                    {
                        var cefViewer = new eCefViewer { IsReadOnly = !_enableCopyPrint };
                        cefViewer.SetRequestEntry(new eCefViewerRequestEntry(eCefUri.CEF_PDF_DUMMY_URL, _storage));
                        SetViewer(cefViewer, cefViewer);
                        cefViewer.Load(eCefUri.CEF_PDF_DUMMY_URL);
                        return true;
                    }

                case eViewerMode.PRESENTATION_FRAMEWORK_IMAGE:
                    {
                        var bitmap = new BitmapImage();
                        using (var stream = _storage.CreateStream())
                        {
                            bitmap.BeginInit();
                            bitmap.CacheOption = BitmapCacheOption.OnLoad;
                            bitmap.StreamSource = stream;
                            bitmap.EndInit();
                        }
                        bitmap.Freeze();

                        var image = new Image { Source = bitmap, Stretch = System.Windows.Media.Stretch.Uniform, StretchDirection = StretchDirection.DownOnly };
                        SetViewer(image, null);
                        return true;
                    }

                case eViewerMode.PRESENTATION_FRAMEWORK_RICHTEXT:
                    {
                        var richTextBox = new eReadonlyRichTexBox();
                        SetViewer(richTextBox, richTextBox);
                        richTextBox.Load(_storage, _enableCopyPrint);
                        return true;
                    }

                case eViewerMode.PRESENTATION_FRAMEWORK_DOCUMENT:
                    {
                        var documentViewer = new eReadonlyDocumentViewer();
                        SetViewer(documentViewer, documentViewer);
                        return documentViewer.Load(_storage, _enableCopyPrint);
                    }

                case eViewerMode.PREVIEWER:
                    {
                        var previewer = new COMPreviewer();
                        var host = new WindowsFormsHost { Child = previewer };
                        SetViewer(host, host);
                        // the preview handler draws into the previewer's window, so the window's handle is needed
                        new WindowInteropHelper(this).EnsureHandle();
                        return previewer.Preview(_storage, Path.GetExtension(_name), out _isCancelledByUser);
                    }
            }

            return false;
        }

        private void SetViewer(UIElement _element, IDisposable _disposable)
        {
            viewerHost.Content = _element;
            viewer = _disposable;
        }

        private void DisposeViewer()
        {
            viewerHost.Content = null;
            viewer?.Dispose();
            viewer = null;
        }

        private void SetDisplayAffinity(User32.DisplayAffinity _affinity)
        {
            var handle = new WindowInteropHelper(this).Handle;
            if (handle != IntPtr.Zero)
            {
                User32.SetWindowDisplayAffinity(handle, _affinity);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            isClosed = true;
            DisposeViewer();
            base.OnClosed(e);
        }

        void IAttachPreviewWindow.Close()
        {
            // the owner closes the window from its Closed handler too
            if (!isClosed)
            {
                Close();
            }
        }

        public void Dispose()
        {
            ((IAttachPreviewWindow)this).Close();
            DisposeViewer();
        }
    }
}
