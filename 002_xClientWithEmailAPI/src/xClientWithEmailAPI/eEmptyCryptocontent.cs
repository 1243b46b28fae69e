/*
 * Supplies crypto content with no data: it reports buffer storage and an empty buffer, and owns
 * nothing to dispose.
 */
namespace xClientWithEmailAPI
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using xClientInterfaces;

    /// <summary> The class eEmptyCryptocontent which implements iCryptocontent </summary>
    internal partial class eEmptyCryptocontent : iCryptocontent
    {
        public virtual eCryptocontentStorageType StorageType { get { return eCryptocontentStorageType.BUFFER; } }

        /// <summary>
        /// Returns a fresh zero-length array on each call, never null, so callers can read Length
        /// directly and changes made by one caller never reach another.
        /// </summary>
        public virtual byte[] Buffer { get { return new byte[0]; } }

        public eEmptyCryptocontent() : base()
        {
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
