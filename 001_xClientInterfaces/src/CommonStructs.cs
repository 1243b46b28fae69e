/*
 * Value types for settings, service domains and crash reporting. Each has settable properties and
 * a ToString that prints them as name:value pairs inside braces.
 */
namespace xClientInterfaces
{
    /// <summary>
    /// Because this is a struct, a default instance has UseExtraLock false and
    /// DropAuthorizationTimeout OFF.
    /// </summary>
    public struct sSettings
    {
        public bool UseExtraLock { get; set; }
        public eDropAuthorizationTimeout DropAuthorizationTimeout { get; set; }

        public override string ToString()
        {
            // The doubled braces produce literal braces, giving for example {UseExtraLock:True,
            // DropAuthorizationTimeout:OFF}.
            return $"{{UseExtraLock:{UseExtraLock}, DropAuthorizationTimeout:{DropAuthorizationTimeout}}}";
        }
    }

    public struct sUserServiceDomain
    {
        public string Domain { get; set; }
        public string Description { get; set; }
        public bool IsPrefered { get; set; }

        public override string ToString()
        {
            // String members are wrapped in single quotes, and a null one interpolates as empty
            // text, so a null Domain prints as Domain:''.
            return $"{{Domain:'{Domain}', Description:'{Description}', IsPrefered:{IsPrefered}}}";
        }
    }

    public struct sCrashReportSettings
    {
        public bool Enabled { get; set; }
        public bool OnlyWithWifi { get; set; }
        public bool SendAutomatically { get; set; }

        public override string ToString()
        {
            return $"{{Enabled:{Enabled}, OnlyWithWifi:{OnlyWithWifi}, SendAutomatically:{SendAutomatically}}}";
        }
    }

    public struct sCrashReportInfo
    {
        public string DeviceName { get; set; }
        public eUserProblemType ProblemType { get; set; }
        public string ProblemDescription { get; set; }
        public string PathToDump { get; set; }

        public override string ToString()
        {
            return $"{{DeviceName:'{DeviceName}', ProblemType:{ProblemType}, ProblemDescription:'{ProblemDescription}', PathToDump:'{PathToDump}'}}";
        }
    }
} // namespace xClientInterfaces
