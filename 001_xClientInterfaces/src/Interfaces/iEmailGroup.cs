using System;
using System.Collections.Generic;

namespace xClientInterfaces
{
    public interface iEmailGroup : IDisposable
    {
        String Name { get; }
        IEnumerable<iEmailBox> Addresses { get; }
    }
}
