/*
 * The "Recall" tab of the compose options pane: the email can be recalled by the service at a set
 * date and time. InvalidateRecallTime reads the date and the time text ("HH:mm") and sets IsSet
 * when they make a moment in the future; otherwise FailReason says why. GetRecallTime gives that
 * moment in local time.
 */
using DesktopApp.Enums;
using System;
using System.Globalization;

namespace DesktopApp.ViewModels.EmailComposing.Tabs
{
    internal class ComposeRecallPageVM : eMailOptionAbstractPage
    {
        private const string TIME_FORMAT = "HH:mm";

        private bool useScheduledRecall;
        private DateTime? recallDate = DateTime.Today.AddDays(1);
        private string recallTimeText = DateTime.Now.ToString(TIME_FORMAT, CultureInfo.InvariantCulture);
        private DateTime recallTime;
        private bool isSet;
        private eSetScheduledRecallTimeFail failReason;

        public override string Title => Properties.Resources.ComposeEmail_RecallPageTitle;

        public bool UseScheduledRecall
        {
            get => useScheduledRecall;
            set
            {
                if (SetProperty(ref useScheduledRecall, value) && !value)
                {
                    FailReason = eSetScheduledRecallTimeFail.NONE;
                }
            }
        }

        public DateTime? RecallDate
        {
            get => recallDate;
            set
            {
                if (SetProperty(ref recallDate, value))
                    IsSet = false;
            }
        }

        public string RecallTimeText
        {
            get => recallTimeText;
            set
            {
                if (SetProperty(ref recallTimeText, value))
                    IsSet = false;
            }
        }

        public bool IsSet
        {
            get => isSet;
            private set => SetProperty(ref isSet, value);
        }

        public eSetScheduledRecallTimeFail FailReason
        {
            get => failReason;
            private set
            {
                if (SetProperty(ref failReason, value))
                    OnPropertyChanged(nameof(FailReasonText));
            }
        }

        public string FailReasonText
        {
            get
            {
                switch (FailReason)
                {
                    case eSetScheduledRecallTimeFail.FAIL_PARSE:
                        return Properties.Resources.ComposePage_RecallFail_FAIL_PARSE;
                    case eSetScheduledRecallTimeFail.INVALID_TIME:
                        return Properties.Resources.ComposePage_RecallFail_INVALID_TIME;
                    default:
                        return null;
                }
            }
        }

        internal void InvalidateRecallTime()
        {
            if (RecallDate == null ||
                !DateTime.TryParseExact(RecallTimeText?.Trim(), new[] { TIME_FORMAT, "H:mm" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime time))
            {
                IsSet = false;
                FailReason = eSetScheduledRecallTimeFail.FAIL_PARSE;
                return;
            }

            DateTime value = RecallDate.Value.Date + time.TimeOfDay;
            if (value <= DateTime.Now)
            {
                IsSet = false;
                FailReason = eSetScheduledRecallTimeFail.INVALID_TIME;
                return;
            }

            recallTime = value;
            FailReason = eSetScheduledRecallTimeFail.NONE;
            IsSet = true;
        }

        internal DateTime GetRecallTime()
        {
            return recallTime;
        }
    }
}
