using System;
using System.Collections.Generic;
using System.IO;

namespace xClientInterfaces
{
    /// <summary>
    /// The mode the secure-delivery service works in for an account: WEBSERVICE is the full
    /// service, READ_ONLY allows reading only, DROPPED_OUT means the account left the service.
    /// </summary>
    public enum eRDServiceMode
    {
        WEBSERVICE,
        READ_ONLY,
        DROPPED_OUT
    }

    public enum eRDServiceReadOnlyReason
    {
        NONE
    }

    public enum eUserType
    {
        UNKNOWN,
        INTERNAL,
        EXTERNAL
    }

    public enum eUserProblemType
    {
        Undefined,
        NeedChangeMasterKey,
        NeedUpdateRevokeCert,
        NeedRestore,
        ServerProblems,
        UpdateRequired,
        NeedReauthorization
    }

    public enum eResourceDeliveryStatus
    {
        NONE,
        RECEIVED,
        DOWNLOAD_REQUEST_DENY,
        DOWNLOAD_IN_PROGRESS,
        DOWNLOADED,
        SEEN,
        RECALLED,
        RECALLED_DELAYED
    }

    public enum eRDResourceInfosGetResult
    {
        FAIL_RESOURCE_NOT_FOUND = -1,
        SUCCESS = 0
    }

    /// <summary>
    /// One opening or download of a sent resource by one addressee.
    /// </summary>
    public interface iDeliveryInfo
    {
        string Addressee { get; }
        DateTime Date { get; }
        string Location { get; }
        string DeviceInfo { get; }
        eAppTypeClient AppTypeClient { get; }
        eResourceDeliveryStatus Status { get; }
    }

    /// <summary>
    /// Content kept in memory.
    /// </summary>
    public interface iStorage
    {
        bool IsEmpty { get; }
        Stream CreateStream();
        byte[] CreateByteArray();
    }

    public interface iClientId
    {
        string ServiceId { get; }
        string EmailLogin { get; }
    }

    public interface iClientInfo
    {
        iClientId ClientId { get; }
    }

    public interface iRDAAddExecutor : IDisposable
    {
        event EventHandler<RDAddStateChangeEventArgs> AddingStateChange;
        string ServiceId { get; }
        eRDAAddExecutorState State { get; }
        eRDAAddExecutorResult Result { get; }
        bool IsComplete { get; }
        bool IsSuccess { get; }
        eRDAccountAddStartResult Start();
    }

    public interface iUserService
    {
    }

    public interface iUserServices
    {
        IEnumerable<iUserService> Services { get; }
    }

    public interface iEAChangeSettingsExecutor : IDisposable
    {
        event EventHandler<EA_ChangeSettingsStateChangeEventHandlerArgs> StateChange;
        eEAChangeSettingsExecutorState State { get; }
    }
} // namespace xClientInterfaces
