/*
 * The restrictions tab of the reading options pane: shows what the sender does not allow for the
 * email being read (copy and print, forward, reply). ShowSecureEmailVM sets Restrictions from the loader.
 */
using DesktopApp.ViewModels.EmailComposing.Tabs;
using xClientInterfaces;

namespace DesktopApp.ViewModels.EmailReading.EmailOptionsTabs
{
    internal class ReadingRestrictionsPageVM : eMailOptionAbstractPage
    {
        eRestrictions restrictions;

        public override string Title => Properties.Resources.ShowPage_RestrictionsSummary;

        public eRestrictions Restrictions
        {
            get => restrictions;
            set
            {
                if (SetProperty(ref restrictions, value))
                {
                    OnPropertyChanged(nameof(IsCopyPrintDenied));
                    OnPropertyChanged(nameof(IsForwardDenied));
                    OnPropertyChanged(nameof(IsReplyDenied));
                    OnPropertyChanged(nameof(HasNoRestrictions));
                }
            }
        }

        public bool IsCopyPrintDenied => !Restrictions.HasFlag(eRestrictions.CAN_COPY);

        public bool IsForwardDenied => !Restrictions.HasFlag(eRestrictions.CAN_FORWARD);

        public bool IsReplyDenied => !Restrictions.HasFlag(eRestrictions.CAN_REPLY);

        public bool HasNoRestrictions => !IsCopyPrintDenied && !IsForwardDenied && !IsReplyDenied;
    }
}
