/*
 * WebSocket message types. Every message has an app type and a version, and responses add a type
 * and a result. AddressInfo writes its State to JSON as the enum name.
 */
using System;
using Newtonsoft.Json;

using xClientInterfaces;

namespace DesktopApp.Services
{
	public struct AddressInfo
	{
		public string Email;
		[JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
		public eCryptomailAddressState State;
	}
	
	interface IWSMessage
	{
		eWSAppType AppType { get; }
		Version Version { get; }
	}
	interface IWSResponceMessage : IWSMessage
	{
		eWSResponceType Type { get; }
		eWSResponceResult Result { get; }
	}
}
