// Stand-in for the native core (which can't be had): sending a secure mail. The sender resolves its
// addresses at the secure-delivery service (an internal user is one the service knows, an external one
// needs a phone number), seals the content and attachments in the store under a new link, and puts the
// email that carries the link in each recipient's mailbox in the store, which stands in for SMTP.
// No network, crypto or server is involved.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using xClientInterfaces;

namespace xClientWithEmail
{
    public sealed partial class CoreCryptomail
    {
        public CoreSendExecutor NewSender() => new CoreSendExecutor(Client);
    }

    /// <summary>An external user's phone number, which the service keeps once it is set.</summary>
    public class ExternalUserData
    {
        public string Email;
        public string Service;
        public string Phone;
    }

    public partial class StoreData
    {
        public List<ExternalUserData> ExternalUsers = new List<ExternalUserData>();
    }

    /// <summary>One address of a mail being sent; notices carry a copy as it was.</summary>
    public sealed class CoreSendAddress
    {
        public string Email { get; internal set; }
        public eCryptomailAddressState State { get; internal set; }
        public eCryptomailAddressUserType UserType { get; internal set; }
        public eUserCheckResult CheckResult { get; internal set; }
        public eUserPhoneNumberSetResult SetPhoneNumberResult { get; internal set; }

        internal CoreSendAddress Copy() => (CoreSendAddress)MemberwiseClone();
    }

    public sealed class CoreSendAddressChange
    {
        public CoreSendAddress Address;
        public eCryptomailAddressState Prev;
    }

    /// <summary>One attachment (or embedded image) of a mail being sent; notices carry a copy as it was.</summary>
    public sealed class CoreSendAttachment
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public eAttachmentType Type { get; internal set; }
        public ulong Size { get; internal set; }
        /// <summary>The share uploaded, from 0 to 1.</summary>
        public float ProcessingRate { get; internal set; }
        public eAttachmentUploadState State { get; internal set; }
        public eResourceUploadStartResult FailReason { get; internal set; }
        internal string Path;
        internal byte[] Content;

        internal CoreSendAttachment Copy() => (CoreSendAttachment)MemberwiseClone();
    }

    public sealed class CoreSendExecutor
    {
        private const uint KnownRestrictions = 1 | 2 | 4;
        private static readonly Regex EmbeddedImage = new Regex(@"(<img\b[^>]*\bsrc\s*=\s*[""']?)data:image/(\w+);base64,([^""'\s>]+)", RegexOptions.IgnoreCase);
        private readonly CoreClient client;
        private readonly Dictionary<string, CoreSendAddress> addresses = new Dictionary<string, CoreSendAddress>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string>[] lists = { new List<string>(), new List<string>(), new List<string>() };
        private readonly List<CoreSendAttachment> attachments = new List<CoreSendAttachment>();
        private readonly List<CoreSendAttachment> embedded = new List<CoreSendAttachment>();
        private CoreRDAccount account;
        private int lastId;

        internal CoreSendExecutor(CoreClient client)
        {
            this.client = client;
            StateListeners = new Listeners<CSendStateChangeEventArgs>(client);
            AddressListeners = new Listeners<CoreSendAddressChange>(client);
            AttachmentListeners = new Listeners<CoreSendAttachment>(client);
            AttachmentRateListeners = new Listeners<CoreSendAttachment>(client);
            EmbeddedListeners = new Listeners<CoreSendAttachment>(client);
            RateListeners = new Listeners<float>(client);
            LinkListeners = new Listeners<string>(client);
        }

        public Listeners<CSendStateChangeEventArgs> StateListeners { get; }
        public Listeners<CoreSendAddressChange> AddressListeners { get; }
        public Listeners<CoreSendAttachment> AttachmentListeners { get; }
        public Listeners<CoreSendAttachment> AttachmentRateListeners { get; }
        public Listeners<CoreSendAttachment> EmbeddedListeners { get; }
        public Listeners<float> RateListeners { get; }
        public Listeners<string> LinkListeners { get; }

        public eCSendExecutorState State { get; private set; } = eCSendExecutorState.START;
        public eCSendExecutorFailReason FailReason { get; private set; }
        public eResourceUploadStartResult FailReasonService { get; private set; }
        public string Subject { get; private set; } = string.Empty;
        public string Html { get; private set; } = string.Empty;
        public uint Restrictions { get; private set; }
        /// <summary>When the service recalls the mail by itself (UTC); default for never.</summary>
        public DateTime RecallDelayed { get; private set; }
        public string Link { get; private set; }

        public bool IsBusy => (State >= eCSendExecutorState.EDIT && State <= eCSendExecutorState.EMAIL_SENDING)
            || State == eCSendExecutorState.CANCELLING;

        public IEnumerable<CoreSendAddress> Addresses(eCryptomailAddressType type) => lists[(int)type].Select(e => addresses[e].Copy()).ToList();
        public IEnumerable<CoreSendAddress> AddressesUnique => addresses.Values.Select(a => a.Copy()).ToList();
        public IEnumerable<CoreSendAttachment> Attachments => attachments.Select(a => a.Copy()).ToList();
        public IEnumerable<CoreSendAttachment> Embedded => embedded.Select(a => a.Copy()).ToList();

        private bool Editing => State == eCSendExecutorState.EDIT;
        private bool Authorized => account != null && account.IsAuthorized;

        private void SetState(eCSendExecutorState state)
        {
            eCSendExecutorState prev = State;
            State = state;
            StateListeners.Raise(new CSendStateChangeEventArgs(state, prev));
        }

        /// <summary>Starts editing a mail from the secure-delivery account, whose email account must be logged in as sender.</summary>
        public eClientCryptomailSendStartResult Start(CoreRDAccount rdAccount)
        {
            if (rdAccount == null) return eClientCryptomailSendStartResult.FAIL_PARAMETERS;
            if (rdAccount.Owner.Account.State(eConnectionType.SENDER) != eEmailConnectionState.CONNECTED)
                return eClientCryptomailSendStartResult.FAIL_EMAIL_ACCOUNT_NOT_LOGGED_IN;
            if (!rdAccount.IsAuthorized) return eClientCryptomailSendStartResult.FAIL_RD_ACCOUNT_NOT_LOGGED_IN;
            account = rdAccount;
            SetState(eCSendExecutorState.EDIT);
            return eClientCryptomailSendStartResult.SUCCESS;
        }

        public void Cancel()
        {
            if (!IsBusy || State == eCSendExecutorState.CANCELLING) return;
            SetState(eCSendExecutorState.CANCELLING);
            client.Post(() => SetState(eCSendExecutorState.CANCELLED));
        }

        // Addresses

        private void SetAddressState(CoreSendAddress address, eCryptomailAddressState state)
        {
            eCryptomailAddressState prev = address.State;
            address.State = state;
            AddressListeners.Raise(new CoreSendAddressChange { Address = address.Copy(), Prev = prev });
        }

        /// <summary>Runs a step of an address's check while the address is still in the mail being edited.</summary>
        private void PostAddressStep(CoreSendAddress address, Action step)
        {
            client.Post(() =>
            {
                if (Editing && addresses.TryGetValue(address.Email, out CoreSendAddress current) && current == address) step();
            });
        }

        public eCryptomailExecutorSenderAddressAddResult AddressAdd(eCryptomailAddressType type, string email)
        {
            if (!Editing) return eCryptomailExecutorSenderAddressAddResult.FAIL_NOT_EDIT_MODE;
            if (!Authorized) return eCryptomailExecutorSenderAddressAddResult.FAIL_RD_ACCOUNT_NOT_LOGGED_IN;
            if (string.IsNullOrWhiteSpace(email) || !Enum.IsDefined(typeof(eCryptomailAddressType), type))
                return eCryptomailExecutorSenderAddressAddResult.FAIL_PARAMETERS;
            email = email.Trim();
            List<string> list = lists[(int)type];
            if (list.Contains(email, StringComparer.OrdinalIgnoreCase)) return eCryptomailExecutorSenderAddressAddResult.FAIL_EMAIL_ALREADY_ADDED;
            list.Add(email);
            if (!addresses.ContainsKey(email))
            {
                var address = new CoreSendAddress { Email = email, UserType = eCryptomailAddressUserType.RESOLVING };
                addresses.Add(email, address);
                PostAddressStep(address, () =>
                {
                    SetAddressState(address, eCryptomailAddressState.CHECKING_PHONE_NUMBER);
                    PostAddressStep(address, () => Resolve(address));
                });
            }
            return eCryptomailExecutorSenderAddressAddResult.SUCCESS;
        }

        /// <summary>The service's check of an address: a user it knows is internal; another needs a phone number.</summary>
        private void Resolve(CoreSendAddress address)
        {
            if (!CoreEmailAccounts.IsValidEmail(address.Email))
            {
                address.CheckResult = eUserCheckResult.FAIL_BY_SERVICE_EMAIL_INVALID;
                SetAddressState(address, eCryptomailAddressState.INVALID_EMAIL);
            }
            else if (client.IsServiceUser(address.Email))
            {
                address.UserType = eCryptomailAddressUserType.INTERNAL;
                address.CheckResult = eUserCheckResult.VALID_INTERNAL;
                SetAddressState(address, eCryptomailAddressState.VALID);
            }
            else
            {
                address.UserType = eCryptomailAddressUserType.EXTERNAL;
                bool known = FindExternal(address.Email) != null;
                address.CheckResult = known ? eUserCheckResult.VALID_EXTERNAL : eUserCheckResult.FAIL_BY_SERVICE_PHONE_NUMBER_REQUIRED;
                SetAddressState(address, known ? eCryptomailAddressState.VALID : eCryptomailAddressState.NEED_PHONE_NUMBER);
            }
        }

        private ExternalUserData FindExternal(string email) => client.Data.ExternalUsers.FirstOrDefault(u =>
            string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase) && string.Equals(u.Service, account.Service, StringComparison.OrdinalIgnoreCase));

        public eCryptomailExecutorSenderAddressDelResult AddressDelete(eCryptomailAddressType type, string email)
        {
            if (!Editing) return eCryptomailExecutorSenderAddressDelResult.FAIL_NOT_EDIT_MODE;
            if (string.IsNullOrWhiteSpace(email) || !Enum.IsDefined(typeof(eCryptomailAddressType), type))
                return eCryptomailExecutorSenderAddressDelResult.FAIL_PARAMETERS;
            email = email.Trim();
            if (lists[(int)type].RemoveAll(e => string.Equals(e, email, StringComparison.OrdinalIgnoreCase)) == 0)
                return eCryptomailExecutorSenderAddressDelResult.FAIL_ADDRESS_NOT_FOUND;
            if (!lists.Any(l => l.Contains(email, StringComparer.OrdinalIgnoreCase))) addresses.Remove(email);
            return eCryptomailExecutorSenderAddressDelResult.SUCCESS;
        }

        /// <summary>Gives the service the phone number of an external recipient that needs one.</summary>
        public eCryptomailExecutorSenderAddressPhoneSetResult AddressPhoneSetup(string email, string phoneNumber)
        {
            if (!Editing) return eCryptomailExecutorSenderAddressPhoneSetResult.FAIL_NOT_EDIT_MODE;
            if (!Authorized) return eCryptomailExecutorSenderAddressPhoneSetResult.FAIL_RD_ACCOUNT_NOT_LOGGED_IN;
            if (string.IsNullOrWhiteSpace(email) || string.IsNullOrWhiteSpace(phoneNumber))
                return eCryptomailExecutorSenderAddressPhoneSetResult.FAIL_PARAMETERS;
            if (!addresses.TryGetValue(email.Trim(), out CoreSendAddress address))
                return eCryptomailExecutorSenderAddressPhoneSetResult.FAIL_ADDRESS_NOT_FOUND;
            if (address.State != eCryptomailAddressState.NEED_PHONE_NUMBER && address.State != eCryptomailAddressState.INVALID_PHONE_NUMBER)
                return eCryptomailExecutorSenderAddressPhoneSetResult.FAIL_INVALID_ORDER;
            SetAddressState(address, eCryptomailAddressState.PHONE_SETUPING);
            PostAddressStep(address, () =>
            {
                string digits = new string(phoneNumber.Where(char.IsDigit).ToArray());
                if (!Regex.IsMatch(phoneNumber.Trim(), @"^\+?[0-9 ()\-]+$") || digits.Length < 7 || digits.Length > 15)
                {
                    address.SetPhoneNumberResult = eUserPhoneNumberSetResult.FAIL_BY_SERVICE_PHONE_NUMBER_INVALID;
                    SetAddressState(address, eCryptomailAddressState.INVALID_PHONE_NUMBER);
                    return;
                }
                client.Data.ExternalUsers.Add(new ExternalUserData { Email = address.Email, Service = account.Service, Phone = "+" + digits });
                client.Save();
                address.SetPhoneNumberResult = eUserPhoneNumberSetResult.SUCCESS;
                address.CheckResult = eUserCheckResult.VALID_EXTERNAL;
                SetAddressState(address, eCryptomailAddressState.VALID);
            });
            return eCryptomailExecutorSenderAddressPhoneSetResult.SUCCESS;
        }

        // Content

        private eCryptomailExecutorSenderSetupResult Setup(bool valid, Action apply)
        {
            if (!Editing) return eCryptomailExecutorSenderSetupResult.FAIL_NOT_EDIT_MODE;
            if (!Authorized) return eCryptomailExecutorSenderSetupResult.FAIL_RD_ACCOUNT_NOT_LOGGED_IN;
            if (!valid) return eCryptomailExecutorSenderSetupResult.FAIL_PARAMETERS;
            apply();
            return eCryptomailExecutorSenderSetupResult.SUCCESS;
        }

        public eCryptomailExecutorSenderSetupResult SetupSubject(string subject) => Setup(true, () => Subject = subject ?? string.Empty);

        public eCryptomailExecutorSenderSetupResult SetupRestrictions(uint restrictions) => Setup(true, () => Restrictions = restrictions);

        /// <summary>A date in the past is refused.</summary>
        public eCryptomailExecutorSenderSetupResult SetupRecallDelayed(DateTime date)
            => Setup(date.ToUniversalTime() > DateTime.UtcNow, () => RecallDelayed = date.ToUniversalTime());

        /// <summary>
        /// Takes the HTML body; each image given inline as a data URI becomes an embedded attachment,
        /// which the body then names as cid:&lt;name&gt;.
        /// </summary>
        public eCryptomailExecutorSenderSetupResult SetupContent(string html) => Setup(true, () =>
        {
            embedded.Clear();
            var found = new List<CoreSendAttachment>();
            Html = EmbeddedImage.Replace(html ?? string.Empty, m =>
            {
                byte[] content;
                try { content = Convert.FromBase64String(Uri.UnescapeDataString(m.Groups[3].Value)); }
                catch (FormatException) { return m.Value; }
                int id = ++lastId;
                var image = new CoreSendAttachment
                {
                    Id = id, Name = "image" + id + "." + m.Groups[2].Value.ToLowerInvariant() + "@" + account.Service,
                    Type = eAttachmentType.EMBEDDED, Size = (ulong)content.Length, Content = content, State = eAttachmentUploadState.STARTING
                };
                found.Add(image);
                return m.Groups[1].Value + "cid:" + image.Name;
            });
            embedded.AddRange(found);
            foreach (CoreSendAttachment image in found) EmbeddedListeners.Raise(image.Copy());
        });

        private eCryptomailExecutorSenderAttachmentAddResult Add(string name, string path, byte[] content, out CoreSendAttachment attachment)
        {
            attachment = null;
            if (!Editing) return eCryptomailExecutorSenderAttachmentAddResult.FAIL_NOT_EDIT_MODE;
            if (!Authorized) return eCryptomailExecutorSenderAttachmentAddResult.FAIL_RD_ACCOUNT_NOT_LOGGED_IN;
            ulong size = (ulong)(content?.Length ?? 0);
            if (path != null)
            {
                try { size = (ulong)new FileInfo(path).Length; File.OpenRead(path).Dispose(); }
                catch (Exception) { return eCryptomailExecutorSenderAttachmentAddResult.FAIL_CANT_GET_ACCESS_TO_SRC_FILE; }
            }
            attachment = new CoreSendAttachment
            {
                Id = ++lastId, Name = string.IsNullOrEmpty(name) ? System.IO.Path.GetFileName(path) : name, Type = eAttachmentType.FILE,
                Size = size, Path = path, Content = content, State = eAttachmentUploadState.STARTING
            };
            attachments.Add(attachment);
            attachment = attachment.Copy();
            return eCryptomailExecutorSenderAttachmentAddResult.SUCCESS;
        }

        public eCryptomailExecutorSenderAttachmentAddResult AttachmentAdd(string name, string path, out CoreSendAttachment attachment)
        {
            attachment = null;
            return string.IsNullOrWhiteSpace(path) ? eCryptomailExecutorSenderAttachmentAddResult.FAIL_PARAMETERS
                : Add(name, path, null, out attachment);
        }

        public eCryptomailExecutorSenderAttachmentAddResult AttachmentAdd(string name, byte[] buffer, uint size, out CoreSendAttachment attachment)
        {
            attachment = null;
            if (string.IsNullOrWhiteSpace(name) || buffer == null || size > buffer.Length)
                return eCryptomailExecutorSenderAttachmentAddResult.FAIL_PARAMETERS;
            byte[] content = new byte[size];
            Array.Copy(buffer, content, size);
            return Add(name, null, content, out attachment);
        }

        // Sending

        /// <summary>The share of all the uploads that is done, from 0 to 1, told to the rate listeners.</summary>
        public void RefreshSendRate()
        {
            List<CoreSendAttachment> all = attachments.Concat(embedded).ToList();
            double total = all.Sum(a => (double)a.Size);
            float rate = total == 0 ? (State > eCSendExecutorState.UPLOADING_ATTACHMENTS ? 1 : 0)
                : (float)(all.Sum(a => a.Size * (double)a.ProcessingRate) / total);
            RateListeners.Raise(rate);
        }

        public eCryptomailSendStartResult Send()
        {
            if (!Editing) return eCryptomailSendStartResult.FAIL_NOT_EDIT_MODE;
            if (!Authorized) return eCryptomailSendStartResult.FAIL_RD_ACCOUNT_NOT_LOGGED_IN;
            if (addresses.Count == 0) return eCryptomailSendStartResult.FAIL_EMPTY_ADDRESSES;
            if (addresses.Values.Any(a => a.State != eCryptomailAddressState.VALID)) return eCryptomailSendStartResult.FAIL_HAS_INVALID_DST_ADDRESSES;
            if (RecallDelayed != default(DateTime) && RecallDelayed <= DateTime.UtcNow) return eCryptomailSendStartResult.FAIL_DELAY_RECALL_DT_IN_PAST;
            if ((Restrictions & ~KnownRestrictions) != 0) return eCryptomailSendStartResult.FAIL_INVALID_RESTRICTIONS;
            SetState(eCSendExecutorState.UPLOADING_ATTACHMENTS);
            Step(eCSendExecutorState.UPLOADING_ATTACHMENTS, () => Upload(attachments.Concat(embedded).ToList(), 0));
            return eCryptomailSendStartResult.SUCCESS;
        }

        /// <summary>Runs the next step of the send unless it was cancelled or failed meanwhile.</summary>
        private void Step(eCSendExecutorState expected, Action step)
        {
            client.Post(() => { if (State == expected) step(); });
        }

        private void Fail(eCSendExecutorFailReason reason, eResourceUploadStartResult service)
        {
            FailReason = reason;
            FailReasonService = service;
            SetState(eCSendExecutorState.FAIL);
        }

        private void SetAttachmentState(CoreSendAttachment attachment, eAttachmentUploadState state)
        {
            attachment.State = state;
            AttachmentListeners.Raise(attachment.Copy());
        }

        /// <summary>Caches each attachment's bytes and uploads them in four parts, one attachment after another.</summary>
        private void Upload(List<CoreSendAttachment> queue, int part)
        {
            if (queue.Count == 0)
            {
                SetState(eCSendExecutorState.UPLOADING_CONTENT);
                Step(eCSendExecutorState.UPLOADING_CONTENT, Seal);
                return;
            }
            CoreSendAttachment attachment = queue[0];
            if (part == 0)
            {
                SetAttachmentState(attachment, eAttachmentUploadState.CACHING);
                try
                {
                    if (attachment.Path != null) attachment.Content = File.ReadAllBytes(attachment.Path);
                }
                catch (Exception)
                {
                    attachment.FailReason = eResourceUploadStartResult.FAIL_SRC_FILE_INACCESSIBLE;
                    SetAttachmentState(attachment, eAttachmentUploadState.FAIL);
                    Fail(eCSendExecutorFailReason.FAIL_BY_ATTACHMENTS, attachment.FailReason);
                    return;
                }
                attachment.Size = (ulong)attachment.Content.Length;
                SetAttachmentState(attachment, eAttachmentUploadState.UPLOADING);
            }
            else
            {
                attachment.ProcessingRate = part / 4f;
                AttachmentRateListeners.Raise(attachment.Copy());
            }
            if (part == 4)
            {
                SetAttachmentState(attachment, eAttachmentUploadState.UPLOADED);
                queue.RemoveAt(0);
                part = -1;
            }
            Step(eCSendExecutorState.UPLOADING_ATTACHMENTS, () => Upload(queue, part + 1));
        }

        private static ResourceAttachmentData Sealed(CoreSendAttachment a) => new ResourceAttachmentData { Id = a.Id, Name = a.Name, Content = a.Content };

        /// <summary>The service keeps the content and attachments under a new link.</summary>
        private void Seal()
        {
            Link = "https://" + Guid.NewGuid().ToString("N") + "." + account.Service;
            var resource = new ResourceData
            {
                Link = Link, Service = account.Service, SenderEmail = account.Email, Subject = Subject, Html = Html,
                Restrictions = Restrictions, Sent = DateTime.UtcNow, RecallDelayed = RecallDelayed
            };
            resource.To.AddRange(lists[(int)eCryptomailAddressType.TO]);
            resource.Cc.AddRange(lists[(int)eCryptomailAddressType.CC]);
            resource.Bcc.AddRange(lists[(int)eCryptomailAddressType.BCC]);
            resource.Attachments.AddRange(attachments.Select(Sealed));
            resource.Embedded.AddRange(embedded.Select(Sealed));
            client.Data.Resources.Add(resource);
            client.Save();
            LinkListeners.Raise(Link);
            if (RecallDelayed != default(DateTime))
            {
                SetState(eCSendExecutorState.DELAY_RECALL_SETUP);
                Step(eCSendExecutorState.DELAY_RECALL_SETUP, () => SendEmails(resource));
            }
            else
            {
                SendEmails(resource);
            }
        }

        /// <summary>The email that carries the link goes from the sender's email account to each recipient's mailbox.</summary>
        private void SendEmails(ResourceData resource)
        {
            SetState(eCSendExecutorState.EMAIL_SENDING);
            Step(eCSendExecutorState.EMAIL_SENDING, () =>
            {
                CoreEmailAccount sender = account.Owner.Account;
                if (sender.State(eConnectionType.SENDER) != eEmailConnectionState.CONNECTED)
                {
                    Fail(eCSendExecutorFailReason.FAIL_BY_SENDER, eResourceUploadStartResult.SUCCESS);
                    return;
                }
                string body = sender.Data.Email + " sent you a secure email. Open it with the secure mail client: " + Link;
                foreach (string recipient in addresses.Keys)
                {
                    client.Data.Mailboxes.Add(new MailboxMessageData
                    {
                        Owner = recipient, From = sender.Data.Email, Subject = Subject, Body = body, Link = Link, Date = resource.Sent
                    });
                }
                client.Save();
                sender.AddToAddressCache(addresses.Keys);
                SetState(eCSendExecutorState.EMAIL_SENT);
            });
        }
    }
}
