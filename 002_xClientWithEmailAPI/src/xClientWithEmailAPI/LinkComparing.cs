/*
 * Matches a '|'-separated key against a link by comparing the key's third field with the link's
 * ToString text.
 */
using System;
using System.Runtime.InteropServices;
using static xClientWithEmailAPI.eCryptomail;
using xClientInterfaces;

namespace xClientWithEmailAPI
{
	internal class LinkComparing : IComparing
	{
		private iStealthLink link;

		public LinkComparing(iStealthLink _link)
		{
			link = _link;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Compare(string key)
		{
			string[] array = key.Split(new char[1] { '|' });
			// Keys with fewer than three fields, such as "a|b", never match.
			if (array.Length > 2)
			{
				string text = link.ToString();
				if (array[2] == text)
				{
					return true;
				}
			}
			return false;
		}
	}
}
