/*
 * The half of eStealthLink that makes and frees its native link structure through the core.
 */
namespace xClientWithEmailAPI
{
    using xClientWithEmail;
    using xRD;

    internal partial class eStealthLink
    {
        public unsafe eStealthLink(string linkText)
        {
            this.linkText_ = linkText;
            this.link_ = (eLink*)Native.Alloc(sizeof(eLink));
            CoreLink.Parse(this.link_, linkText);
        }

        ~eStealthLink() => this.Dispose_unmanaged();

        private unsafe void Dispose_unmanaged()
        {
            CoreLink.Free(this.link_);
            this.link_ = null;
        }
    }
}
