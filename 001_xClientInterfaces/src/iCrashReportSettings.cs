/*
 * Exposes three read-only crash report flags; because implementers are IDisposable, whoever holds
 * one can dispose it.
 */
using System;

namespace xClientInterfaces
{
    public interface iCrashReportSettings : IDisposable
    {
        bool Enabled { get; }

        bool OnlyWithWifi { get; }

        bool SendAutomatically { get; }
    }
}
