/*
 * An empty EventArgs subclass whose constructor does nothing, so it carries no data.
 */
using System;
using xClientInterfaces;

namespace xClientWithEmailAPI
{
	internal class LogoutCompleteEventArgs : EventArgs
	{
		public LogoutCompleteEventArgs()
		{
		}
	}
}
