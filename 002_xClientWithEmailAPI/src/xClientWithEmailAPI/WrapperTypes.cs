/*
 * The wrapper's own types that the C++/CLI half held: the listener interfaces that the core calls
 * back through, the event args it builds for them, a country's phone code, the logger counters and
 * the dummy log manager, and the holders that own a native core object (or a listener's
 * registration) and release it.
 */
namespace xClientWithEmailAPI
{
    using System;
    using xClientInterfaces;
    using xClientWithEmail;

    /// <summary>Receives one kind of notification from the core.</summary>
    internal interface iListener<T>
    {
        void RaiseEvent(T args);
    }

    internal interface iRDAccountListener : iListener<RDStateChangeEventArgs>, iListener<LogoutCompleteEventArgs>,
        iListener<PasswordObsoleteEventArgs>, iListener<RDServiceModeChangeArgs>, iListener<InfoChangedEventArgs>
    {
    }

    internal interface iLoadEventsListener : iListener<CLoadStateChangeEventArgs>, iListener<CLoadAttachmentUpdateEventArgs>,
        iListener<EventArgs>, iListener<CCryptoOnRecallEventArgs>, iListener<CCryptoOnDeliveryInfosChangedEventArgs>,
        iListener<CCryptoOnAttacmentDeliveryInfosChangedEventArgs>
    {
    }

    internal interface iSendEventsListener : iListener<CSendStateChangeEventArgs>, iListener<CSendLinkObtainedEventArgs>
    {
        void RaiseNewEmbeddedAttachment(CSendAttachmentEventArgs args);
        void RaiseAttachmentUpdate(CSendAttachmentEventArgs args);
        void RaiseAttachmentUploadRateUpdate(CSendAttachmentEventArgs args);
        void RaiseAddressStateChange(CSendAddressStateChangeEventArgs args);
    }

    internal enum ServiceTypeEnum
    {
        Imap,
        Smtp
    }

    internal class ConnectionStateEventArgs : EAConnectionStateChangeEventArgs
    {
        public ConnectionStateEventArgs(EAConnectionStateChangeEventArgs e)
            : base(e.CurrState, e.PrevState, e.Error, e.ConnectionType)
        {
            ServiceType = e.ConnectionType == eConnectionType.RECEIVER ? ServiceTypeEnum.Imap : ServiceTypeEnum.Smtp;
        }

        public ServiceTypeEnum ServiceType { get; }
    }

    internal class AddressCacheChangeEventArgs : EventArgs
    {
    }

    internal class RDAccountsRefreshedEventArgs : EventArgs
    {
    }

    internal class RDRemoveCompleteEventArgs : RDEventArgs
    {
        public RDRemoveCompleteEventArgs(string service) : base(service) { }
    }

    internal class eCountryPhoneCode : iCountryPhoneCode
    {
        public eCountryPhoneCode(string callingCode, string countryCode)
        {
            CallingCode = callingCode;
            CountryCode = countryCode;
        }

        public string CallingCode { get; }

        public string CountryCode { get; }

        public void Dispose() { }
    }

    internal class FindRdAccountPredicate
    {
        private readonly string service;

        public FindRdAccountPredicate(string service)
        {
            this.service = service;
        }

        public bool IsMatch(eRDAccount account)
        {
            return account.ClientId.ServiceId == service;
        }
    }

    internal static class Globals
    {
        internal static int iRdaLoggerIndex;
        internal static int iRdAddLoggerIndex;
    }

    internal static class CryptomailApiModule
    {
        internal static int LoggerCounter;
    }

    /// <summary>Stands in when the app hands in no log manager: it writes nothing.</summary>
    internal class DummyLogManager : iLogManager
    {
        private sealed class DummyLogger : iLogger
        {
            public void Info(string message, params object[] args) { }
            public void Info(string message) { }
            public void Trace(string message, params object[] args) { }
            public void Trace(string message) { }
            public void Debug(string message, params object[] args) { }
            public void Warn(string message, params object[] args) { }
            public void Error(string message, params object[] args) { }
        }

        private readonly DummyLogger logger = new DummyLogger();

        public iLogger GetLogger(eLogTypes type, int index) => logger;
        public iLogger GetLogger(eLogTypes type) => logger;
    }

    /// <summary>
    /// Owns one reference to a native core object, or to a listener's registration, which it
    /// detaches before the reference is dropped.
    /// </summary>
    internal unsafe class NativeHolder<T> : IDisposable where T : unmanaged
    {
        private T* ptr;

        public NativeHolder(object target)
        {
            ptr = target == null ? null : (T*)Native.New(target);
        }

        public T* getref() => ptr;

        public TCore Target<TCore>() where TCore : class => Native.Get<TCore>(ptr);

        public void reset()
        {
            if (ptr != null)
            {
                (Native.Get<object>(ptr) as Subscription)?.Dispose();
                Native.Release(ptr);
                ptr = null;
            }
        }

        public void Dispose()
        {
            reset();
        }
    }

    internal sealed class StateChangeHandle(object target) : NativeHolder<NativeObject>(target);
    internal sealed class CheckEmailsHandler(object target) : NativeHolder<NativeObject>(target);
    internal sealed class RemoveHandle(object target) : NativeHolder<NativeObject>(target);
    internal sealed class RemoveHandlerHandle(object target) : NativeHolder<NativeObject>(target);
    internal sealed class NativeAccount(object target) : NativeHolder<NativeObject>(target);
    internal sealed class NativeRDRefreshHandler(object target) : NativeHolder<NativeObject>(target);
    internal sealed class NativeAddressCacheHandler(object target) : NativeHolder<NativeObject>(target);
    internal sealed class NativeMailHandler(object target) : NativeHolder<NativeObject>(target);
    internal sealed class ChangeSettingsExecutorHandle(object target) : NativeHolder<std.NativeExecutorHandle>(target);
    internal sealed class ChangeSettingsHandlerHandle(object target) : NativeHolder<NativeObject>(target);
    internal sealed class MspHandler(object target) : NativeHolder<NativeObject>(target);
    internal sealed class MspExecutor(object target) : NativeHolder<NativeExecutor>(target);
    internal sealed class MspHandler3(object target) : NativeHolder<NativeObject>(target);
    internal sealed class MspExecutor3(object target) : NativeHolder<NativeExecutor>(target);
    internal sealed class MspSetReadHandler(object target) : NativeHolder<NativeObject>(target);
    internal sealed class MspRecallHandler(object target) : NativeHolder<NativeObject>(target);
    internal sealed class MspDeliveryInfosHandler(object target) : NativeHolder<NativeObject>(target);
    internal sealed class MspAttachDeliveryInfoHandler(object target) : NativeHolder<NativeObject>(target);
}

internal sealed class MspHandler2(object target) : xClientWithEmailAPI.NativeHolder<xClientWithEmail.NativeObject>(target);
internal sealed class MspExecutor2(object target) : xClientWithEmailAPI.NativeHolder<NativeExecutor>(target);
internal sealed class MspHandlerChangingPassword(object target) : xClientWithEmailAPI.NativeHolder<xClientWithEmail.NativeObject>(target);
internal sealed class MspExecutorChangingPassword(object target) : xClientWithEmailAPI.NativeHolder<NativeExecutor>(target);
internal sealed class AddHandler(object target) : xClientWithEmailAPI.NativeHolder<xClientWithEmail.NativeObject>(target);
internal sealed class AddExecutor(object target) : xClientWithEmailAPI.NativeHolder<NativeExecutor>(target);
