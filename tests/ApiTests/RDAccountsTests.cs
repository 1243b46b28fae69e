using System;
using System.Linq;
using System.Reflection;
using xClientInterfaces;
using Xunit;

namespace ApiTests
{
    public class RDAccountsTests
    {
        private const string Service = "service.example";

        private static iRDAuthorizationExecutor StartAuthorization(ApiHost host, iRDAccount rd)
        {
            iRDAuthorizationExecutor executor = rd.GetAuthorizingExecutor();
            Assert.Equal(eRDAccountAuthorizeStartResult.SUCCESS, executor.Start());
            host.Pump();
            return executor;
        }

        private static iRDAccount AddRD(ApiHost host, iEmailAccount account)
        {
            Assert.Equal(eRDAccountAddStartResult.SUCCESS, account.RDAccounts.GetAddExecutor(Service).Start());
            host.Pump();
            return account.RDAccounts.Find(Service);
        }

        private static string LoggedCode(string email)
        {
            lock (ApiHost.Log.Lines)
            {
                return ApiHost.Log.Lines.Last(l => l.StartsWith("Approve code for " + email + " at ")).Split(' ').Last();
            }
        }

        [Fact]
        public void A_new_user_sets_a_password_and_a_new_client_on_the_folder_signs_in_with_it()
        {
            string folder;
            using (var host = new ApiHost())
            {
                folder = host.Folder;
                iEmailAccount account = host.AddAccount("rd1@example.org");
                bool refreshed = false;
                account.RDAccountsRefreshed += (s, e) => refreshed = true;
                iRDAAddExecutor adder = account.RDAccounts.GetAddExecutor(Service);
                Assert.Equal(eRDAccountAddStartResult.SUCCESS, adder.Start());
                host.Pump();
                Assert.True(adder.IsComplete && adder.IsSuccess);
                Assert.Equal(eRDAAddExecutorResult.SUCCESS, adder.Result);
                Assert.True(refreshed);
                iRDAccount rd = account.RDAccounts.Find(adder.ServiceId);
                Assert.Equal(eRDState.LOGGED_OUT, rd.State);

                iRDAuthorizationExecutor executor = StartAuthorization(host, rd);
                Assert.Equal(eRDAuthorizationState.WAIT_AUTH_SET, executor.State);
                Assert.Equal(eRDExecutorStartResult.SUCCESS, executor.SetupPassword("pw1"));
                host.Pump();
                Assert.Equal(eRDAuthorizationState.ENTERED, executor.State);
                Assert.Equal(eRDState.AUTHORIZED, rd.State);
                Assert.Equal(eUserType.INTERNAL, rd.UserType);
                Assert.Equal("example.org", rd.UserDomains.Single().Domain);
            }
            using (var host = new ApiHost(folder))
            {
                iRDAccount rd = host.Client.EmailAccounts.Find("rd1@example.org").RDAccounts.Find(Service);
                Assert.Equal(eRDState.LOGGED_OUT, rd.State);
                iRDAuthorizationExecutor executor = StartAuthorization(host, rd);
                Assert.Equal(eRDAuthorizationState.WAIT_AUTH_CHECK, executor.State);
                executor.CheckPassword("pw1");
                host.Pump();
                Assert.Equal(eRDAuthorizationState.ENTERED, executor.State);
                Assert.Equal(eRDState.AUTHORIZED, rd.State);
            }
        }

        [Fact]
        public void A_wrong_password_ends_in_the_failure_state()
        {
            using var host = new ApiHost();
            iEmailAccount account = host.AddAccount("rd2@example.org");
            iRDAccount rd = host.AddAuthorizedRD(account, Service, "right");
            rd.Logout();
            host.Pump();

            iRDAuthorizationExecutor executor = StartAuthorization(host, rd);
            executor.CheckPassword("wrong");
            host.Pump();

            Assert.Equal(eRDAuthorizationState.ENTER_FAIL, executor.State);
            Assert.Equal(eRDAuthorizationExecutorFail.CHKP_CHECK, executor.CurrentFail);
            Assert.Equal(eRDState.LOGGED_OUT, rd.State);
        }

        [Fact]
        public void A_known_user_on_a_new_device_gives_the_logged_approve_code_and_not_another()
        {
            using var host = new ApiHost();
            iEmailAccount account = host.AddAccount("rd3@example.org");
            host.AddAuthorizedRD(account, Service, "pw");
            account.RDAccounts.Remove(Service);
            host.Pump();
            iRDAccount rd = AddRD(host, account);

            iRDAuthorizationExecutor executor = StartAuthorization(host, rd);
            Assert.Equal(eRDAuthorizationState.WAIT_APPROVE_CODE, executor.State);
            executor.SetupApproveCode(LoggedCode("rd3@example.org") == "123456" ? "654321" : "123456");
            host.Pump();
            Assert.Equal(eRDAuthorizationState.ENTER_FAIL, executor.State);
            Assert.Equal(eRDAuthorizationExecutorFail.APRC_CHECK, executor.CurrentFail);

            executor = StartAuthorization(host, rd);
            executor.SetupApproveCode(LoggedCode("rd3@example.org"));
            host.Pump();
            Assert.Equal(eRDAuthorizationState.WAIT_AUTH_CHECK, executor.State);
            executor.CheckPassword("pw");
            host.Pump();
            Assert.Equal(eRDState.AUTHORIZED, rd.State);
        }

        [Fact]
        public void After_a_password_change_only_the_new_password_signs_in()
        {
            using var host = new ApiHost();
            iRDAccount rd = host.AddAuthorizedRD(host.AddAccount("rd4@example.org"), Service, "old");
            iRDChangingExecutor change = rd.GetChangingExecutor();
            Assert.Equal(eRDAccountChangePasswordStartResult.SUCCESS, change.Start());
            host.Pump();
            Assert.Equal(eRDChangingPasswordState.WAIT_CURRENT_PASSWORD, change.State);
            change.CheckPassword("old");
            host.Pump();
            Assert.Equal(eRDChangingPasswordState.WAIT_NEW_PASSWORD, change.State);
            change.SetupPassword("new");
            host.Pump();
            Assert.Equal(eRDChangingPasswordState.SUCCESS_SET, change.State);
            rd.Logout();
            host.Pump();

            iRDAuthorizationExecutor executor = StartAuthorization(host, rd);
            executor.CheckPassword("old");
            host.Pump();
            Assert.Equal(eRDState.LOGGED_OUT, rd.State);
            executor = StartAuthorization(host, rd);
            executor.CheckPassword("new");
            host.Pump();
            Assert.Equal(eRDState.AUTHORIZED, rd.State);
        }

        [Fact]
        public void Logout_and_remove_end_with_their_events()
        {
            using var host = new ApiHost();
            iEmailAccount account = host.AddAccount("rd5@example.org");
            iRDAccount rd = host.AddAuthorizedRD(account);
            bool loggedOut = false;
            string removed = null;
            rd.LogoutComplete += (s, e) => loggedOut = true;
            account.RDAccounts.RemoveComplete += (s, e) => removed = e.Service;

            Assert.Equal(eRDAccountLogoutStartResult.SUCCESS, rd.Logout());
            host.Pump();
            Assert.True(loggedOut);
            Assert.Equal(eRDState.LOGGED_OUT, rd.State);
            Assert.Equal(eRDAccountRemoveStartResult.SUCCESS, account.RDAccounts.Remove(Service));
            host.Pump();

            Assert.Equal(Service, removed);
            Assert.Null(account.RDAccounts.Find(Service));
            Assert.Empty(account.RDAccounts.Items);
        }

        [Fact]
        public void After_the_drop_timeout_without_UI_activity_the_lock_is_on_until_unlocked_by_password()
        {
            using var host = new ApiHost();
            host.Client.SetupSettings(host.Manager.CreateSettings(false, eDropAuthorizationTimeout.ON_15_MIN));
            iRDAccount rd = host.AddAuthorizedRD(host.AddAccount("rd6@example.org"), Service, "pw");
            int changes = 0;
            rd.ExtraLock.IsLockedChange += (s, e) => changes++;
            host.Pump();
            Assert.False(rd.ExtraLock.IsLocked);

            object core = host.Client.GetType().GetProperty("Core", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(host.Client);
            core.GetType().GetProperty("LastUIActive").SetValue(core, DateTime.UtcNow.AddMinutes(-16));
            host.Pump();
            Assert.True(rd.ExtraLock.IsLocked);
            Assert.Equal(1, changes);

            Assert.Equal(eUnlockByPasswordResult.FAIL_INVALID_PASSWORD, rd.ExtraLock.UnlockByPassword("other"));
            Assert.Equal(eUnlockByPasswordResult.SUCCESS, rd.ExtraLock.UnlockByPassword("pw"));
            host.Pump();
            Assert.False(rd.ExtraLock.IsLocked);
            Assert.Equal(2, changes);
        }
    }
}
