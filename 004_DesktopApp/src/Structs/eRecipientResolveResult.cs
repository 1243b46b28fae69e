/*
 * Holds the text that could not be resolved plus the resolved entries; the list is stored by
 * reference.
 */
using System.Collections.Generic;

namespace DesktopApp.Structs
{
    internal struct eRecipientResolveResult
    {
        public eRecipientResolveResult(string _notResolvedString, List<string> _resolved)
        {
            NotResolvedString = _notResolvedString;
            Resolved          = _resolved;
        }

        public string NotResolvedString { get; }

        public List<string> Resolved { get; }
    }
}
