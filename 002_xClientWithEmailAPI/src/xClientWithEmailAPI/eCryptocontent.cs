/*
 * Wraps a native crypto content pointer, supplied by the caller, in the managed iCryptocontent
 * interface. Disposal releases nothing, so the native object is not freed through this wrapper.
 */
namespace xClientWithEmailAPI
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using xClientInterfaces;
    using xClientWithEmail;

    /// <summary>
    /// Both imported namespaces declare an iCryptocontent, so the names are qualified: the managed
    /// one is implemented and the native one is pointed to.
    /// </summary>
    internal partial class eCryptocontent : xClientInterfaces.iCryptocontent
    {
        /// <summary> Internal reference </summary>
        private unsafe xClientWithEmail.iCryptocontent* cryptocontent;

        public unsafe eCryptocontent(xClientWithEmail.iCryptocontent* cryptocontent)
            : base()
        {
            this.cryptocontent = cryptocontent;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
