/*
 * Defines the JSON messages exchanged over the local WebSocket bridge. Incoming text is
 * deserialized into the base WSMessage. When the JSON has no version, the constructor fills in the
 * running app's version. Outgoing replies derive from WSResponceMessage, which adds a response
 * type and a Result that is computed on every read by the overridable GetResult. Subclasses return
 * FAIL when their payload is missing or invalid, and OK otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

using DesktopApp.Utils;

namespace DesktopApp.Services
{
	public class WSMessage : IWSMessage
	{
		public eWSAppType AppType { get; }
		public Version Version { get; protected set; }
		public string Command { get; }

		/// <summary>
		/// Json.NET uses this constructor for incoming messages, matching its parameters to JSON
		/// property names.
		/// </summary>
		[JsonConstructor]
		protected WSMessage(eWSAppType appType = eWSAppType.DESKTOP_WINDOWS, Version version = null, string command = null)
		{
			AppType = appType;
			Version = version ?? App.CurrentEx.Version;
			Command = command;
		}
	}

	abstract class WSResponceMessage : WSMessage, IWSResponceMessage
	{
		public eWSResponceType Type { get; }
		/// <summary>
		/// Evaluated on every read, so it reflects the properties' current values.
		/// </summary>
		public eWSResponceResult Result => GetResult();
		protected WSResponceMessage(eWSResponceType type)
			: base(eWSAppType.DESKTOP_WINDOWS)
		{
			Type = type;
		}

		protected virtual eWSResponceResult GetResult()
		{
			return eWSResponceResult.OK;
		}
	}

	class WSCancelMessage : WSResponceMessage
	{
		public WSCancelMessage() : base(eWSResponceType.Cancel) { }
	}
	class WSCheckVersionMessage : WSResponceMessage
	{
		public WSCheckVersionMessage(Version version) : base(eWSResponceType.CheckVersion)
		{
			// Replaces the version set by the base constructor; a null version makes Result FAIL.
			Version = version;
		}

		protected override eWSResponceResult GetResult()
		{
			//--> input data
			if (Version == null)
				return eWSResponceResult.FAIL;
			//<--

			return base.GetResult();
		}
	}
	class WSFailRecipientsMessage : WSResponceMessage
	{
		[JsonRequired]
		IEnumerable<AddressInfo> FailedRecipients { get; }
		public WSFailRecipientsMessage(IEnumerable<AddressInfo> failedRecipients)
			: base(eWSResponceType.FailRecipients)
		{
			// ToList takes a snapshot of the recipients at construction; a null sequence throws
			// here.
			FailedRecipients = failedRecipients.ToList();
		}
	}
	class WSObtainedLinkMessage : WSResponceMessage
	{
		/// <summary>
		/// Each read builds a new instance with no link whose Result is CANCELLED.
		/// </summary>
		public static WSObtainedLinkMessage Cancelled => new WSObtainedLinkMessage
		{
			result = eWSResponceResult.CANCELLED
		};

		[JsonConstructor]
		WSObtainedLinkMessage() : base(eWSResponceType.ObtainedLink) { }

		public WSObtainedLinkMessage(string subject, DateTime sent, xClientInterfaces.iStealthLink link)
			: base(eWSResponceType.ObtainedLink)
		{
			Subject = subject;
			Sent = sent;
			this.link = link;
			// Result is fixed at construction: FAIL when there is no link, otherwise OK.
			result = (link == null) ? eWSResponceResult.FAIL : base.GetResult();
		}

		public string Subject { get; }
		public DateTime Sent { get; }
		public string Link => link?.Value;

		protected override eWSResponceResult GetResult()
		{
			return result;
		}

		xClientInterfaces.iStealthLink link;
		eWSResponceResult result;
	}
	class WSAccountMessage : WSResponceMessage
	{
		public WSAccountMessage() : base(eWSResponceType.AccountLogin)
		{
		}

		[JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
		public xClientInterfaces.eUserType AccountType { get; set; }
		public string Account { get; set; }
		public string Service { get; set; }

		/// <summary>
		/// FAIL when Account is not a valid address or Service is null or empty; otherwise OK.
		/// </summary>
		protected override eWSResponceResult GetResult()
		{
			//--> input data
			if (!DesktopApp.Extensions.eEmailExtension.IsValidAddress(Account))
				return eWSResponceResult.FAIL;
			if (string.IsNullOrEmpty(Service))
				return eWSResponceResult.FAIL;
			//<--

			return base.GetResult();
		}
	}
	class WSServicesMessage : WSResponceMessage
	{
		public WSServicesMessage(IEnumerable<string> services) : base(eWSResponceType.ServiceList)
		{
			// Copies the service names into an array at construction.
			Services = services.ToArray();
		}

		public string[] Services { get; }

		protected override eWSResponceResult GetResult()
		{
			//--> input data
			if (Services == null)
				return eWSResponceResult.FAIL;
			//<--

			return base.GetResult();
		}
	}
}
