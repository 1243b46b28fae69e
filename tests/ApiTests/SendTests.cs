using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using xClientInterfaces;
using Xunit;

namespace ApiTests
{
    /// <summary>Composing and sending a secure mail, as the app's compose control does.</summary>
    public class SendTests
    {
        private sealed class Compose : IDisposable
        {
            public ApiHost Host = new ApiHost();
            public iRDAccount Alice;
            public iCryptomailSender Sender;
            public eClientCryptomailSendStartResult StartResult;

            public Compose()
            {
                Alice = Connect("alice@example.org");
                Sender = Host.Client.Cryptomail.GetSender(Alice, out StartResult);
            }

            public iRDAccount Connect(string email)
            {
                iEmailAccount account = Host.AddAccount(email);
                account.ReceiverLogin();
                account.SenderLogin();
                Host.Pump();
                return Host.AddAuthorizedRD(account);
            }

            public iCryptomailAddress Address(string email) => Sender.AddressesUnique.Single(a => a.Email == email);

            public void Dispose() => Host.Dispose();
        }

        [Fact]
        public void A_mail_to_an_internal_and_an_external_recipient_is_sent_and_yields_a_link()
        {
            using (var mail = new Compose())
            {
                iRDAccount bob = mail.Connect("bob@example.org");
                iCryptomailSender sender = mail.Sender;
                var states = new List<eCSendExecutorState>();
                var uploads = new List<iAttachmentUpload>();
                var addressStates = new List<(string, eCryptomailAddressState)>();
                iStealthLink link = null;
                sender.AddressStateChange += (s, e) => addressStates.Add((e.Address.Email, e.Address.State));
                sender.StateChange += (s, e) => states.Add(e.CurrState);
                sender.AttachmentUpdate += (s, e) => uploads.Add(e.Attachment);
                sender.LinkObtained += (s, e) => link = mail.Host.Manager.CreateLink(e.Link.Value);
                string file = Path.Combine(mail.Host.Folder, "notes.txt");
                File.WriteAllText(file, "agenda");

                Assert.Equal(eClientCryptomailSendStartResult.SUCCESS, mail.StartResult);
                Assert.Equal(eCryptomailExecutorSenderAddressAddResult.SUCCESS, sender.AddressAdd(eCryptomailAddressType.TO, "bob@example.org"));
                Assert.Equal(eCryptomailExecutorSenderAddressAddResult.SUCCESS, sender.AddressAdd(eCryptomailAddressType.CC, "carol@outside.org"));
                mail.Host.Pump();
                Assert.Equal((eCryptomailAddressState.VALID, eCryptomailAddressUserType.INTERNAL), (mail.Address("bob@example.org").State, mail.Address("bob@example.org").UserType));
                Assert.Equal(eCryptomailAddressState.NEED_PHONE_NUMBER, mail.Address("carol@outside.org").State);
                Assert.Contains(("carol@outside.org", eCryptomailAddressState.NEED_PHONE_NUMBER), addressStates);
                Assert.Equal(eCryptomailExecutorSenderAddressPhoneSetResult.SUCCESS, sender.AddressPhoneSetup("carol@outside.org", "+1 555 010 2030"));
                mail.Host.Pump();
                Assert.Equal((eCryptomailAddressState.VALID, eCryptomailAddressUserType.EXTERNAL), (mail.Address("carol@outside.org").State, mail.Address("carol@outside.org").UserType));
                sender.SetupSubject("Agenda");
                sender.SetupContent("<p>See <img src=\"data:image/png;base64,iVBORw0KGgo=\"></p>");
                Assert.Equal(eCryptomailExecutorSenderAttachmentAddResult.SUCCESS, sender.AttachmentAdd("notes.txt", file, 6, out iAttachmentUpload upload));
                Assert.Equal(eCryptomailSendStartResult.SUCCESS, sender.Send());
                mail.Host.Pump();

                Assert.Equal(eCSendExecutorState.EMAIL_SENT, sender.State);
                Assert.Equal(new[] { eCSendExecutorState.UPLOADING_ATTACHMENTS, eCSendExecutorState.UPLOADING_CONTENT,
                    eCSendExecutorState.EMAIL_SENDING, eCSendExecutorState.EMAIL_SENT }, states);
                Assert.Equal(eAttachmentUploadState.UPLOADED, uploads.Last(u => u.Id == upload.Id).State);
                Assert.Equal(1f, uploads.Last(u => u.Id == upload.Id).ProcessingRate);
                Assert.True(link.IsValid);
                Assert.Equal("service.example", link.ServiceId);

                iCryptomailLoader loader = mail.Host.Client.Cryptomail.GetLoader(link, bob);
                loader.Load();
                mail.Host.Pump();
                Assert.Equal(eCLoadExecutorState.EXTRACTED, loader.State);
                Assert.Equal("notes.txt", loader.Attachments.Single().DisplayName);
                Assert.Contains("src=\"cid:" + loader.Embedded.Single().DisplayName + "\"", loader.HTMLBody);
            }
        }

        [Fact]
        public void A_sender_needs_its_email_account_logged_in_as_sender()
        {
            using (var host = new ApiHost())
            {
                iRDAccount rd = host.AddAuthorizedRD(host.AddAccount("alice@example.org"));
                host.Client.Cryptomail.GetSender(rd, out eClientCryptomailSendStartResult result);
                Assert.Equal(eClientCryptomailSendStartResult.FAIL_EMAIL_ACCOUNT_NOT_LOGGED_IN, result);
            }
        }

        [Fact]
        public void A_sender_logged_out_of_its_email_account_fails_to_send_the_carrying_email()
        {
            using (var mail = new Compose())
            {
                mail.Connect("bob@example.org");
                mail.Sender.AddressAdd(eCryptomailAddressType.TO, "bob@example.org");
                mail.Host.Pump();
                mail.Host.Client.EmailAccounts.Find("alice@example.org").SenderLogout();
                Assert.Equal(eCryptomailSendStartResult.SUCCESS, mail.Sender.Send());
                mail.Host.Pump();
                Assert.Equal((eCSendExecutorState.FAIL, eCSendExecutorFailReason.FAIL_BY_SENDER), (mail.Sender.State, mail.Sender.FailReason));
            }
        }

        [Fact]
        public void Without_addresses_the_send_fails()
        {
            using (var mail = new Compose())
            {
                Assert.Equal(eCryptomailSendStartResult.FAIL_EMPTY_ADDRESSES, mail.Sender.Send());
            }
        }

        [Fact]
        public void An_external_recipient_without_a_valid_phone_number_blocks_the_send()
        {
            using (var mail = new Compose())
            {
                mail.Sender.AddressAdd(eCryptomailAddressType.TO, "carol@outside.org");
                mail.Host.Pump();
                Assert.Equal(eCryptomailSendStartResult.FAIL_HAS_INVALID_DST_ADDRESSES, mail.Sender.Send());

                mail.Sender.AddressPhoneSetup("carol@outside.org", "12");
                mail.Host.Pump();
                Assert.Equal(eCryptomailAddressState.INVALID_PHONE_NUMBER, mail.Address("carol@outside.org").State);
                Assert.Equal(eCryptomailSendStartResult.FAIL_HAS_INVALID_DST_ADDRESSES, mail.Sender.Send());
            }
        }

        [Fact]
        public void A_recall_date_in_the_past_is_refused()
        {
            using (var mail = new Compose())
            {
                Assert.Equal(eCryptomailExecutorSenderSetupResult.FAIL_PARAMETERS, mail.Sender.SetupRecallDelayed(DateTime.Now.AddMinutes(-1)));
                Assert.Equal(0ul, mail.Sender.RecallDelayedDateTime);
            }
        }

        [Fact]
        public void A_missing_attachment_file_is_refused()
        {
            using (var mail = new Compose())
            {
                string missing = Path.Combine(mail.Host.Folder, "gone.pdf");
                Assert.Equal(eCryptomailExecutorSenderAttachmentAddResult.FAIL_CANT_GET_ACCESS_TO_SRC_FILE,
                    mail.Sender.AttachmentAdd("gone.pdf", missing, 10, out _));
                Assert.Empty(mail.Sender.Attachments);
            }
        }
    }
}
