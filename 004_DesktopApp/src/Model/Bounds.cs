/*
 * A mutable integer rectangle whose all-zero default value counts as empty.
 */
using System;

namespace DesktopApp.Model
{
    public struct Bounds
    {
        public int Left;
        public int Top;
        public int Width;
        public int Height;

        public static Bounds Empty { get; } = new Bounds();

        /// <summary>
        /// Equality is the default struct comparison over all four fields, so only left 0, top 0,
        /// width 0, height 0 is empty.
        /// </summary>
        public bool IsEmpty => Equals(Empty);

        public override string ToString()
        {
            return IsEmpty ? "Empty" : String.Format($"left:{Left}, top:{Top}, width:{Width}, height:{Height}");
        }
    }
}
