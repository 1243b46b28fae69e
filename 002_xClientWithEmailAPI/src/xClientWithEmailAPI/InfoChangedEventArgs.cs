/*
 * It has no fields, so handlers learn only that the event fired.
 */
using System;
using xClientInterfaces;

namespace xClientWithEmailAPI
{
	internal class InfoChangedEventArgs : EventArgs
	{
		public InfoChangedEventArgs()
		{
		}
	}
}
