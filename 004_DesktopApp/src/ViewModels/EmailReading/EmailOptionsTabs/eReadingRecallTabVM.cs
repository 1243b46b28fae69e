/*
 * The recall tab of the reading options pane (owner only): the recall button, the recall state and
 * the recalled or scheduled recall time. The recall itself is ShowSecureEmailVM's (given at
 * construction); ShowSecureEmailVM sets RecallState and RecalledTime from the loader's answers.
 */
using DesktopApp.Commands;
using DesktopApp.Enums;
using DesktopApp.ViewModels.EmailComposing.Tabs;
using System;
using System.Windows.Input;

namespace DesktopApp.ViewModels.EmailReading.EmailOptionsTabs
{
    internal class eReadingRecallTabVM : eMailOptionAbstractPage
    {
        const string TIME_FORMAT = "dd MMMM yyyy, HH:mm";

        readonly Func<bool> onRequestRecall;

        eRecallState recallState = eRecallState.NONE;
        string recalledTime;
        string scheduledTime;
        ICommand recallCommand;

        internal eReadingRecallTabVM(Func<bool> _onRequestRecall)
        {
            onRequestRecall = _onRequestRecall;
        }

        public override string Title => Properties.Resources.ShowPage_RecallPageTitle;

        public eRecallState RecallState
        {
            get => recallState;
            set
            {
                if (SetProperty(ref recallState, value))
                {
                    OnPropertyChanged(nameof(CanRecall));
                    OnPropertyChanged(nameof(IsRecalling));
                    OnPropertyChanged(nameof(IsRecalled));
                    OnPropertyChanged(nameof(IsRecallFailed));
                    OnPropertyChanged(nameof(IsScheduled));
                }
            }
        }

        /// <summary>
        /// Local time of the recall, shown once recalled
        /// </summary>
        public string RecalledTime
        {
            get => recalledTime;
            set => SetProperty(ref recalledTime, value);
        }

        /// <summary>
        /// Local time of the scheduled recall; null when none is scheduled
        /// </summary>
        public string ScheduledTime
        {
            get => scheduledTime;
            private set
            {
                if (SetProperty(ref scheduledTime, value))
                {
                    OnPropertyChanged(nameof(IsScheduled));
                }
            }
        }

        public bool IsScheduled => !string.IsNullOrEmpty(ScheduledTime) && !IsRecalled;

        public bool CanRecall => RecallState == eRecallState.NONE || RecallState == eRecallState.RECALLING_FAIL;

        public bool IsRecalling => RecallState == eRecallState.RECALLING;

        public bool IsRecalled => RecallState == eRecallState.RECALLED;

        public bool IsRecallFailed => RecallState == eRecallState.RECALLING_FAIL;

        public ICommand RecallCommand => recallCommand ?? (recallCommand = new RelayCommand(p => onRequestRecall?.Invoke(), p => CanRecall));

        /// <summary>
        /// Initial data of the loader: the scheduled recall time (DateTime.MinValue when none), the recall time and whether it was recalled
        /// </summary>
        internal void SetRecallData(DateTime _recallDelayedDate, DateTime _recalledDate, bool _isRecalled)
        {
            ScheduledTime = _recallDelayedDate == DateTime.MinValue ? null : _recallDelayedDate.ToLocalTime().ToString(TIME_FORMAT);

            if (_isRecalled)
            {
                RecalledTime = _recalledDate.ToLocalTime().ToString(TIME_FORMAT);
                RecallState = eRecallState.RECALLED;
            }
            else
            {
                RecallState = eRecallState.NONE;
            }
        }
    }
}
