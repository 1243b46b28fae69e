using System;
using System.IO;
using System.Linq;
using xClientInterfaces;
using xClientInterfaces.Client;
using Xunit;

namespace ApiTests
{
    /// <summary>Opening a sent secure mail by its link, as the app's reading page does.</summary>
    public class LoadTests
    {
        private const string Html = "<p>Quarterly <b>figures</b></p>";
        private static readonly byte[] Report = { 1, 2, 3, 250, 0, 7 };

        private sealed class Mail : IDisposable
        {
            public ApiHost Host = new ApiHost();
            public iRDAccount Alice, Bob, Carol;
            public iStealthLink Link;

            public Mail()
            {
                Alice = Connect("alice@example.org");
                Bob = Connect("bob@example.org");
                Carol = Connect("carol@example.org");
                iCryptomailSender sender = Host.Client.Cryptomail.GetSender(Alice, out _);
                sender.LinkObtained += (s, e) => Link = Host.Manager.CreateLink(e.Link.Value);
                sender.AddressAdd(eCryptomailAddressType.TO, "bob@example.org");
                sender.SetupSubject("Figures");
                sender.SetupContent(Html);
                sender.AttachmentAdd("report.bin", Report, (uint)Report.Length, out _);
                Host.Pump();
                sender.Send();
                Host.Pump(10);
            }

            private iRDAccount Connect(string email)
            {
                iEmailAccount account = Host.AddAccount(email);
                account.ReceiverLogin();
                account.SenderLogin();
                Host.Pump();
                return Host.AddAuthorizedRD(account);
            }

            public iCryptomailLoader Open(iRDAccount account, iStealthLink link = null)
            {
                iCryptomailLoader loader = Host.Client.Cryptomail.GetLoader(link ?? Link, account);
                Assert.Equal(eClientCryptomailLoadStartResult.SUCCESS, loader.Load());
                Host.Pump();
                return loader;
            }

            public void Dispose() => Host.Dispose();
        }

        [Fact]
        public void The_recipient_opens_the_sent_mail_and_the_sender_sees_the_opening()
        {
            using (var mail = new Mail())
            {
                Assert.True(mail.Link.IsValid);
                Assert.Equal("service.example", mail.Link.ServiceId);
                EmailAccess[] access = null;
                mail.Host.Client.CheckEmailsAccessByLinkComplete += (s, e) => access = e.EmailsAccess;
                Assert.Equal(eClientCheckEmailsAccessByLinkResult.SUCCESS, mail.Host.Client.CheckEmailsAccessByLink(mail.Link));
                mail.Host.Pump();
                Assert.Equal(new[] { "bob@example.org" }, access.Where(a => a.CheckResult >= eEmailAccessCheckResult.RECIPIENT_ACCESS_AS_INTERNAL_USER).Select(a => a.Email));

                iCryptomailLoader loader = mail.Open(mail.Bob);

                Assert.Equal(eCLoadExecutorState.EXTRACTED, loader.State);
                Assert.Equal(Html, loader.HTMLBody);
                Assert.Equal("Figures", loader.EmailHeader.Subject);
                Assert.Equal("alice@example.org", loader.EmailHeader.From.Single().Address);
                Assert.Equal("bob@example.org", loader.EmailHeader.To.Single().Addresses.Single().Address);
                // The reading page shows the header date as it comes, and orders openings after it: local times.
                Assert.Equal(DateTimeKind.Local, loader.EmailHeader.Date.Kind);
                iAttachment attachment = loader.Attachments.Single();
                Assert.Equal("report.bin", attachment.DisplayName);
                Assert.Equal(eCryptoAttachmentLoadStartResult.SUCCESS, loader.LoadAttachment(attachment));
                mail.Host.Pump();
                Assert.Equal(eAttachmentState.EXTRACTED, attachment.State);
                Assert.Equal(Report, attachment.Cryptocontent.MemoryStorage.CreateByteArray());
                string file = Path.Combine(mail.Host.Folder, "report.bin");
                Assert.Equal(eCryptoAttachmentLoadStartResult.SUCCESS, loader.LoadAttachment(attachment, file));
                mail.Host.Pump();
                Assert.Equal(Report, File.ReadAllBytes(file));

                iCryptomailLoader own = mail.Open(mail.Alice);
                Assert.Equal(eClientCryptomailLoadDeliveryInfosStartResult.SUCCESS, own.DeliveryInfosGet());
                Assert.Equal(eClientCryptomailLoadDeliveryInfosStartResult.SUCCESS, own.AttachmentDeliveryInfosGet(own.Attachments.Single()));
                mail.Host.Pump();
                iDeliveryInfo opening = own.DeliveryInfos.Single();
                Assert.Equal(("bob@example.org", eResourceDeliveryStatus.DOWNLOADED), (opening.Addressee, opening.Status));
                Assert.True(opening.Date >= loader.EmailHeader.Date);
                Assert.Equal(2, own.Attachments.Single().DeliveryInfos.Count(d => d.Addressee == "bob@example.org"));
                iDeliveryInfo seen = null;
                own.OnDeliveryInfosChanged += (s, e) => seen = e.DeliveryInfo;
                Assert.Equal(eClientCryptomailLoadSetReadStartResult.SUCCESS, loader.SetRead());
                mail.Host.Pump();
                Assert.Equal(eResourceDeliveryStatus.SEEN, seen.Status);
            }
        }

        [Fact]
        public void A_sent_link_cut_after_its_host_as_the_app_reads_a_command_line_still_opens()
        {
            using (var mail = new Mail())
            {
                // The app keeps a command line only up to the end of its host (ClientModelController.ParseCommand).
                string commandLine = mail.Link.Value + "/?account=bob%40example.org";
                string host = new Uri(commandLine).Host;
                iStealthLink link = mail.Host.Manager.CreateLink(commandLine.Substring(0, commandLine.IndexOf(host) + host.Length));

                Assert.Equal(eCLoadExecutorState.EXTRACTED, mail.Open(mail.Bob, link).State);
            }
        }

        [Fact]
        public void An_account_that_is_no_recipient_cannot_open_the_mail()
        {
            using (var mail = new Mail())
            {
                EmailAccess[] access = null;
                mail.Host.Client.CheckEmailsAccessByLinkComplete += (s, e) => access = e.EmailsAccess;
                mail.Host.Client.CheckEmailsAccessByLink(mail.Link);
                mail.Host.Pump();
                Assert.Equal(eEmailAccessCheckResult.NO_ACCESS, access.Single(a => a.Email == "carol@example.org").CheckResult);

                iCryptomailLoader loader = mail.Open(mail.Carol);

                Assert.Equal(eCLoadExecutorState.FAIL, loader.State);
                Assert.Equal(eCLoadExecutorFailReason.FAIL_LINK_NOT_FOUND_IN_EMAIL_ACCOUNT, loader.FailReason);
            }
        }

        [Fact]
        public void An_unknown_link_fails_and_a_text_that_is_no_link_is_not_valid()
        {
            using (var mail = new Mail())
            {
                Assert.False(mail.Host.Manager.CreateLink("see you at noon").IsValid);
                iStealthLink unknown = mail.Host.Manager.CreateLink("https://" + Guid.NewGuid().ToString("N") + ".service.example");
                eCheckEmailsAccessResult result = eCheckEmailsAccessResult.SUCCESS;
                mail.Host.Client.CheckEmailsAccessByLinkComplete += (s, e) => result = e.Result;
                mail.Host.Client.CheckEmailsAccessByLink(unknown);
                mail.Host.Pump();
                Assert.Equal(eCheckEmailsAccessResult.FAIL_BY_LINK_INVALID, result);

                iCryptomailLoader loader = mail.Open(mail.Bob, unknown);

                Assert.Equal(eCLoadExecutorState.FAIL, loader.State);
            }
        }

        [Fact]
        public void After_a_recall_the_mail_cannot_be_opened()
        {
            using (var mail = new Mail())
            {
                iCryptomailLoader reading = mail.Open(mail.Bob);
                bool told = false;
                reading.OnRecalled += (s, e) => told = true;
                iCryptomailLoader own = mail.Open(mail.Alice);
                eRDResourceRecallResult result = eRDResourceRecallResult.FAIL_UPDATE_DB;
                own.RecallComplete += (s, e) => result = e.Result;

                Assert.Equal(eClientCryptomailResourceRecallStartResult.SUCCESS, own.Recall(DateTime.MinValue));
                mail.Host.Pump();

                Assert.Equal(eRDResourceRecallResult.SUCCESS, result);
                Assert.True(told);
                Assert.Equal(eAttachmentState.RECALLED_BY_OWNER, reading.Attachments.Single().State);
                Assert.Equal("alice@example.org", reading.EmailHeader.From.Single().Address);
                iCryptomailLoader again = mail.Open(mail.Bob);
                Assert.NotSame(reading, again);
                Assert.Equal(eCLoadExecutorState.FAIL, again.State);
                Assert.Equal(eResourceDownloadStartResult.FAIL_BY_SERVICE_RESOURCE_RECALLED_BY_OWNER, again.FailReasonService);
                Assert.True(again.IsRecalled);
            }
        }

        [Fact]
        public void The_owner_keeps_its_loader_after_its_own_recall()
        {
            using (var mail = new Mail())
            {
                iCryptomailLoader own = mail.Open(mail.Alice);
                Assert.Equal(eClientCryptomailResourceRecallStartResult.SUCCESS, own.Recall(DateTime.MinValue));
                mail.Host.Pump();

                Assert.Same(own, mail.Host.Client.Cryptomail.GetLoader(mail.Link, mail.Alice));
                Assert.Equal(eCLoadExecutorState.EXTRACTED, own.State);
                Assert.True(own.IsRecalled);
                Assert.Equal("report.bin", own.Attachments.Single().DisplayName);
                Assert.Equal(eClientCryptomailLoadDeliveryInfosStartResult.SUCCESS, own.DeliveryInfosGet());
                Assert.Equal(eClientCryptomailLoadDeliveryInfosStartResult.SUCCESS, own.AttachmentDeliveryInfosGet(own.Attachments.Single()));
            }
        }
    }
}
