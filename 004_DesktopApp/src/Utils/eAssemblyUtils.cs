/*
 * Provides build labels: the configuration name is empty unless asked for, then "Release", and the
 * branch name is always empty.
 */
namespace DesktopApp.Utils
{
    public static class eAssemblyUtils
    {
        public static string GetConfigurationName(bool _showReleaseConigurationName = false)
        {
            var builtinfo = "";
            if (!_showReleaseConigurationName)
            {
                return builtinfo;
            }

            return builtinfo + "Release";
        }

        public static string GetBranchName()
        {
            return "";
        }
    }
}
