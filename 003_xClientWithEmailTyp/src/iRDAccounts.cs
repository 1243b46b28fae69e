using System;
using System.Collections.Generic;

namespace xClientWithEmailTyp
{
    public interface iRDAccounts
    {
        event EventHandler<RDEventArgs> AddComplete;
        event EventHandler<RDEventArgs> RemoveComplete;
        IEnumerable<iRDAccount> Items { get; }
        eRDAccountAddStartResult Add( String service );
        eRDAccountRemoveStartResult Remove( String service );
        iRDAccount Find( String service );
    }
}
