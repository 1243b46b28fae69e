// Stand-in for the native core's glue functions that the wrapper calls (Module1 of the compiled C++
// half, which stays out of the build): allocation, shared-pointer release, listener detach, string
// and enum conversion, and the logger counters.
using System;
using xClientWithEmail;

public static unsafe class Module1
{
    public static int RdAccountLoggerCounter;
    public static int loggerInstanceCounter;
    public static int ExecutorLoggerCounter;
    public static int RdAccountsLoggerCounter;

    public static void* @new(uint size) => Native.Alloc((int)size);

    public static void delete(void* block, uint size) => Native.Free(block);

    /// <summary>Drops the reference that a handle block's control pointer holds.</summary>
    public static void ReleaseReference(IntPtr control) => Native.Release((void*)control);

    public static void DetachTarget(RdAccountNative* block) => Detach(block);
    public static void DetachTarget(StateHandlerNative* block) => Detach(block);
    public static void DetachTarget(LogoutHandlerNative* block) => Detach(block);
    public static void DetachTarget(ExecutorAddNative* block) => Detach(block);
    public static void DetachTarget(AddHandlerNative* block) => Detach(block);
    public static void DetachTarget(std.NativeBlockHeader* block) => Detach(block);

    /// <summary>A handle about to drop its target first detaches it: a listener stops listening.</summary>
    private static void Detach(void* block)
    {
        (Native.Get<object>((void*)((IntPtr*)block)[0]) as Subscription)?.Dispose();
    }

    public static string ToManagedString(NativeString* s) => NativeString.Read(s);

    public static xClientInterfaces.eDropAuthorizationTimeout ToManagedDropAuthorizationTimeout(eDropAuthorizationTimeout value)
        => (xClientInterfaces.eDropAuthorizationTimeout)(int)value;
}

public static unsafe class NativeModule
{
    public static bool IsConfigValid(eEmailConnectionConfig* config)
        => config != null && NativeString.Read(&config->Server).Length > 0 && config->Port != 0;

    public static bool IsClientIdValid(xClientWithEmail.eClientId* id)
        => id != null && NativeString.Read(&id->ServiceId).Length > 0 && NativeString.Read(&id->EmailLogin).Length > 0;

    public static string Convert(NativeString* s) => NativeString.Read(s);

    public static xClientInterfaces.eConnectionEncryption Convert(xEmail.eEncryption value)
        => (xClientInterfaces.eConnectionEncryption)(int)value;

    public static xEmail.eEncryption Convert(xClientInterfaces.eConnectionEncryption value)
        => (xEmail.eEncryption)(int)value;

    public static xClientInterfaces.eAppTypeClient Convert(xBase.eAppTypeClient value)
        => (xClientInterfaces.eAppTypeClient)(int)value;
}
