/*
 * Holds one email delivery-tracking entry as bindable properties, filled from a delivery record by
 * LoadInfo, which keeps the raw timestamp in Date and a local-time formatted copy in DateTime. A
 * command flips IsSummaryVisible, and Clone builds an equal item through the private constructor.
 */
using DesktopApp.Commands;
using DesktopApp.Enums;
using DesktopApp.Structs;
using MVVM;
using System;
using System.Windows.Input;
using DesktopApp.Constants;

namespace DesktopApp.ViewModels.EmailReading.EmailOptionsTabs
{
    class eReadingEmailTrackingItemVM : eBaseVM, ICloneable
    {
        string deviceInfo;
        eDeliveryInfoLoadState loadState;
        string dateTime;
        string location;
        string filename;
        eUIResourceDeliveryStatus status;
        bool isSummaryVisible;
        eUIResourceType type;
        ICommand invertIsSummaryVisible;

        internal eReadingEmailTrackingItemVM(eResourceDeliveryInfo _deliveryInfo)
        {
            // A null record returns at once, leaving Id at 0 and every property at its default.
            if (_deliveryInfo == null)
            {
                return;
            }
            Id = _deliveryInfo.ResourceId;
            LoadInfo(_deliveryInfo);
            IsSummaryVisible = false;
        }

        /// <summary>
        /// Used only by Clone: the chained constructor loads the record first, then Id is
        /// overwritten with the given value.
        /// </summary>
        eReadingEmailTrackingItemVM(eResourceDeliveryInfo _deliveryInfo, int _id) : this(_deliveryInfo)
        {
            Id = _id;
        }

        internal int Id { get; }
        public string DeviceInfo { get => deviceInfo; set => SetProperty(ref deviceInfo, value); }
        public eDeliveryInfoLoadState LoadState { get => loadState; set => SetProperty(ref loadState, value); }
        public string DateTime { get => dateTime; set => SetProperty(ref dateTime, value); }
        public DateTime Date { get; set; }
        public string Location { get => location; set => SetProperty(ref location, value); }
        public string Filename { get => filename; set => SetProperty(ref filename, value); }
        public eUIResourceDeliveryStatus Status { get => status; set => SetProperty(ref status, value); }
        public bool IsSummaryVisible { get => isSummaryVisible; set => SetProperty(ref isSummaryVisible, value); }
        public eUIResourceType Type { get => type; set => SetProperty(ref type, value); }
        /// <summary>
        /// Created on first read and cached in the field, so each read returns the same command
        /// instance.
        /// </summary>
        public ICommand InvertIsSummaryVisible => invertIsSummaryVisible ?? (invertIsSummaryVisible = new RelayCommand(p => OnRequestInvertIsSummaryVisible(), null));

        internal void LoadInfo(eResourceDeliveryInfo _deliveryInfo)
        {
            DeviceInfo = _deliveryInfo.DeviceInfo;
            Date = _deliveryInfo.DateTime;
            // ToLocalTime treats a value of Unspecified kind as UTC, while Date itself stays
            // unconverted so that Clone can rebuild this string.
            DateTime = Date.ToLocalTime().ToString(eConstants.DATETIME_FORMAT_EMAIL_TRACKING);
            Status = _deliveryInfo.Status;
            Location = _deliveryInfo.Location;
            Type = _deliveryInfo.Type;
            Filename = _deliveryInfo.FileName;
        }

        void OnRequestInvertIsSummaryVisible()
        {
            IsSummaryVisible = !IsSummaryVisible;
        }

        public object Clone()
        {
            // The minimal record restores Type, Status, Date and the DateTime string through
            // LoadInfo, and the initializer then runs after the constructor, setting the remaining
            // properties over whatever LoadInfo wrote.
            return new eReadingEmailTrackingItemVM(new eResourceDeliveryInfo(Type, Status, Date), Id)
            {
                Location = Location,
                DeviceInfo = DeviceInfo,
                Filename = Filename,
                LoadState = LoadState,
                IsSummaryVisible = IsSummaryVisible
            };
        }
    }
}
