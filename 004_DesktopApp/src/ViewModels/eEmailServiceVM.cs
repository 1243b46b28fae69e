/*
 * Selectable list item for one email service name that raises change notification only when
 * IsSelected actually changes.
 */
namespace DesktopApp.ViewModels
{
    public class eEmailServiceVM : ViewModelBase
    {
        private bool isSelected = false;
        public string Service { get; }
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

        public eEmailServiceVM(string _service)
        {
            Service = _service;
        }
    }
}
