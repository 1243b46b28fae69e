/*
 * Holds an email's subject, its sender and a selection flag, each raising change notifications so
 * bound lists refresh when a value is reassigned.
 */
using MVVM;

namespace DesktopApp.ViewModels
{
    public class eEmailVM : eBaseVM
    {        
        private string sender;
        private string subject;        
        private bool isSelected;

        /// <summary>
        /// The parameter order is subject first, then sender.
        /// </summary>
        public eEmailVM(string _subject, string _sender)
        {
            Sender = _sender;
            Subject = _subject;
        }

        public string Sender
        {
            get => sender;
            set => SetProperty(ref sender, value);
        }

        public string Subject
        {
            get => subject;
            set => SetProperty(ref subject, value);
        }

        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty(ref isSelected, value);
        }
    }        
}
