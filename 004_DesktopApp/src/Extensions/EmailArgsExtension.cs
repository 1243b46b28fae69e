/*
 * A generic EventArgs carries one read-only value, and a factory method lets the type argument be
 * inferred from that value.
 */
using System;

namespace DesktopApp.Extensions
{
    public class EventArgs<T> : EventArgs
    {
        public T Value { get; }

        public EventArgs(T value)
        {
            Value = value;
        }
    }

    public static class EmailArgsExtension
    {
        public static EventArgs<T> CreateArgs<T>(T value)
        {
            return new EventArgs<T>(value);
        }
    }
}
