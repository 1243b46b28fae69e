/*
 * Read access to a mail item using the try pattern. Each method returns false when the value is
 * unavailable and hands back the data or a single part through its out parameter.
 */
using System.Collections.Generic;

using DesktopApp.Structs;



namespace DesktopApp.Interfaces
{
	interface IMail
	{
		bool	TryGetData				(out eMailItem _mailItem);

		bool	TryGetSubject			(out string subject);
		bool	TryGetHTMLBody			(out string _body);
		bool	TryGetRecipients		(out eRecipientContainer _recipients);
		bool	TryGetAttachments		(out List<ViewModels.EmailComposing.eComposeAttachmentVM> _attachments);
	}
}
