// Stand-in for the Microsoft.Xaml.Behaviors.Wpf library, which is not served here: only the members DesktopApp calls.
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// Attach sets AssociatedObject and then calls OnAttached; Detach calls OnDetaching and then
    /// clears AssociatedObject.
    /// </summary>
    public abstract class Behavior<T> where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }

        public void Attach(T associatedObject)
        {
            AssociatedObject = associatedObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }
}
