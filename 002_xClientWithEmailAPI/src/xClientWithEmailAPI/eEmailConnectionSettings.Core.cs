/*
 * The half of eEmailConnectionSettings that allocates and frees its native config structure, and
 * converts settings to and from the core's form.
 */
using System;
using System.Runtime.InteropServices;
using xClientInterfaces;
using xClientWithEmail;
using EEmailConnectionConfig = xClientWithEmail.eEmailConnectionConfig;

namespace xClientWithEmailAPI
{
	internal partial class eEmailConnectionSettings
	{
		public unsafe eEmailConnectionSettings(string server, ushort port, eConnectionEncryption encryption)
		{
			this.settings = (EEmailConnectionConfig*)Native.Alloc(sizeof(EEmailConnectionConfig));
			NativeString.Assign(&this.settings->Server, server);
			Port = port;
			Encryption = encryption;
		}

		~eEmailConnectionSettings()
		{
			FinalizeSettings();
		}

		private unsafe void ReleaseSettings()
		{
			if (this.settings != null)
			{
				NativeString.Assign(&this.settings->Server, null);
				Native.Free(this.settings);
				this.settings = null;
			}
			isDisposed = true;
		}

		internal static ConnectionData ToData(iEmailConnectionSettings settings)
		{
			return settings == null ? null : new ConnectionData { Server = settings.Server, Port = settings.Port, Encryption = settings.Encryption };
		}

		internal static iEmailConnectionSettings FromData(ConnectionData data)
		{
			return data == null ? null : new eEmailConnectionSettings(data.Server, data.Port, data.Encryption);
		}
	}
}
