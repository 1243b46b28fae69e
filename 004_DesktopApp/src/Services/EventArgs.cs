/*
 * Generic event arguments carrying two read-only values, set once in the constructor.
 */
using System;

namespace DesktopApp.Services
{
	public class EventArgs<T1, T2> : EventArgs
	{
		public T1 FirstValue { get; }
		public T2 SecondValue { get; }
		public EventArgs(T1 firstValue, T2 secondValue)
		{
			FirstValue = firstValue;
			SecondValue = secondValue;
		}
	}
}
