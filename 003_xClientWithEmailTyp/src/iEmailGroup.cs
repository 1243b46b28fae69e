using System;
using System.Collections.Generic;

namespace xClientWithEmailTyp
{
    public interface iEmailGroup : IDisposable
    {
        String Name { get; }
        IEnumerable<iEmailBox> Addresses { get; }
    }
}
