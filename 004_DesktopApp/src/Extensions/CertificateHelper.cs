/*
 * Builds a self-signed certificate through native CryptoAPI calls and returns it as PFX bytes,
 * optionally password-protected. The string-password overload copies the password into a read-only
 * SecureString, the SecureString overload does the native work, and GenerateCert writes a one-year
 * certificate to disk. The native overload creates a key in a freshly named container, encodes the
 * subject name, creates the certificate, adds it to an in-memory store and exports that store.
 * Every native handle, pinned buffer and unmanaged password copy is released in a finally block.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using xWinInterop;


namespace DesktopApp.Extensions
{
    internal static class CertificateHelper
    {

        /// <summary>
        /// Validity runs from the current local time to the same time a year later, with an empty
        /// subject because a null name becomes "" further down. An existing file at fileName is
        /// overwritten.
        /// </summary>
        public static void GenerateCert(string fileName, string password)
        {
            string x500Name = null;
            var startTime = DateTime.Now;
            var endTime = DateTime.Now.AddYears(1);

            var cert = CreateSelfSignCertificatePfx(x500Name, startTime, endTime, password);
            File.WriteAllBytes(fileName, cert);
        }

        public static byte[] CreateSelfSignCertificatePfx(string x500, DateTime startTime, DateTime endTime)
        {
            return CreateSelfSignCertificatePfx(x500, startTime, endTime, (SecureString)null);
        }

        public static byte[] CreateSelfSignCertificatePfx(string x500, DateTime startTime, DateTime endTime, string insecurePassword)
        {
            byte[] pfx;
            SecureString password = null;
            try
            {
                // A null or empty password leaves password null, so the PFX is exported without
                // one.
                if (!string.IsNullOrEmpty(insecurePassword))
                {
                    password = new SecureString();
                    foreach (var c in insecurePassword)
                        password.AppendChar(c);
                    password.MakeReadOnly();
                }
                pfx = CreateSelfSignCertificatePfx(x500, startTime, endTime, password);
            }
            finally
            {
                if (password != null)
                    password.Dispose();
            }
            return pfx;
        }

        public static byte[] CreateSelfSignCertificatePfx(
          string x500,
          DateTime startTime,
          DateTime endTime,
          SecureString password)
        {
            if (x500 == null)
                x500 = "";
            var startSystemTime = ToSystemTime(startTime);
            var endSystemTime = ToSystemTime(endTime);
            // A new GUID per call keeps each call's key container apart from every other call's.
            var containerName = Guid.NewGuid().ToString();
            var gcHandle = new GCHandle();
            var hCryptProv = IntPtr.Zero;
            var hKey = IntPtr.Zero;
            var certContext = IntPtr.Zero;
            var store = IntPtr.Zero;
            var storeCertContext = IntPtr.Zero;
            var sourcePassword = IntPtr.Zero;
            // Marks the following try as a constrained execution region, so the runtime prepares
            // the finally cleanup before the try runs.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Check(AdvApi32.CryptAcquireContextW(ref hCryptProv, containerName, null, 1, 8));
                Check(AdvApi32.CryptGenKey(hCryptProv, 1, 1, ref hKey));
                var pcbEncoded = 0;
                var errorString = IntPtr.Zero;
                gcHandle = GCHandle.Alloc(x500, GCHandleType.Pinned);
                // The first call passes no buffer and only writes the needed size into pcbEncoded;
                // the second fills a buffer of that size. On failure the text at errorString
                // becomes the exception message.
                if (!Crypt32.CertStrToNameW(65537, gcHandle.AddrOfPinnedObject(), 3, IntPtr.Zero, null, ref pcbEncoded, ref errorString))
                {
                    throw new ArgumentException(Marshal.PtrToStringUni(errorString));
                }
                var encoded = new byte[pcbEncoded];
                if (!Crypt32.CertStrToNameW(65537, gcHandle.AddrOfPinnedObject(), 3, IntPtr.Zero, encoded, ref pcbEncoded, ref errorString))
                {
                    throw new ArgumentException(Marshal.PtrToStringUni(errorString));
                }
                // The name string is unpinned before the handle is reused to pin the encoded name;
                // if an exception cuts this short, the finally frees whatever handle is still
                // allocated.
                gcHandle.Free();
                gcHandle = GCHandle.Alloc(encoded, GCHandleType.Pinned);
                var pNameBlob = new Crypt32.CryptoApiBlob(encoded.Length, gcHandle.AddrOfPinnedObject());
                var keyProvInfo = new Crypt32.CryptKeyProviderInformation
                {
                    ContainerName = containerName,
                    ProviderType = 1U,
                    KeySpec = 1U
                };
                certContext = Crypt32.CertCreateSelfSignCertificate(hCryptProv, ref pNameBlob, 0, ref keyProvInfo, IntPtr.Zero, ref startSystemTime, ref endSystemTime, IntPtr.Zero);
                Check(certContext != IntPtr.Zero);
                gcHandle.Free();
                store = Crypt32.CertOpenStore("Memory", 0, IntPtr.Zero, 8192, IntPtr.Zero);
                Check(store != IntPtr.Zero);
                Check(Crypt32.CertAddCertificateContextToStore(store, certContext, 1, ref storeCertContext));
                // The store holds its own copy of the context, so the provider information is
                // attached to that copy, which is the one exported.
                Crypt32.CertSetCertificateContextProperty(storeCertContext, 2U, 0U, ref keyProvInfo);
                // With no password, sourcePassword stays IntPtr.Zero and the export is
                // unprotected; otherwise the unmanaged copy is zeroed and freed in the finally.
                if (password != null)
                    sourcePassword = Marshal.SecureStringToCoTaskMemUnicode(password);
                var dataBlob = new Crypt32.CryptoApiBlob();
                // Same size-then-fill pattern: with Data unset the first export only sets
                // DataLength, then a pinned array of that length receives the PFX bytes.
                Check(Crypt32.PFXExportCertStoreEx(store, ref dataBlob, sourcePassword, IntPtr.Zero, 7));
                var pfxBytes = new byte[dataBlob.DataLength];
                gcHandle = GCHandle.Alloc(pfxBytes, GCHandleType.Pinned);
                dataBlob.Data = gcHandle.AddrOfPinnedObject();
                Check(Crypt32.PFXExportCertStoreEx(store, ref dataBlob, sourcePassword, IntPtr.Zero, 7));
                gcHandle.Free();
                return pfxBytes;
            }
            finally
            {
                if (sourcePassword != IntPtr.Zero)
                    Marshal.ZeroFreeCoTaskMemUnicode(sourcePassword);
                if (gcHandle.IsAllocated)
                    gcHandle.Free();
                if (certContext != IntPtr.Zero)
                    Crypt32.CertFreeCertificateContext(certContext);
                if (storeCertContext != IntPtr.Zero)
                    Crypt32.CertFreeCertificateContext(storeCertContext);
                if (store != IntPtr.Zero)
                    Crypt32.CertCloseStore(store, 0U);
                if (hKey != IntPtr.Zero)
                    AdvApi32.CryptDestroyKey(hKey);
                if (hCryptProv != IntPtr.Zero)
                {
                    AdvApi32.CryptReleaseContext(hCryptProv, 0U);
                    AdvApi32.CryptAcquireContextW(ref hCryptProv, containerName, null, 1, 16);
                }
            }
        }

        private static Kernel32.SystemTime ToSystemTime(DateTime dateTime)
        {
            // ToFileTime converts local time to UTC first, so 10:00 local in UTC+2 becomes an
            // 08:00 SYSTEMTIME.
            var fileTime = dateTime.ToFileTime();
            Kernel32.SystemTime systemTime;
            Check(Kernel32.FileTimeToSystemTime(ref fileTime, out systemTime));
            return systemTime;
        }

        /// <summary>
        /// Turns a false native result into an exception built from the last Win32 error as an
        /// HRESULT.
        /// </summary>
        private static void Check(bool nativeCallSucceeded)
        {
            if (nativeCallSucceeded)
                return;
            var lastWin32Error = Marshal.GetHRForLastWin32Error();
            Marshal.ThrowExceptionForHR(lastWin32Error);
        }
    }
}
