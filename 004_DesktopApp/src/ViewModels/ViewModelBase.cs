/*
 * Base class for view models, so that WPF bindings refresh when a value changes; derived classes
 * raise the notice through OnPropertyChanged.
 */
using System.ComponentModel;

namespace DesktopApp.ViewModels
{
    /// <summary>
    /// Provides a base implementation of a View model, that implements INotifyPropertyChanged interface
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Event that gets triggered when a property value gets changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Property that gets triggered when a property value gets changed, can be directly called if needed
        /// </summary>
        /// <param name="_name"></param>
        public virtual void OnPropertyChanged(string _name)
        {
            // The null check skips raising when nothing is subscribed; the name must match the
            // property for bindings on it to refresh.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_name));
        }
    }
}
