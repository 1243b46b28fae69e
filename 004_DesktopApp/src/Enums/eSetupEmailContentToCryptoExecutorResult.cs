/*
 * Result of loading mail content into the crypto executor, including a recall-date failure.
 */
namespace DesktopApp.Enums
{
	enum eSetupEmailContentToCryptoExecutorResult
	{
		SUCCESS,
		FAIL,
		FAIL_SETUP_RECALL_DT
	}
}
