using System;
using System.Collections.Generic;

namespace xClientWithEmailTyp
{
    public interface iEmailHeader : IDisposable
    {
        String Subject { get; }
        DateTime Date { get; }
        IEnumerable<iEmailBox> From { get; }
        IEnumerable<iEmailGroup> To { get; }
        IEnumerable<iEmailGroup> CarbonCopyGroups { get; }
        IEnumerable<iEmailGroup> BlindCopyGroups { get; }
    }
}
