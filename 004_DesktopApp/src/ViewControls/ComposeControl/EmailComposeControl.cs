/*
 * Compose control callbacks for state changes, upload rate, loading stage and address resolution,
 * plus a generic factory that creates an eMailViewControlBase subtype from mail item info.
 */
using DesktopApp.Enums;
using DesktopApp.Structs;
using DesktopApp.ViewControls.MailViewControlBase;




namespace DesktopApp.ViewControls.ComposeControl
{
	delegate void StateChangedHandler(eComposeControlState _oldState, eComposeControlState _newState);
	delegate void eCompleteUploadRateChangedHandle(float _rate);
	delegate void LoadingStageChangedHandler(eComposeControlLoadingStage _stage);

	delegate void eAllAddresseResolveProcessHandler();

	interface IMailControlFactory<T> where T : eMailViewControlBase
	{
		T Create(eMailItemInfo _mailItemInfo);
	}
}
