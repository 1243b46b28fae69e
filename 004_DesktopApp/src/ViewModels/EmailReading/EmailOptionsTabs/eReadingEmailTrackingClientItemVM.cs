/*
 * One addressee on the email tracking tab: the latest delivery state of each resource sent to it
 * (the email body first, then the attachments by file name) and its timeline of every delivery
 * event, by date. EmailTrackingUserDeliveryPage shows it.
 */
using DesktopApp.Enums;
using DesktopApp.Structs;
using MVVM;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;

namespace DesktopApp.ViewModels.EmailReading.EmailOptionsTabs
{
    internal class eReadingEmailTrackingClientItemVM : eBaseVM
    {
        static readonly IComparer itemsComparer = new eDeliveryItemsComparer();

        bool isAccessDenied;

        internal eReadingEmailTrackingClientItemVM(string _email)
        {
            Email = _email;
        }

        public string Email { get; }

        /// <summary>
        /// Latest delivery state per resource
        /// </summary>
        public ObservableCollection<eReadingEmailTrackingItemVM> Items { get; } = new ObservableCollection<eReadingEmailTrackingItemVM>();

        /// <summary>
        /// Every delivery event, by date
        /// </summary>
        public ObservableCollection<eReadingEmailTrackingItemVM> TimeLine { get; } = new ObservableCollection<eReadingEmailTrackingItemVM>();

        /// <summary>
        /// Latest delivery state of the email body
        /// </summary>
        public eUIResourceDeliveryStatus Status => Items.FirstOrDefault(i => i.Type == eUIResourceType.EMAIL_BODY)?.Status ?? eUIResourceDeliveryStatus.NONE;

        /// <summary>
        /// The addressee asked for the email and was denied
        /// </summary>
        public bool IsAccessDenied
        {
            get => isAccessDenied;
            set => SetProperty(ref isAccessDenied, value);
        }

        internal eReadingEmailTrackingItemVM AddDeliveryInfo(eResourceDeliveryInfo _info)
        {
            var item = Items.FirstOrDefault(i => i.Type == _info.Type && i.Id == _info.ResourceId);
            if (item == null)
            {
                item = new eReadingEmailTrackingItemVM(_info);
                int index = 0;
                while (index < Items.Count && itemsComparer.Compare(Items[index], item) <= 0)
                {
                    index++;
                }
                Items.Insert(index, item);
            }
            else if (_info.Status >= item.Status)
            {
                item.LoadInfo(_info);
            }

            var timeLineItem = new eReadingEmailTrackingItemVM(_info);
            int timeLineIndex = 0;
            while (timeLineIndex < TimeLine.Count && TimeLine[timeLineIndex].Date <= timeLineItem.Date)
            {
                timeLineIndex++;
            }
            TimeLine.Insert(timeLineIndex, timeLineItem);

            OnPropertyChanged(nameof(Status));
            return item;
        }
    }
}
