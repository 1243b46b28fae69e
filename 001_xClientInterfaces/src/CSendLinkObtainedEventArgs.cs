/*
 * Event data that pairs an integer Id with a link object; both are set once in the constructor and
 * are read-only afterward.
 */
using System;

namespace xClientInterfaces
{
    public class CSendLinkObtainedEventArgs: EventArgs
    {
        public CSendLinkObtainedEventArgs(int _id, iStealthLink _link)
        {
            Id = _id;
            Link = _link;
        }

        public int Id { get; }
        public iStealthLink Link { get; }
    }
} // namespace xClientInterfaces
