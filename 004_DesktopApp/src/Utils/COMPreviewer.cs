/*
 * Hosts a Windows shell preview handler inside a WinForms control, so that a file held in an
 * in-memory storage object can be shown without the app rendering it itself. Preview first clears
 * any previous handler, then finds the handler class registered for the file type and hands off to
 * LoadPreviewWithProgGuid. That method creates the COM object and initializes it from a stream
 * wrapper or, after the user agrees, from a temporary file, then attaches it to this control's
 * window. The current handler and its GUID are shared state that FinalReleasePreviewHandler
 * resets, and temporary file paths accumulate until Dispose deletes the files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using xClientInterfaces;
using System.IO;
using xWinInterop;

using WFData = System.Windows.Forms;
using ControlsLibrary;

namespace DesktopApp.Utils
{
    public class COMPreviewer : Control
    {
        /// <summary>
        /// Paths of temporary files written for file-initialized handlers; they are kept across
        /// previews and deleted only in Dispose.
        /// </summary>
        private readonly HashSet<string> temporaryFiles = new HashSet<string>();

        public COMPreviewer() : base()
        {
        }

        public static bool CanPreview(string type, out Guid _guid)
        {
            // Asks the registry helper for the handler class registered for the type under a fixed
            // GUID key; an empty GUID means no handler, so the result doubles as the yes/no
            // answer.
            _guid = eRegistryUtils.GetShellObjectClsid(type, new Guid("8895b1c6-b41f-4c1c-a562-0d564250836f"));
            return _guid != Guid.Empty;
        }

        public bool Preview(iStorage _memoryStorage, string type, out bool isCancelledByUser)
        {
            // Clear runs first so the previous handler and stream are released even when this call
            // returns false for empty storage or an unknown type.
            Clear();
            isCancelledByUser = false;

            if ((_memoryStorage == null) || (_memoryStorage.IsEmpty))
            {
                return false;
            }

            memoryStorage = _memoryStorage;
            if (CanPreview(type, out Guid _guid))
            {
                return LoadPreviewWithProgGuid(_guid, type, memoryStorage, out isCancelledByUser);
            }

            return false;
        }

        protected override void OnResize(EventArgs e)
        {
            // Keeps the hosted preview sized to the client area; otherwise it would keep the size
            // it had when SetWindow was called.
            if (currentPreviewHandler is Shell32.IPreviewHandler prevHandler)
            {
                var rc = ToRect(this.ClientRectangle);
                prevHandler.SetRect(ref rc);
            }

            base.OnResize(e);
        }

        private static WinDef.RECT ToRect(System.Drawing.Rectangle _rect)
        {
            return new WinDef.RECT(_rect.Left, _rect.Top, _rect.Right, _rect.Bottom);
        }

        public bool LoadPreviewWithProgGuid(Guid _guid, string type, iStorage _memoryStorage, out bool isCancelledByUser)
        {
            var _outFileName = string.Empty;
            isCancelledByUser = false;

            try
            {
                // Releasing resets the stored GUID to empty whenever a handler was held, so the
                // comparison below then creates a new instance instead of reusing the released
                // one.
                FinalReleasePreviewHandler();
                if (_guid != currentPreviewHandlerGuid)
                {
                    // Found IPreviewHandler registered for this file type.
                    currentPreviewHandlerGuid = _guid;

                    // Create preview handler instance.
                    var tComPreviewer = Type.GetTypeFromCLSID(currentPreviewHandlerGuid);
                    currentPreviewHandler = Activator.CreateInstance(tComPreviewer);
                }

                if (!(currentPreviewHandler is Shell32.IPreviewHandler _))
                    return false;

                var bInit_IInitializeWithStream = currentPreviewHandler as Shell32.IInitializeWithStream;
                var bInit_IInitializeWithFile = currentPreviewHandler as Shell32.IInitializeWithFile;
                var bInit_IInitializeWithItem = currentPreviewHandler as Shell32.IInitializeWithItem;

                // The stream initializer is preferred because it reads straight from memory; the
                // file path is used only when no stream initializer exists, and handlers offering
                // neither end in false.
                if (bInit_IInitializeWithStream != null)
                {
                    stream = new StreamWrapper(_memoryStorage);
                    bInit_IInitializeWithStream.Initialize(stream, 0);
                }
                else if (bInit_IInitializeWithFile != null)
                {
                    // Writing the content to disk needs user consent; declining sets
                    // isCancelledByUser so callers can tell a cancellation from a failure.
                    var result = eMessageBoxes.ShowTempFileMessage();
                    if (!result)
                    {
                        isCancelledByUser = true;
                        return false;
                    }

                    // type is appended verbatim to an eight-character random name, so type ".pdf"
                    // gives a name like "k2x9q4mb.pdf"; it must carry the dot to form a normal
                    // extension.
                    var filename = System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetRandomFileName()) + type;
                    _outFileName = FilesHelper.BytesToTempFile(filename, _memoryStorage);
                    if (!FilesHelper.FileExistsFast(_outFileName))
                    {
                        return false;
                    }
                    bInit_IInitializeWithFile.Initialize(_outFileName, 0);
                }
                else
                {
                    return false;
                }

                var bIPreviewHandler = currentPreviewHandler as Shell32.IPreviewHandler;

                // Reading this.Handle creates the control's window if needed, and DoPreview comes
                // after SetWindow so the handler has a parent to draw into.
                var rect = ToRect(this.ClientRectangle);
                bIPreviewHandler.SetWindow(this.Handle, ref rect);
                bIPreviewHandler.DoPreview();
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Runs on every exit path, so a temp file written before a later failure or return
                // is still recorded for deletion.
                if (FilesHelper.FileExistsFast(_outFileName) && !temporaryFiles.Contains(_outFileName))
                {
                    temporaryFiles.Add(_outFileName);
                }
            }

            return true;
        }

        private void Clear()
        {
            FinalReleasePreviewHandler();
            if (stream != null)
            {
                stream.Dispose();
                stream = null;
            }

            if (stream != null)
            {
                stream.Dispose();
                stream = null;
            }
        }

        private void FinalReleasePreviewHandler()
        {
            if (currentPreviewHandler == null)
            {
                return;
            }

            // Release prev. IPreviewHandler properly.
            try
            {
                if (currentPreviewHandler is Shell32.IPreviewHandler previewHandler)
                {
                    // Unload lets the handler close its content before the runtime wrapper is
                    // released and the reference dropped.
                    previewHandler.Unload();
                }

                if (Marshal.IsComObject(currentPreviewHandler))
                {
                    Marshal.FinalReleaseComObject(currentPreviewHandler);
                }
            }
            catch (COMException)
            {
            }

            currentPreviewHandler = null;
            currentPreviewHandlerGuid = Guid.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Clear();

                    // Each recorded file is deleted separately with errors swallowed, so one file
                    // still in use does not stop the rest or the base disposal.
                    temporaryFiles.ToList().ForEach(tf =>
                    {
                        try
                        {
                            File.Delete(tf);
                        }
                        catch (Exception)
                        {
                        }
                    });

                    memoryStorage = null;
                }

                base.Dispose(disposing);
                disposedValue = true;
            }
        }

        private Guid currentPreviewHandlerGuid;
        private object currentPreviewHandler;
        private iStorage memoryStorage;
        private StreamWrapper stream;

        private bool disposedValue;
    }
}
