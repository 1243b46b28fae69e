/*
 * Replacement for the in-house xWinInterop library (Windows API declarations), which is not in the
 * repository. crypt32.dll: names, self-signed certificates, certificate stores and PFX export.
 */
using System;
using System.Runtime.InteropServices;

namespace xWinInterop
{
    public static class Crypt32
    {
        /// <summary>
        /// CRYPT_INTEGER_BLOB (CERT_NAME_BLOB, CRYPT_DATA_BLOB).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CryptoApiBlob
        {
            public int DataLength;
            public IntPtr Data;

            public CryptoApiBlob(int _dataLength, IntPtr _data)
            {
                DataLength = _dataLength;
                Data = _data;
            }
        }

        /// <summary>
        /// CRYPT_KEY_PROV_INFO.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct CryptKeyProviderInformation
        {
            public string ContainerName;
            public string ProviderName;
            public uint ProviderType;
            public uint Flags;
            public uint ProviderParameterCount;
            public IntPtr ProviderParameters;
            public uint KeySpec;
        }

        [DllImport("crypt32.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CertStrToNameW(uint dwCertEncodingType, IntPtr pszX500, uint dwStrType, IntPtr pvReserved,
            [In, Out] byte[] pbEncoded, ref int pcbEncoded, ref IntPtr ppszError);

        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern IntPtr CertCreateSelfSignCertificate(IntPtr hCryptProvOrNCryptKey, ref CryptoApiBlob pSubjectIssuerBlob, uint dwFlags,
            ref CryptKeyProviderInformation pKeyProvInfo, IntPtr pSignatureAlgorithm, ref Kernel32.SystemTime pStartTime,
            ref Kernel32.SystemTime pEndTime, IntPtr pExtensions);

        /// <summary>
        /// lpszStoreProvider is an ANSI string such as "Memory" (sz_CERT_STORE_PROV_MEMORY).
        /// </summary>
        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern IntPtr CertOpenStore([MarshalAs(UnmanagedType.LPStr)] string lpszStoreProvider, uint dwEncodingType,
            IntPtr hCryptProv, uint dwFlags, IntPtr pvPara);

        [DllImport("crypt32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CertAddCertificateContextToStore(IntPtr hCertStore, IntPtr pCertContext, uint dwAddDisposition, ref IntPtr ppStoreContext);

        [DllImport("crypt32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CertSetCertificateContextProperty(IntPtr pCertContext, uint dwPropId, uint dwFlags, ref CryptKeyProviderInformation pvData);

        [DllImport("crypt32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PFXExportCertStoreEx(IntPtr hStore, ref CryptoApiBlob pPFX, IntPtr szPassword, IntPtr pvPara, uint dwFlags);

        [DllImport("crypt32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CertFreeCertificateContext(IntPtr pCertContext);

        [DllImport("crypt32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CertCloseStore(IntPtr hCertStore, uint dwFlags);
    }
}
