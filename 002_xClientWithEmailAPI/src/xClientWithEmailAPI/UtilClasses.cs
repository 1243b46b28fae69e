/*
 * Holds client settings and crash-report settings as managed objects that can be built from native
 * structs, plus an event-args type for an add-complete notification. Each settings class can be
 * built from plain booleans or from a pointer to the matching native struct, where any nonzero
 * flag byte becomes true. The U1 marshalling attributes keep each bool as a single byte when it
 * crosses to or from native code. Dispose(true) runs the virtual hook and then suppresses
 * finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace xClientWithEmailAPI
{
    /// <summary>
    /// Holds the extra-lock flag and the drop-authorization timeout; the timeout has only a getter,
    /// so it is fixed once constructed.
    /// </summary>
    class eSettings : xClientInterfaces.iSettings
    {
        /// <summary>
        /// The useFingerprint argument is stored as UseExtraLock, so both names refer to the same
        /// flag.
        /// </summary>
        public eSettings([MarshalAs(UnmanagedType.U1)] bool useFingerprint, xClientInterfaces.eDropAuthorizationTimeout timeout)
        {
            UseExtraLock = useFingerprint;
            dropAuthorizationTimeout = timeout;
        }

        /// <summary>
        /// The pointer is dereferenced directly, so it must be valid and non-null; a native flag
        /// byte of 2, for example, still yields true.
        /// </summary>
        public unsafe eSettings(xClientWithEmail.eSettings* settings)
        {
            UseExtraLock = settings->UseExtraLock != 0;
            // The native timeout value goes through the conversion helper to become the managed
            // enum rather than being cast.
            dropAuthorizationTimeout = Module1.ToManagedDropAuthorizationTimeout(settings->DropAuthorizationTimeout);
        }

        public override string ToString()
        {
            // Prints UseExtraLock under the UseFingerprint label, e.g. "UseFingerprint:True,
            // DropAuthorizationTimeout:" followed by the enum name.
            return String.Format("UseFingerprint:{0}, DropAuthorizationTimeout:{1}",
                UseExtraLock,
                DropAuthorizationTimeout);
        }

        public virtual xClientInterfaces.eDropAuthorizationTimeout DropAuthorizationTimeout
        {
            get
            {
                return this.dropAuthorizationTimeout;
            }
        }

        public virtual bool UseExtraLock
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.useExtraLock;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.useExtraLock = value;
            }
        }

        /// <summary>
        /// Overridable cleanup hook that Dispose calls with disposing set to true; the attribute
        /// allows corrupted-state exceptions to be caught within this method.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private xClientInterfaces.eDropAuthorizationTimeout dropAuthorizationTimeout;

        private bool useExtraLock;
    }

    class eCrashReporterSettings : xClientInterfaces.iCrashReportSettings
    {
        public eCrashReporterSettings([MarshalAs(UnmanagedType.U1)] bool enabled, [MarshalAs(UnmanagedType.U1)] bool onlyWithWifi, [MarshalAs(UnmanagedType.U1)] bool sendAutomatically)
        {
            Enabled = enabled;
            OnlyWithWifi = onlyWithWifi;
            SendAutomatically = sendAutomatically;
        }

        /// <summary>
        /// Reads the struct as three consecutive bytes: offset 0 is Enabled, 1 is OnlyWithWifi and
        /// 2 is SendAutomatically, each nonzero byte mapping to true; the pointer must be valid and
        /// non-null.
        /// </summary>
        public unsafe eCrashReporterSettings(xClientWithEmail.eCrashReportSettings* settings)
        {
            Enabled = *(byte*)settings != 0;
            OnlyWithWifi = *(byte*)((long)settings + 1) != 0;
            SendAutomatically = *(byte*)((long)settings + 2) != 0;
        }

        public virtual bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.enabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.enabled = value;
            }
        }

        public virtual bool OnlyWithWifi
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.onlyWithWifi;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.onlyWithWifi = value;
            }
        }

        public virtual bool SendAutomatically
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.sendAutomatically;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.sendAutomatically = value;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool enabled;
        private bool onlyWithWifi;
        private bool sendAutomatically;
    }

    /// <summary>
    /// Event arguments for an add-complete event that only pass the service name on to the base
    /// class.
    /// </summary>
    class RDAddCompleteEventArgs : xClientInterfaces.RDEventArgs
    {
        public RDAddCompleteEventArgs(string service)
            : base(service)
        {
        }
    }
}
