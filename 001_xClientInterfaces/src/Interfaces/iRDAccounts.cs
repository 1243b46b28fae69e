/*
 * Accounts keyed by service name, with lookup, removal, and an executor for adding one.
 */
using System;
using System.Collections.Generic;

namespace xClientInterfaces
{
    public interface iRDAccounts
    {
        event EventHandler<RDEventArgs> RemoveComplete;
        IEnumerable<iRDAccount> Items { get; }
        /// <summary>
        /// Removal returns a start result, and RemoveComplete reports when it has finished.
        /// </summary>
        eRDAccountRemoveStartResult Remove( String service );
        iRDAccount Find( String service );
        iRDAAddExecutor GetAddExecutor( String service );
    }
}
