// Stand-in for the native core's types that the wrapper names (the native core can't be had).
// Handle blocks are {object pointer, control pointer}; objects are NativeObject blocks (Native.cs);
// the plain-data structs keep the fields the wrapper reads.
using System;
using System.Runtime.InteropServices;
using xClientWithEmail;

[StructLayout(LayoutKind.Sequential)] public struct StateHandlerNative { public IntPtr Target, Control; }
[StructLayout(LayoutKind.Sequential)] public struct LogoutHandlerNative { public IntPtr Target, Control; }
[StructLayout(LayoutKind.Sequential)] public struct RdAccountNative { public IntPtr Target, Control; }
[StructLayout(LayoutKind.Sequential)] public struct ExecutorAddNative { public IntPtr Target, Control; }
[StructLayout(LayoutKind.Sequential)] public struct AddHandlerNative { public IntPtr Target, Control; }
[StructLayout(LayoutKind.Sequential)] public struct CryptomailAddressNative { public IntPtr Target, Control; }
public struct NativeExecutor { public NativeObject Header; }

namespace std
{
    [StructLayout(LayoutKind.Sequential)] public struct NativeBlockHeader { public IntPtr Target, Control; }
    public struct NativeExecutorHandle { public NativeObject Header; }
}

namespace xClientWithEmail
{
    public struct iClient { public NativeObject Header; }
    public struct iEmailAccounts { public NativeObject Header; }
    public struct iRDAccounts { public NativeObject Header; }
    public struct iRDAccount { public NativeObject Header; }
    public struct iCryptomail { public NativeObject Header; }
    public struct iCryptocontent { public NativeObject Header; }
    public struct iAttachmentDownload { public NativeObject Header; }
    public struct iCryptomailAddress { public NativeObject Header; }
    public struct iEAExecutor_Add { public NativeObject Header; }

    public enum eDropAuthorizationTimeout { OFF, ON_15_MIN, ON_30_MIN, ON_1_HOUR, ON_6_HOURS, ON_1_DAY }

    [StructLayout(LayoutKind.Sequential)]
    public struct eSettings
    {
        public byte UseExtraLock;
        public eDropAuthorizationTimeout DropAuthorizationTimeout;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct eCrashReportSettings
    {
        public byte Enabled, OnlyWithWifi, SendAutomatically;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct eEmailConnectionConfig
    {
        public NativeString Server;
        public ushort Port;
        public xEmail.eEncryption Encryption;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct eClientId
    {
        public NativeString ServiceId;
        public NativeString EmailLogin;
        public xBase.eAppTypeClient AppType;
    }
}

namespace xRD
{
    [StructLayout(LayoutKind.Sequential)]
    public struct eLink
    {
        public NativeString Value;
        public byte Valid;
        public NativeString ServiceId;
    }
}

namespace xEmail
{
    public enum eEncryption { None, SslTls, StartTls }
}

namespace xBase
{
    public enum eAppTypeClient { Invalid = -1, OutlookAddin, DesktopWindows, DesktopMacOsX, MobileIos, MobileAndroid }
}

namespace xClientWithEmailAPI
{
    public struct eEAAddHandler { public NativeObject Header; }
    public struct eRDStateHandler { public NativeObject Header; }
    public struct eRDLogoutHandler { public NativeObject Header; }
    public struct eExtraLockChangeHandler { public NativeObject Header; }
}
