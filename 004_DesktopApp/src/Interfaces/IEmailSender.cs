/*
 * Sending contract built on IProcess. SendState moves through SendStateEnum values, from Undefined
 * and InProcess to a failure reason or Success, and the interface also exposes the obtained link,
 * subject, send date and failed recipients.
 */
using System;
using System.Collections.Generic;

using xClientInterfaces;




namespace DesktopApp.Interfaces
{
	public enum SendStateEnum
	{
		Undefined,
		InProcess,
		AccountEmpty,
		AccountFailed,
		RecipientsEmpty,
		RecipientsFailed,
		RecipientsPhonesRequired,
		Success
	}
	interface IEmailSender:IProcess
	{
		SendStateEnum						SendState { get; }

		iStealthLink						ObtainedLink {get;}
		
		string								Subject { get; }

		DateTime							SentDate { get; }
		IEnumerable<iCryptomailAddress>		FailedRecipients { get; }
	}
}
