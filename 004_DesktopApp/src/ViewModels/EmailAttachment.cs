/*
 * Wraps one attachment for display. The constructor copies its identity and size, and Update
 * refreshes the state, the progress text and, once extracted, the content or file path from that
 * same attachment. Click and save requests leave through ClickCommand and SaveAsCommand as events
 * for an owner to handle.
 */
using System;
using DesktopApp.Commands;
using System.Windows.Input;
using xClientInterfaces;
using DesktopApp.Extensions;
using DesktopApp.Navigation;

namespace DesktopApp.ViewModels
{
	public class EmailAttachment : ViewModelBase
	{
        public event EventHandler Click;
        public event EventHandler OnRequestSave;

        private string stateDescription;
        private eAttachmentState state;

        internal bool HasOpenAttachRequest { get; set; }

		public byte[] Content { get; private set; }

        public string FilePath { get; private set; }

        public bool IsDownloading { get; private set; }

        public bool IsDownloaded { get; private set; }

        public ICommand ClickCommand { get; }

        public ICommand SaveAsCommand { get; }

		public int Id { get; }

		public string DisplayName { get; set; }

		public ulong Size { get; }

		public string StateDescription
		{
            get { return stateDescription; }
            private set
            {
                if (stateDescription != value)
                {
                    stateDescription = value;
                    OnPropertyChanged("StateDescription");
                }
            }
        }

		public eAttachmentState State
        {
            get { return state; }
            private set
            {
                if (state != value)
                {
                    state = value;
                    OnPropertyChanged("State");
                }
            }
        }

        public EmailAttachment()
		{
            ClickCommand = new RelayCommand((p) => { ClickAction(); });
            SaveAsCommand = new RelayCommand((p) => { OnRequestSave?.Invoke(this, null); });
        }

		public EmailAttachment(iAttachment attachment) : this()
		{
			Id = attachment.Id;
			DisplayName = attachment.DisplayName;
			Size = attachment.Size;
            Update(attachment);
        }

        private void ClickAction()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the load-start result's enum name as the description.
        /// </summary>
        internal void UpdateSate(eCryptoAttachmentLoadStartResult state)
		{
			StateDescription = $"{state}";
		}

		internal void Update(iAttachment attachment)
		{
			// Update accepts only the attachment this instance was built from; a different Id
			// throws.
			if (attachment.Id != Id)
				throw new ArgumentException("Attachment does not match to the argument");
		
			State = attachment.State;

			if (attachment.State == eAttachmentState.EXTRACTED)
			{
				IsDownloaded = true;
				IsDownloading = false;
				StateDescription = "";

				// Extracted content is kept either as an in-memory buffer or as a destination
				// path, depending on the storage type. Any other storage type leaves both
				// untouched.
				switch (attachment.Cryptocontent.StorageType)
				{
					case eCryptocontentStorageType.BUFFER:
						Content = attachment.Cryptocontent.Buffer;
						break;
					case eCryptocontentStorageType.FILE:
						FilePath = attachment.Cryptocontent.DstPath;
						break;
					default:
						break;
				}

				return;
			}

			IsDownloaded = false;
			// Relies on enum ordering: any state strictly between NOT_DOWNLOADED and EXTRACTED
			// counts as downloading.
			IsDownloading = attachment.State > eAttachmentState.NOT_DOWNLOADED && attachment.State < eAttachmentState.EXTRACTED;

			// While downloading, the rate is scaled to a percentage for the progress text, so 0.25
			// becomes 25. Every other state shows its own resource text.
			if (attachment.State == eAttachmentState.DOWNLOADING)
				StateDescription = eProcesses.DOWNLOADING_WITH_RATE.GetResource(attachment.DownloadRate * 100.0f);

			else
				StateDescription = attachment.State.GetResource();
		}
	}
}
