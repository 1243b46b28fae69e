using MVVM;

namespace DesktopApp.ViewModels.EmailComposing
{
    public class eComposeMailPropertyAddresseSuggestionVM : eBaseVM
    {
        private bool isSelected;

        public eComposeMailPropertyAddresseSuggestionVM(string _address)
        {
            Address = _address;
        }

        public string Address { get; }

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                SetProperty(ref isSelected, value);
            }
        }
    }
}
