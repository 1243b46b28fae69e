/*
 * Replacement for the in-house xWinInterop library (Windows API declarations), which is not in the
 * repository. Shell COM interfaces of preview handlers (shobjidl.h, propsys.h); each lists its
 * methods in vtable order, up to the last one that callers use.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace xWinInterop
{
    public static class Shell32
    {
        [ComImport, Guid("8895b1c6-b41f-4c1c-a562-0d564250836f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IPreviewHandler
        {
            void SetWindow(IntPtr hwnd, ref WinDef.RECT prc);
            void SetRect(ref WinDef.RECT prc);
            void DoPreview();
            void Unload();
        }

        [ComImport, Guid("b824b49d-22ac-4161-ac8a-9916e8fa3f7f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IInitializeWithStream
        {
            void Initialize(IStream pstream, uint grfMode);
        }

        [ComImport, Guid("b7d14566-0509-4cce-a71f-0a554233bd9b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IInitializeWithFile
        {
            void Initialize([MarshalAs(UnmanagedType.LPWStr)] string pszFilePath, uint grfMode);
        }

        /// <summary>
        /// Callers only ask whether a handler supports it, so no method is declared.
        /// </summary>
        [ComImport, Guid("7f73be3f-fb79-493c-a6c7-7ee14e245841"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IInitializeWithItem
        {
        }
    }
}
