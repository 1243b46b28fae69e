/*
 * Enums for WebSocket traffic. The three marked with StringEnumConverter are written to JSON as
 * names, not numbers. RecipientTypeEnum has no converter attribute of its own.
 */
using Newtonsoft.Json;

namespace DesktopApp.Services
{
	public enum RecipientTypeEnum
	{
		Originator,
		TO,
		CC,
		BCC
	}

	[JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
	public enum eWSResponceType
	{
		/// <summary>
		/// Cancel is -1, and the others are numbered 0 to 4 explicitly.
		/// </summary>
		Cancel = -1,
		CheckVersion = 0,
		AccountLogin = 1,
		ServiceList = 2,
		ObtainedLink = 3,
		FailRecipients = 4,
	}
	[JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
	public enum eWSResponceResult
	{
		OK,
		FAIL,
		CANCELLED
	}
	[JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
	public enum eWSAppType
	{
		/// <summary>
		/// INVALID is -1 and OUTLOOK_ADDIN is 0; the rest count up, so MSTEAMS_APP is 5.
		/// </summary>
		INVALID = -1,
		OUTLOOK_ADDIN = 0,
		DESKTOP_WINDOWS,
		DESKTOP_MACOSX,
		MOBILE_IOS,
		MOBILE_ANDROID,
		MSTEAMS_APP
	};
}
