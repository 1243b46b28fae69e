/*
 * The "Access" tab of the compose options pane: what recipients may do with the email (copy and
 * print, forward, reply). The page holds the permission flags that go to the sender
 * (GetRestrictions); each Is...Deny toggle takes its flag away. Before a permission is taken away
 * OnBeforeUnSetRestriction lets the compose view model refuse it; OnSetRestriction tells it that a
 * permission was given back.
 */
using System;
using xClientInterfaces;

namespace DesktopApp.ViewModels.EmailComposing.Tabs
{
    internal delegate void eBeforeUnSetRestrictionHandler(eRestrictions _restrictions, ref bool _cancel);

    internal class ComposeAccessPageVM : eMailOptionAbstractPage
    {
        private eRestrictions restrictions = eRestrictions.CAN_EVERYTHING;

        public event Action<eRestrictions> OnSetRestriction;
        public event eBeforeUnSetRestrictionHandler OnBeforeUnSetRestriction;

        public override string Title => Properties.Resources.ComposeEmail_AccessPageTitle;

        public bool IsCopyDeny
        {
            get => IsDenied(eRestrictions.CAN_COPY);
            set => SetDenied(eRestrictions.CAN_COPY, value, nameof(IsCopyDeny));
        }

        public bool IsForwardDeny
        {
            get => IsDenied(eRestrictions.CAN_FORWARD);
            set => SetDenied(eRestrictions.CAN_FORWARD, value, nameof(IsForwardDeny));
        }

        public bool IsReplyDeny
        {
            get => IsDenied(eRestrictions.CAN_REPLY);
            set => SetDenied(eRestrictions.CAN_REPLY, value, nameof(IsReplyDeny));
        }

        internal eRestrictions GetRestrictions()
        {
            return restrictions;
        }

        private bool IsDenied(eRestrictions _flag)
        {
            return !restrictions.HasFlag(_flag);
        }

        private void SetDenied(eRestrictions _flag, bool _deny, string _propertyName)
        {
            if (IsDenied(_flag) == _deny)
                return;

            if (_deny)
            {
                bool cancel = false;
                OnBeforeUnSetRestriction?.Invoke(_flag, ref cancel);
                if (cancel)
                {
                    // The toggle already moved in the view; raising the change puts it back.
                    OnPropertyChanged(_propertyName);
                    return;
                }
                restrictions &= ~_flag;
                OnPropertyChanged(_propertyName);
            }
            else
            {
                restrictions |= _flag;
                OnPropertyChanged(_propertyName);
                OnSetRestriction?.Invoke(_flag);
            }
        }
    }
}
