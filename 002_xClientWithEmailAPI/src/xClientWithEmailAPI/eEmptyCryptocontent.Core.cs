/*
 * The half of eEmptyCryptocontent: no file and an empty storage.
 */
namespace xClientWithEmailAPI
{
    using xClientInterfaces;

    internal partial class eEmptyCryptocontent
    {
        public virtual string DstPath => string.Empty;

        public virtual iStorage MemoryStorage => new eMemoryStorage(new byte[0]);
    }
}
