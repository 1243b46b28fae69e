/*
 * Represents one email attachment. Id, name and size are copied once from an iAttachment. After
 * that, Update maps each new state of the same attachment onto State, the download flags and a
 * localized StateDescription, and onto the in-memory storage once the attachment is extracted.
 * Saving, previewing and refreshing preview availability happen elsewhere: the commands and the
 * context-menu setter only raise events for a listener.
 */
using System;
using System.Windows;
using System.Windows.Input;
using DesktopApp.Commands;
using MVVM;
using xClientInterfaces;
using DesktopApp.Extensions;
using DesktopApp.Navigation;

namespace DesktopApp.ViewModels
{
    public class eEmailAttachmentVM :
        eBaseVM
    {
        private string stateDescription;
        private eAttachmentState state;
        private bool isPreviewAvailable;

        public event EventHandler OnRequestSave;
        public event EventHandler OnRequestPreview;
        public event EventHandler OnUpdatePreviewAvailability;

        public iStorage MemoryStorage { get; private set; }
        public bool IsDownloading { get; private set; }
        public bool IsDownloaded { get; private set; }

        /// <summary>
        /// This is true only after an extracted, buffer-backed storage has been assigned and
        /// reports that it is not empty.
        /// </summary>
        public bool HasContent => MemoryStorage != null && !MemoryStorage.IsEmpty;
        
        public ICommand SaveAsCommand { get; }
        public ICommand PreviewCommand { get; }

        public int Id { get; }
        public string DisplayName { get; }
        public ulong Size { get; }

        public string StateDescription
        {
            get => stateDescription;
            private set => SetProperty(ref stateDescription, value);
        }

        public eAttachmentState State
        {
            get => state;
            private set => SetProperty(ref state, value);
        }

        public bool IsContextMenuOpen
        {
            set
            {
                if (value)
                {
                    OnUpdatePreviewAvailability?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool IsPreviewAvailable
        {
            get => isPreviewAvailable;
            set => SetProperty(ref isPreviewAvailable, value);
        }

        internal bool HasOpenAttachRequest { get; set; }

        public eEmailAttachmentVM()
        {
            // Both events are raised with null EventArgs.
            SaveAsCommand = new RelayCommand(p => OnRequestSave?.Invoke(this, null));
            PreviewCommand = new RelayCommand(p => OnRequestPreview?.Invoke(this, null));
        }

        public eEmailAttachmentVM(iAttachment _attachment) : this()
        {
            // A null attachment leaves Id at 0, DisplayName null and State at its default, and
            // Update is not called.
            if (_attachment == null)
                return;

            Id = _attachment.Id;
            DisplayName = _attachment.DisplayName;
            Size = _attachment.Size;
            Update(_attachment);
        }

        internal void UpdateSate(eCryptoAttachmentLoadStartResult _state)
        {
            // Shows the enum name, or the number for an undefined value, as plain text with no
            // localization.
            StateDescription = $"{_state}";            
        }
        
        internal void Update(iAttachment _attachment)
        {
            // Data for a different attachment is ignored, so only the item whose Id matches
            // changes.
            if (_attachment.Id != this.Id)
                return;

            State = _attachment.State;
            if ( _attachment.State == eAttachmentState.EXTRACTED )
            {
                IsDownloaded = true;
                IsDownloading = false;
                StateDescription = "";
                // Only BUFFER storage assigns MemoryStorage. Any other storage type keeps the
                // previous value.
                switch ( _attachment.Cryptocontent.StorageType )
                {
                    case eCryptocontentStorageType.BUFFER:
                        {
                            MemoryStorage = _attachment.Cryptocontent.MemoryStorage;
                            break;
                        }
                }
            }
            else
            {
                IsDownloaded = false;
                // This depends on enum order: any state strictly between NOT_DOWNLOADED and
                // EXTRACTED counts as downloading.
                IsDownloading = _attachment.State > eAttachmentState.NOT_DOWNLOADED && _attachment.State < eAttachmentState.EXTRACTED;
                if( _attachment.State == eAttachmentState.DOWNLOADING )
                {
                    // The rate is scaled by 100 before formatting, so a DownloadRate of 0.25 is
                    // passed as 25.
                    StateDescription = eProcesses.DOWNLOADING_WITH_RATE.GetResource(_attachment.DownloadRate * 100);
                }
                else
                {
                    StateDescription = _attachment.State.GetResource();
                }
            }
        }
    }
}
