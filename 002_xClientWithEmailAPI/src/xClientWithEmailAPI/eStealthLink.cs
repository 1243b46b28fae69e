/*
 * Pairs a native link pointer with its text. Value and Equals use the stored text, while IsValid
 * and ServiceId read fields of the native object.
 */
namespace xClientWithEmailAPI
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using xClientInterfaces;
    using xClientWithEmail;
    using xRD;

    internal partial class eStealthLink : iStealthLink
    {
        public override string ToString()
        {
            return string.Format("{0}", Value);
        }

        internal unsafe eLink* Link => link_;

        /// <summary>
        /// False when link_ is null or when the native object's valid flag is zero. The
        /// null test must stay first so a null pointer is never dereferenced.
        /// </summary>
        public virtual unsafe bool IsValid => ((link_ == null) || (link_->Valid == 0)) ? false : true;

        public virtual string Value => linkText_;

        public virtual unsafe string ServiceId => Module1.ToManagedString(&this.link_->ServiceId);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Equals(iStealthLink cmp)
        {
            if (cmp == null)
                return false;

            // Compares only the text, using ordinal string equality, so links with equal text are
            // equal even when their native objects differ.
            return linkText_ == cmp.Value;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.Dispose_unmanaged();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }

        private unsafe eLink* link_;
        private string linkText_;

    }
}
