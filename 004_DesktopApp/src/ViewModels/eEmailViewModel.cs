/*
 * List item for an email summary that holds the sender, subject and selection flag. Each setter
 * raises PropertyChanged only when the value differs, so assigning the same value causes no
 * refresh.
 */
using DesktopApp.Commands;
using DesktopApp.Model;
using DesktopApp.Extensions;

namespace DesktopApp.ViewModels
{
    public class eEmailViewModel : ViewModelBase
    {
        private string sender;
        public string Sender
        {
            get => sender;
            set
            {
                if (sender != value)
                {
                    sender = value;
                    OnPropertyChanged("Sender");
                }
            }
        }

        private string subject;
        public string Subject
        {
            get => subject;
            set
            {
                if (subject != value)
                {
                    subject = value;
                    OnPropertyChanged("Subject");
                }
            }
        }

        private bool isSelected;
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// The constructor takes the subject first and then the sender, the reverse of the order in
        /// which the properties are declared.
        /// </summary>
        public eEmailViewModel(string _subject, string _sender)
        {
            Sender = _sender;
            Subject = _subject;
        }
    }
}
