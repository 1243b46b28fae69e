/*
 * Compose control states: editing, connection and token waits, recipient and crypto loading,
 * sending, failures and discard.
 */
namespace DesktopApp.Enums
{
	enum eComposeControlState
	{
		EDIT,
		WAIT_SMTP_CONNECTION,
		WAIT_SENDER_AUTH_TOKEN,
		SETTING_SENDER_AUTH_TOKEN,
		WAIT_EXECUTOR_LOADING,
		CREATING_EXECUTOR_FAIL,
		LOADING_RECIPIENTS,
		WAIT_SET_EXTERNAL_PHONE_NUMBER,
		SETTING_PHONE_NUMBERS,
		LOADING_CRYPTO_DATA,
		LOAD_DATA_TO_EXECUTOR_FAIL,
		COMPLETING_FAIL,
		EMAIL_SENDING,
		EMAIL_SENT,
		DISCARDED,
	}
}
