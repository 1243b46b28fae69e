/*
 * The half of eEAChangeSettingsExecutorSimpleAuth over the core's change-settings executor.
 */
namespace xClientWithEmailAPI {
   using global::xClientInterfaces;
   using global::xClientWithEmail;

   internal partial class eEAChangeSettingsExecutorSimpleAuth {
      private eEAChangeSettingsExecutorState state = eEAChangeSettingsExecutorState.START;

      public eEAChangeSettingsExecutorSimpleAuth(CoreChangeSettingsExecutor core) {
         this.mspChangeSettingsExecutor = new ChangeSettingsExecutorHandle(core);
         this.mspChangeSettingsHandler = new ChangeSettingsHandlerHandle(core.Listeners.Add(OnStateChange));
      }

      /// <summary>The state of the last notice passed on.</summary>
      public virtual eEAChangeSettingsExecutorState State {
         get {
            return this.state;
         }
      }

      private void OnStateChange(CoreStateChange<eEAChangeSettingsExecutorState, eEAChangeSettingsExecutorFailReason> change) {
         this.state = change.Curr;
         this.RaiseEvent(new EA_ChangeSettingsStateChangeEventHandlerArgs(this, change.Prev, change.Error));
      }

      private void Destroy() {
         this.isDisposed = true;
         this.mspChangeSettingsHandler.reset();
      }
   }
}
