/*
 * Relays native lock-change notices for one remote account to managed subscribers. RaiseEvent logs
 * each notice through the owning account's logger and then fires IsLockedChange with this object
 * as sender. Disposal runs Destroy first and then always releases the NativeBlock holding the
 * native change handler, even if Destroy throws.
 */
namespace xClientWithEmailAPI {
   using System;
   using System.Collections.Generic;
   using System.Runtime.ExceptionServices;
   using global::xClientInterfaces;
   using global::xClientWithEmail;
   
   
   internal partial class eExtraLock : global::xClientInterfaces.iRDAExtraLock, iListener<xClientInterfaces.RDExtraLockChangeEventArgs> {
      
      private System.EventHandler<xClientInterfaces.RDExtraLockChangeEventArgs> isLockedChange;
      
      /// <summary>
      /// Owning account; RaiseEvent reads its Logger, so it must be set before any notice arrives.
      /// </summary>
      private eRDAccount account;
      
      private readonly NativeBlock mspExtraLockChangeHandler;
      
      private void Cleanup() {
      }
      
      public virtual event System.EventHandler<xClientInterfaces.RDExtraLockChangeEventArgs> IsLockedChange {
         // Synchronized locks this instance, so concurrent add and remove calls on IsLockedChange
         // do not overwrite each other.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add {
            this.isLockedChange = ((System.EventHandler<xClientInterfaces.RDExtraLockChangeEventArgs>)(Delegate.Combine(this.isLockedChange, value)));
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove {
            this.isLockedChange = ((System.EventHandler<xClientInterfaces.RDExtraLockChangeEventArgs>)(Delegate.Remove(this.isLockedChange, value)));
         }
      }
      
      protected virtual void raise_IsLockedChange(object value0, global::xClientInterfaces.RDExtraLockChangeEventArgs value1) {
         // The local copy keeps the invocation stable if a subscriber is removed on another thread
         // after the null check.
         System.EventHandler<xClientInterfaces.RDExtraLockChangeEventArgs> evt = this.isLockedChange;
         if ((evt != null)) {
            evt(value0, value1);
         }
      }
      
      public virtual void RaiseEvent(global::xClientInterfaces.RDExtraLockChangeEventArgs args) {
         // The message has no placeholders, so an empty argument array is passed.
         this.account.Logger.Info(" + IsLockedChange()", new object[0]);
         this.raise_IsLockedChange(this, args);
      }
      
      public eRDAccount Account {
         get {
            return this.account;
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
               this.mspExtraLockChangeHandler.Dispose();
            }
         }
      }
      
      public void Dispose() {
         this.Dispose(true);
         System.GC.SuppressFinalize(this);
      }
   }
}
