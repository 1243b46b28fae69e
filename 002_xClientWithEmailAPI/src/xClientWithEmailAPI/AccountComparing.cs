/*
 * Matches a '|'-separated key against an account: the first field must equal its email login and
 * the second its service id.
 */
using System;
using System.Runtime.InteropServices;
using static xClientWithEmailAPI.eCryptomail;
using xClientInterfaces;

namespace xClientWithEmailAPI
{
	internal class AccountComparing : IComparing
	{
		private iRDAccount account;

		public AccountComparing(iRDAccount _account)
		{
			account = _account;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Compare(string key)
		{
			string[] array = key.Split(new char[1] { '|' });
			// A key with no '|', such as "user@x", has one field and never matches; "user@x|s1|L"
			// matches login user@x with service s1, case-sensitively.
			if (array.Length > 1)
			{
				string emailLogin = ((iClientInfo)account).ClientId.EmailLogin;
				if (array[0] == emailLogin)
				{
					string serviceId = ((iClientInfo)account).ClientId.ServiceId;
					if (array[1] == serviceId)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
