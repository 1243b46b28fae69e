/*
 * Keeps a managed list of remote accounts over a native accounts pointer and reports native
 * removal notices to managed subscribers. When a removal notice arrives through RaiseEvent, it is
 * logged and passed to RemoveComplete subscribers. Then the matching cached account is dropped
 * from the list and disposed. The Items getter calls UpdateItems before every read, and
 * GetAddExecutor hands out executors that keep a reference back to this object. Disposal runs
 * Destroy and then always releases the removal handler handle.
 */
namespace xClientWithEmailAPI {
   using System;
   using System.Collections.Generic;
   using System.Runtime.ExceptionServices;
   using global::xClientInterfaces;
   using global::xClientWithEmail;
   
   
   internal partial class eRDAccounts : global::xClientInterfaces.iRDAccounts, iListener<RDRemoveCompleteEventArgs>, System.IDisposable {
      
      private System.EventHandler<xClientInterfaces.RDEventArgs> removeComplete;
      
      /// <summary>
      /// Cache returned by Items, refreshed by UpdateItems on each read; RaiseEvent removes and
      /// disposes entries from it, so an account taken from an earlier enumeration may already be
      /// disposed.
      /// </summary>
      private System.Collections.Generic.List<eRDAccount> items;
      
      private unsafe xClientWithEmail.iRDAccounts* rdAccounts;
      
      private readonly RemoveHandlerHandle mspRemoveHandler;
      
      private bool isDisposed;
      
      private xClientInterfaces.iLogger logger;
      
      public virtual event System.EventHandler<xClientInterfaces.RDEventArgs> RemoveComplete {
         // Synchronized locks this instance, so concurrent subscribe and unsubscribe calls cannot
         // lose each other's Combine or Remove result.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add {
            this.removeComplete = ((System.EventHandler<xClientInterfaces.RDEventArgs>)(Delegate.Combine(this.removeComplete, value)));
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove {
            this.removeComplete = ((System.EventHandler<xClientInterfaces.RDEventArgs>)(Delegate.Remove(this.removeComplete, value)));
         }
      }
      
      protected virtual void raise_RemoveComplete(object value0, global::xClientInterfaces.RDEventArgs value1) {
         // Copying the field to a local means an unsubscribe on another thread between the null
         // check and the call cannot null the delegate being invoked.
         System.EventHandler<xClientInterfaces.RDEventArgs> evt = this.removeComplete;
         if ((evt != null)) {
            evt(value0, value1);
         }
      }
      
      public virtual global::xClientInterfaces.iRDAAddExecutor GetAddExecutor(string service) {
         this.Logger.Info("> GetAddExecutor({0})", service);
         return new eRDAddExecutor(service, this);
      }
      
      public virtual System.Collections.Generic.IEnumerable<global::xClientInterfaces.iRDAccount> Items {
         get {
            this.UpdateItems();
            return items;
         }
      }
      
      public virtual void RaiseEvent(RDRemoveCompleteEventArgs args) {
         this.Logger.Info(" + RemoveComplete(service:{0})", args.Service);
         // Subscribers run before the cached account is removed, so during the callback it is
         // still in items and not yet disposed.
         this.raise_RemoveComplete(this, args);
         // The search is skipped when the list was never filled or is empty; Find returns only the
         // first match, so at most one account is removed per notice.
         if (((this.items != null) && (this.items.Count > 0))) {
            FindRdAccountPredicate by = new FindRdAccountPredicate(args.Service);
            eRDAccount account = this.items.Find(new System.Predicate<eRDAccount>(by.IsMatch));
            if ((account != null)) {
               this.items.Remove(account);
               account.Dispose();
            }
         }
      }
      
      public unsafe xClientWithEmail.iRDAccounts* RdAccounts() {
         return this.rdAccounts;
      }
      
      private xClientInterfaces.iLogger Logger {
         get {
            if (this.logger == null) {
               xClientInterfaces.iLogManager logManager = eClientManager.GetLogManager();
               // The counter value read before the increment numbers this logger, so successive
               // instances that create a logger get 0, then 1, and so on.
               this.logger = logManager.GetLogger(xClientInterfaces.eLogTypes.eLogRdAccounts, Module1.RdAccountsLoggerCounter++);
            }
            return this.logger;
         }
      }
      
      [HandleProcessCorruptedStateExceptions()]
      protected virtual void Dispose(bool disposing) {
         // Disposer
         if ((disposing == true)) {
            try {
               this.Destroy();
            }
            finally {
               this.mspRemoveHandler.Dispose();
            }
         }
      }
      
      public void Dispose() {
         this.Dispose(true);
         System.GC.SuppressFinalize(this);
      }
   }
}
