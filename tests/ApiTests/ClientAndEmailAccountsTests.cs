using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using xClientInterfaces;
using Xunit;

namespace ApiTests
{
    public class ClientAndEmailAccountsTests
    {
        [Fact]
        public void Client_reaches_INITIALIZED_through_Update_on_a_new_folder()
        {
            var manager = ApiHost.NewManager();
            string folder = Path.Combine(Path.GetTempPath(), "api-tests", System.Guid.NewGuid().ToString("N"));
            var result = manager.CreateClient(Path.Combine(folder, "data"), Path.Combine(folder, "logs"), out eLibraryInitResult init);
            Assert.Equal(eClientCreateResult.SUCCESS, result);
            Assert.Equal(eLibraryInitResult.SUCCESS, init);
            Assert.Equal(eClientState.INITIALIZING_START, manager.Client.State);
            eClientState reported = eClientState.INITIALIZING_START;
            manager.Client.StateChange += (s, e) => reported = e.CurrState;

            manager.Client.Update();

            Assert.Equal(eClientState.INITIALIZED, manager.Client.State);
            Assert.Equal(eClientState.INITIALIZED, reported);
            Assert.True(manager.DestroyClient());
            manager.Client.Update();
            Assert.Equal(eClientState.CLOSED, reported);
            manager.Dispose();
        }

        [Fact]
        public void Saved_settings_and_crash_report_settings_are_read_back_by_a_new_client()
        {
            string folder;
            using (var host = new ApiHost())
            {
                folder = host.Folder;
                host.Client.SetupSettings(host.Manager.CreateSettings(true, eDropAuthorizationTimeout.ON_30_MIN));
                host.Client.SetupCrashReportSettings(new sCrashReportSettings { Enabled = true, SendAutomatically = true });
            }
            using (var again = new ApiHost(folder))
            using (iSettings settings = again.Client.Settings)
            using (iCrashReportSettings crash = again.Client.CrashReportSettings)
            {
                Assert.True(settings.UseExtraLock);
                Assert.Equal(eDropAuthorizationTimeout.ON_30_MIN, settings.DropAuthorizationTimeout);
                Assert.True(crash.Enabled);
                Assert.True(crash.SendAutomatically);
                Assert.False(crash.OnlyWithWifi);
            }
        }

        [Fact]
        public void A_reported_dump_leaves_the_dump_folder_so_it_is_offered_once()
        {
            using (var host = new ApiHost())
            {
                string dump = Path.Combine(host.Folder, "data", "dump", "crash.dmp");
                Directory.CreateDirectory(Path.GetDirectoryName(dump));
                File.WriteAllText(dump, "dump");

                host.Client.ReportCrash(new sCrashReportInfo { PathToDump = dump });

                Assert.False(File.Exists(dump));
            }
        }

        [Fact]
        public void An_inaccessible_data_path_gives_its_failure_result()
        {
            string file = Path.GetTempFileName();
            var manager = ApiHost.NewManager();

            var result = manager.CreateClient(Path.Combine(file, "data"), Path.GetTempPath(), out eLibraryInitResult init);

            Assert.Equal(eClientCreateResult.FAIL_CLIENT_API_INITIALIZATION, result);
            Assert.Equal(eLibraryInitResult.FAIL_WORK_PATH_NOT_ACCESSIBLE, init);
            Assert.Null(manager.Client);
        }

        [Fact]
        public void An_account_added_with_settings_is_found_logs_in_and_is_there_for_a_new_client()
        {
            string folder;
            using (var host = new ApiHost())
            {
                folder = host.Folder;
                iEmailAccount account = host.AddAccount("alice@example.org");
                Assert.NotNull(account);
                eEmailConnectionState receiver = eEmailConnectionState.OFF;
                account.ImapConnectionStateChange += (s, e) => receiver = e.CurrState;

                Assert.Equal(eEALoginStartResult.SUCCESS, account.ReceiverLogin());
                Assert.Equal(eEALoginStartResult.SUCCESS, account.SenderLogin());
                host.Pump();

                Assert.Equal(eEmailConnectionState.CONNECTED, receiver);
                Assert.Equal(eEmailConnectionState.CONNECTED, account.SenderState);
                Assert.Equal(eEALoginStartResult.FAIL_ACCOUNT_ALREADY_LOGGED_IN, account.ReceiverLogin());
            }
            using (var again = new ApiHost(folder))
            {
                iEmailAccount account = again.Client.EmailAccounts.Find("alice@example.org");
                Assert.NotNull(account);
                Assert.Equal("imap.example.org", account.IMAPSettings.Server);
                Assert.Single(again.Client.EmailAccounts.Items);
            }
        }

        [Fact]
        public void The_add_waits_for_a_password_when_none_was_given()
        {
            using (var host = new ApiHost())
            {
                Assert.Null(host.AddAccount("bob@example.org", password: ""));
                var executor = (iEAAddExecutor)null;
                host.Client.EmailAccounts.AddingStateChange += (s, e) => executor = e.Executor;
                host.Client.EmailAccounts.AddSimple(eEmailServiceType.SMTP_IMAP, "carol@example.org", "carol", "", false, "");
                host.Pump();
                executor.SetupIMAPSettings(host.Manager.CreateEmailConnectionSettings("imap.example.org", 993, eConnectionEncryption.SSL_OR_TLS), null);
                host.Pump();
                executor.SetupSMTPSettings(host.Manager.CreateEmailConnectionSettings("smtp.example.org", 465, eConnectionEncryption.SSL_OR_TLS), false);
                host.Pump();
                Assert.Equal(eEAAddExecutorState.WAIT_FOR_VALID_NAME_OR_PASSWORD, executor.State);
                Assert.Equal(eEAAddAuthFailReason.AUTH_FAIL_BY_INVALID_CREDENTIALS, executor.ReceiverLoginFailReason);

                Assert.Equal(eEAExecutorAddSetupStartResult.SUCCESS, executor.SetupRequisites("carol@example.org", "pw", "carol"));
                host.Pump();

                Assert.Equal(eEAAddExecutorState.SUCCESS, executor.State);
                Assert.Equal("carol@example.org", executor.Email);
            }
        }

        [Fact]
        public async Task An_OAuth2_add_ends_with_the_address_given_at_the_sign_in_page()
        {
            using (var host = new ApiHost())
            {
                var executor = (iEAAddExecutor)null;
                host.Client.EmailAccounts.AddingStateChange += (s, e) => executor = e.Executor;
                Assert.Equal(eEAAddStartResult.SUCCESS, host.Client.EmailAccounts.AccountAddOAuth2(eEmailServiceType.GSUITE));
                host.Pump();
                Assert.Equal(eEAAddExecutorState.WAIT_USER_AUTH_TOKEN, executor.State);

                // The browser: the user gives the address, and the sign-in page leads to the redirect.
                using (var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
                {
                    HttpResponseMessage answer = await browser.GetAsync(executor.OAuthLoginURL + "&email=grace%40example.org");
                    Assert.True(answer.Headers.Location.IsLoopback);
                    Assert.Equal(eEAExecutorAddSetupStartResult.SUCCESS, executor.SetupLoginRedirectUrlWithToken(answer.Headers.Location.AbsoluteUri));
                }
                host.Pump();

                Assert.Equal(eEAAddExecutorState.SUCCESS, executor.State);
                Assert.NotNull(host.Client.EmailAccounts.Find("grace@example.org"));
            }
        }

        [Fact]
        public void An_EWS_add_takes_the_server_as_the_EWS_page_gives_it_a_bare_host()
        {
            using (var host = new ApiHost())
            {
                var executor = (iEAAddExecutor)null;
                host.Client.EmailAccounts.AddingStateChange += (s, e) => executor = e.Executor;
                Assert.Equal(eEAAddStartResult.SUCCESS, host.Client.EmailAccounts.AddSimple(eEmailServiceType.EWS, "heidi@example.org", "heidi", "pw", false, "mail.example.org"));
                host.Pump();

                Assert.Equal(eEAAddExecutorState.SUCCESS, executor.State);
            }
        }

        [Fact]
        public void An_invalid_email_or_a_duplicate_fails_with_the_API_result()
        {
            using (var host = new ApiHost())
            {
                host.AddAccount("dave@example.org");
                var accounts = host.Client.EmailAccounts;

                Assert.Equal(eEAAddStartResult.FAIL_PARAMETERS, accounts.AddSimple(eEmailServiceType.SMTP_IMAP, "not-an-email", "x", "pw", false, ""));
                Assert.Equal(eEAAddStartResult.FAIL_UNIQUE_CHECK, accounts.AddSimple(eEmailServiceType.SMTP_IMAP, "DAVE@example.org", "x", "pw", false, ""));
                Assert.Equal(eEAAddStartResult.FAIL_UNIQUE_CHECK, accounts.Add("dave@example.org", "pw"));
            }
        }

        [Fact]
        public void Changed_settings_are_reported_on_the_account_and_a_bad_password_fails()
        {
            using (var host = new ApiHost())
            {
                iEmailAccount account = host.AddAccount("frank@example.org");
                var states = new System.Collections.Generic.List<EA_ChangeSettingsStateChangeEventHandlerArgs>();
                bool completed = false;
                account.ChangeSettingsStateChange += (s, e) => states.Add(e);
                account.SetupSettingsComplete += (s, e) => completed = true;
                var imap = host.Manager.CreateEmailConnectionSettings("imap2.example.org", 993, eConnectionEncryption.SSL_OR_TLS);
                var smtp = host.Manager.CreateEmailConnectionSettings("smtp2.example.org", 465, eConnectionEncryption.SSL_OR_TLS);

                Assert.Equal(eEASettingsSetupStartResult.SUCCESS, account.SetupSettings("", imap, smtp));
                host.Pump();
                Assert.Equal(eEAChangeSettingsExecutorState.FAIL, states.Last().CurrState);
                Assert.Equal(eEAChangeSettingsExecutorFailReason.FAIL_PASSWORD_INVALID, states.Last().Error);
                Assert.False(completed);

                Assert.Equal(eEASettingsSetupStartResult.SUCCESS, account.SetupSettings("new-secret", imap, smtp));
                host.Pump();
                Assert.Equal(eEAChangeSettingsExecutorState.SUCCESS, states.Last().CurrState);
                Assert.True(completed);
                Assert.Equal("new-secret", account.Password);
            }
        }

        [Fact]
        public void Remove_ends_with_its_completion_event_and_the_account_s_services_are_read_until_then()
        {
            using (var host = new ApiHost())
            {
                iEmailAccount account = host.AddAccount("erin@example.org");
                host.AddAuthorizedRD(account);
                string removed = null;
                eRDState? stateAtCompletion = null;
                host.Client.EmailAccounts.RemoveComplete += (s, e) =>
                {
                    removed = e.Email;
                    stateAtCompletion = account.RDAccounts.Find("service.example")?.State;
                };

                Assert.Equal(eEARemoveStartResult.FAIL_ACCOUNT_SEARCH, host.Client.EmailAccounts.Remove("nobody@example.org"));
                Assert.Equal(eEARemoveStartResult.SUCCESS, host.Client.EmailAccounts.Remove("erin@example.org"));
                // The edit page still lists the services until RemoveComplete.
                Assert.Equal(eRDState.AUTHORIZED, account.RDAccounts.Find("service.example").State);
                Assert.Single(account.RDAccounts.Items);
                host.Pump();

                Assert.Equal("erin@example.org", removed);
                Assert.Equal(eRDState.AUTHORIZED, stateAtCompletion);
                Assert.Null(host.Client.EmailAccounts.Find("erin@example.org"));
                Assert.Empty(host.Client.EmailAccounts.Items);
            }
        }
    }
}
