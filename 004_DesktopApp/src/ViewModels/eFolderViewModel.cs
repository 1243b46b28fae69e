/*
 * Models a folder node in a tree. Each folder holds child folders and its own emails, along with
 * bindable name, selection, nesting level and expansion state. The command flips IsExpanded.
 * EmailsView exposes the default collection view over Emails.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Input;
using DesktopApp.Commands;
using MVVM;

namespace DesktopApp.ViewModels
{
    public class eFolderViewModel : eBaseVM
    {
        private string name;
        private bool isSelected;
        private int nestingLevel;
        /// <summary>
        /// This starts as true, so a new folder shows its contents until it is collapsed.
        /// </summary>
        private bool isExpanded = true;

        public ObservableCollection<eFolderViewModel> Folders { get; } = new ObservableCollection<eFolderViewModel>();
        public ObservableCollection<eEmailVM> Emails { get; } = new ObservableCollection<eEmailVM>();

        public eFolderViewModel(string _name)
        {
            Name = _name;
            InvertIsExpandedCommand = new RelayCommand(p => { InvertIsExpandedFolder(); });
        }

        public string Name
        {
            get => name;
            set => SetProperty(ref name, value);
        }

        public bool IsExpanded
        {
            get => isExpanded;
            set => SetProperty(ref isExpanded, value);
        }

        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty(ref isSelected, value);
        }

        public int NestingLevel
        {
            get => nestingLevel;
            set => SetProperty(ref nestingLevel, value);
        }

        public ICommand InvertIsExpandedCommand { get; }

        /// <summary>
        /// This is looked up on every access, but GetDefaultView returns the same view for the same
        /// collection, so sorting or filtering set on it persists.
        /// </summary>
        public ICollectionView EmailsView => CollectionViewSource.GetDefaultView(Emails);

        private void InvertIsExpandedFolder()
        {
            IsExpanded = !IsExpanded;
        }
    }}
