// Stand-in for the MVVM library, which is not served here: only the members DesktopApp calls.
using System;

namespace MVVM
{
    /// <summary>
    /// Dispose runs CleanUpManagedResources once; later calls do nothing.
    /// </summary>
    public class eDisposableObject : IDisposable
    {
        public bool IsDisposed { get; private set; }

        public bool IsDisposedOrDisposing { get; private set; }

        public void Dispose()
        {
            if (IsDisposedOrDisposing)
                return;

            IsDisposedOrDisposing = true;
            CleanUpManagedResources();
            IsDisposed = true;
        }

        protected virtual void CleanUpManagedResources()
        {
        }
    }

    /// <summary>
    /// An eBaseVM with the same Dispose as eDisposableObject.
    /// </summary>
    public class eDisposableBaseVM : eBaseVM, IDisposable
    {
        public bool IsDisposed { get; private set; }

        public bool IsDisposedOrDisposing { get; private set; }

        public void Dispose()
        {
            if (IsDisposedOrDisposing)
                return;

            IsDisposedOrDisposing = true;
            CleanUpManagedResources();
            IsDisposed = true;
        }

        protected virtual void CleanUpManagedResources()
        {
        }
    }

    /// <summary>
    /// The base of the page view models.
    /// </summary>
    public class ePageBaseVM : eDisposableBaseVM
    {
    }
}
