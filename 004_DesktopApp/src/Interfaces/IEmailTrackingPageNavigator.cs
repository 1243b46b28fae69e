/*
 * Navigation contract that opens and closes the tracking detail and timeline pages.
 */
using DesktopApp.ViewModels.EmailReading.EmailOptionsTabs;


namespace DesktopApp.Interfaces
{
	interface IEmailTrackingPageNavigator
	{
		void					OpenDetails			(eReadingEmailTrackingClientItemVM _vm);
		void					OpenTimeLine		();

		void					CloseDetails		();
		void					CloseTimeLine		();
	}
}
