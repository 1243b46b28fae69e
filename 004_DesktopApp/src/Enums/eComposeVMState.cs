/*
 * View-model states for composing, from editing through the waits and loading steps to completing
 * or failing.
 */
namespace DesktopApp.Enums
{
	enum eComposeVMState
	{
		EDIT,
		WATING_BROWSER_DATA_BEFORE_COMPLETE,
		WAIT_SMTP_CONNECTION,
		WAIT_SENDER_AUTH_TOKEN,
		SETTING_SENDER_AUTH_TOKEN,
		PREPARE_UPLOADING,
		LOADING_RECIPIENTS,
		WAIT_SET_EXTERNAL_PHONE_NUMBER,
		SETTING_PHONE_NUMBERS,
		LOADING_DATA,
		COMPLETING,
		COMPLETING_FAIL
	}
}
