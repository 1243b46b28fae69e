/*
 * Carries a settings-change request executor for simple authentication and relays its native
 * state-change notices to managed code. Each notice arriving through RaiseEvent is logged with its
 * current and previous states and passed to StateChange subscribers with this object as sender.
 * Executor exposes the native handle held by mspChangeSettingsExecutor. Disposal runs Destroy,
 * then releases the change handler handle and finally the executor handle.
 */
namespace xClientWithEmailAPI {
   using System;
   using System.Runtime.ExceptionServices;
   using global::xClientInterfaces;
   using global::xClientWithEmail;
   
   
   internal partial class eEAChangeSettingsExecutorSimpleAuth : global::xClientInterfaces.iEAChangeSettingsExecutor, iListener<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> {
      
      private System.EventHandler<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> stateChange;
      
      /// <summary>
      /// Native executor handle behind the Executor property; it is released last during disposal.
      /// </summary>
      private readonly ChangeSettingsExecutorHandle mspChangeSettingsExecutor;
      
      private readonly ChangeSettingsHandlerHandle mspChangeSettingsHandler;
      
      private xClientInterfaces.iLogger logger;
      
      private bool isDisposed;
      
      public event System.EventHandler<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> StateChange {
         // Synchronized locks this instance, so concurrent subscriptions cannot drop one another.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add {
            this.stateChange = ((System.EventHandler<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs>)(Delegate.Combine(this.stateChange, value)));
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove {
            this.stateChange = ((System.EventHandler<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs>)(Delegate.Remove(this.stateChange, value)));
         }
      }
      
      protected void raise_StateChange(object value0, global::xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs value1) {
         System.EventHandler<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> evt = this.stateChange;
         if ((evt != null)) {
            evt(value0, value1);
         }
      }
      
      public virtual void RaiseEvent(global::xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs args) {
         // The {0,-14} and {1,-14} formats pad each state left-aligned to 14 characters so
         // consecutive log lines line up; a 5-character state name is followed by 9 spaces.
         this.Logger.Info(" + RaiseStateChange(curr:{0,-14}, prev:{1,-14})", args.CurrState, args.PrevState);
         // The delegate is read once into a local, so an unsubscribe on another thread after the
         // check cannot make the call hit null.
         System.EventHandler<xClientInterfaces.EA_ChangeSettingsStateChangeEventHandlerArgs> evt = this.stateChange;
         if ((evt != null)) {
            evt(this, args);
         }
      }
      
      public unsafe std.NativeExecutorHandle* Executor {
         get {
            return this.mspChangeSettingsExecutor.getref();
         }
      }
      
      public bool IsDisposed {
         get {
            return this.isDisposed;
         }
      }
      
      private xClientInterfaces.iLogger Logger {
         get {
            if ((this.logger == null)) {
               xClientInterfaces.iLogManager logManager = eClientManager.GetLogManager();
               // Each executor that creates its logger takes the counter's current value as its
               // number and advances the shared counter, which is separate from the one used for
               // account lists.
               this.logger = logManager.GetLogger(xClientInterfaces.eLogTypes.eLogEAChangeSettingsExecutor, Module1.ExecutorLoggerCounter++);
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
               // The nested finally blocks make sure the executor handle is disposed even when
               // Destroy or the handler handle's disposal throws.
               try {
                  this.mspChangeSettingsHandler.Dispose();
               }
               finally {
                  this.mspChangeSettingsExecutor.Dispose();
               }
            }
         }
      }
      
      public void Dispose() {
         this.Dispose(true);
         System.GC.SuppressFinalize(this);
      }
   }
}
