/*
 * Maps library-initialization and client-creation failure codes to localized resource strings for
 * display. LocalizeClientInitFail chooses by the create result and, only for a client API
 * initialization failure, hands the library result to LocalizeLibraryInitResult. Codes without
 * their own resource fall back to the generic error text with the numeric code appended.
 */
using xClientInterfaces;
using static DesktopApp.Properties.Resources;

namespace DesktopApp.Localization
{
	internal static class eResourceLocalizator
	{
		private static string LocalizeLibraryInitResult(eLibraryInitResult _initresult)
		{
			switch (_initresult)
			{
				case eLibraryInitResult.FAIL_SYSTEM_ERROR:
					return Err_FAIL_SYSTEM_ERROR;
				case eLibraryInitResult.FAIL_NO_FREE_SPACE_AVAILABLE_ON_LOG_DISK:
					return Err_FAIL_NO_FREE_SPACE_AVAILABLE_ON_LOG_DISK;
				case eLibraryInitResult.FAIL_LOG_PATH_LENGTH_TOO_LONG:
					return Err_FAIL_LOG_PATH_LENGTH_TOO_LONG;
				case eLibraryInitResult.FAIL_LOG_PATH_NOT_ACCESSIBLE:
					return Err_FAIL_LOG_PATH_NOT_ACCESSIBLE;
				case eLibraryInitResult.FAIL_NO_FREE_SPACE_AVAILABLE_ON_WORK_DISK:
					return Err_FAIL_NO_FREE_SPACE_AVAILABLE_ON_WORK_DISK;
				case eLibraryInitResult.FAIL_WORK_PATH_LENGTH_TOO_LONG:
					return Err_FAIL_WORK_PATH_LENGTH_TOO_LONG;
				case eLibraryInitResult.FAIL_WORK_PATH_NOT_ACCESSIBLE:
					return Err_FAIL_WORK_PATH_NOT_ACCESSIBLE;

				default:
					// An unlisted code such as 42 produces the generic error text followed by "
					// (42)".
					return $@"{Localization_AnErrorHasOccured} ({(int)_initresult})";
			}
		}

		internal static string LocalizeClientInitFail(eLibraryInitResult _initresult, eClientCreateResult _createResult)
		{
			switch (_createResult)
			{
				case eClientCreateResult.FAIL_DB_INITIALIZATION:
					return Err_FAIL_DB_INITIALIZATION;
				case eClientCreateResult.FAIL_CLIENT_API_INITIALIZATION:
					return LocalizeLibraryInitResult(_initresult);
			}

			return $@"{Localization_AnErrorHasOccured} ({(int)_createResult})";
		}
	}
}
