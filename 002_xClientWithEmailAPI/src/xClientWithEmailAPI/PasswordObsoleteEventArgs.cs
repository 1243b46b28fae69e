/*
 * Payload-free event arguments: the event firing is the whole signal.
 */
using System;
using xClientInterfaces;

namespace xClientWithEmailAPI
{
	internal class PasswordObsoleteEventArgs : EventArgs
	{
		public PasswordObsoleteEventArgs()
		{
		}
	}
}
