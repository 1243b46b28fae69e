using xClientInterfaces.Enums;
using DesktopApp.Properties;
using MVVM;
using System;

namespace DesktopApp.ViewModels.Settings
{
    /// <summary>
    /// View model for one auto-download attachment limit option: Value is fixed at construction,
    /// and checking the item reports it through the settable SelectedAction callback.
    /// </summary>
    internal class eAutodownloadLimitItemVM : eBaseVM
    {
        private string content;
        private bool isChecked;

        public eAutodownloadLimitItemVM(eAutoDownloadAttachmentLimit _value) => Value = _value;

        public string UIAName { get; private set; } = UIA.EMPTY;

        public eAutoDownloadAttachmentLimit Value { get; }

        public string Content
        {
            get => content;
            set => SetProperty(ref content, value);
        }

        public bool IsChecked
        {
            get => isChecked;
            set
            {
                // Repeat assignments are ignored, so re-checking a checked item runs no callback
                // and raises no notification.
                if (isChecked != value)
                {
                    isChecked = value;
                    if (value)
                    {
                        // Only a change to true runs the callback, before PropertyChanged fires;
                        // with no callback set, the state just changes.
                        SelectedAction?.Invoke();
                    }
                    OnPropertyChanged(nameof(IsChecked));
                }
            }
        }

        public Action SelectedAction { get; set; }
    }
}
