/*
 * The half of eCryptocontent that reads the core's extracted content: the bytes in memory, or the
 * file they were written to.
 */
namespace xClientWithEmailAPI
{
    using xClientInterfaces;
    using xClientWithEmail;

    internal partial class eCryptocontent
    {
        private unsafe CoreCryptocontent Core => Native.Get<CoreCryptocontent>(cryptocontent);

        public virtual eCryptocontentStorageType StorageType => Core.StorageType;

        public virtual byte[] Buffer => (byte[])Core.Buffer.Clone();

        public virtual string DstPath => Core.DstPath;

        public virtual iStorage MemoryStorage => new eMemoryStorage(Core.Buffer);
    }
}
