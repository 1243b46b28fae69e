/*
 * The base of the tabs in the email options pane (MailOptionsPane): the compose tabs and the reading tabs.
 * The owning view model (eSecureMailVMBase.AddEmailOptionsPage) sets OnClick, the pane's tab header runs it
 * through ClickCommand, and the owner marks the selected tab with IsCurrent.
 */
using DesktopApp.Commands;
using MVVM;
using System;
using System.Windows.Input;

namespace DesktopApp.ViewModels.EmailComposing.Tabs
{
    public abstract class eMailOptionAbstractPage : eBaseVM
    {
        bool isCurrent;
        ICommand clickCommand;

        /// <summary>
        /// Tab header text
        /// </summary>
        public abstract string Title { get; }

        /// <summary>
        /// Represents the tab is the selected one of the pane
        /// </summary>
        public bool IsCurrent
        {
            get => isCurrent;
            set => SetProperty(ref isCurrent, value);
        }

        /// <summary>
        /// Set by the owner: selects this tab
        /// </summary>
        public Action OnClick { get; set; }

        public ICommand ClickCommand => clickCommand ?? (clickCommand = new RelayCommand(p => OnClick?.Invoke()));
    }
}
