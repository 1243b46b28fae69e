/*
 * Reads and writes connection settings directly in a native config structure through a raw
 * pointer. The server string starts at the pointer itself; the port and the encryption are the
 * structure's next fields. NativeModule converts the encryption between its
 * native and managed enums, in both directions.
 */
using System;
using System.Runtime.ExceptionServices;
using xClientInterfaces;
using EEmailConnectionConfig = xClientWithEmail.eEmailConnectionConfig;
using EEncryption = xEmail.eEncryption;
using StdString = NativeString;

namespace xClientWithEmailAPI
{
	internal partial class eEmailConnectionSettings : iEmailConnectionSettings
	{
		private unsafe EEmailConnectionConfig* settings;

		private bool isDisposed;

        public override string ToString()
		{
			return $"{{Server:'{Server}', Port:{Port}, Encryption:{Encryption}}}";
		}

		public virtual unsafe bool IsValid()
		{
			return NativeModule.IsConfigValid(this.settings);
		}

		private void FinalizeSettings()
		{
			ReleaseSettings();
		}

		/// <summary>
		/// Server has no setter, so only the port and encryption can be changed through this
		/// wrapper.
		/// </summary>
		public virtual unsafe string Server => NativeModule.Convert((StdString*)(byte*)this.settings);

        public virtual unsafe ushort Port
		{
			get
			{
				return this.settings->Port;
			}
			// The setter writes straight into native memory, so native code sees the new port at
			// once, without range or validity checks.
			set
			{
				this.settings->Port = value;
			}
		}

		public virtual unsafe eConnectionEncryption Encryption
		{
			get
			{
				return NativeModule.Convert(this.settings->Encryption);
			}
			set
			{
				this.settings->Encryption = NativeModule.Convert(value);
			}
		}

		public unsafe EEmailConnectionConfig* Settings => this.settings;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool A_0)
		{
			// Both paths call ReleaseSettings, so finalization releases the native config just as
			// Dispose does.
			if (A_0)
			{
				ReleaseSettings();
			}
			else
			{
				ReleaseSettings();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
