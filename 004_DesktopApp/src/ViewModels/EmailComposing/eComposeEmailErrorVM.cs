/*
 * Exposes why an email compose could not complete, as an enum value and a text, to a bound view.
 */
namespace DesktopApp.ViewModels.EmailComposing
{
    internal partial class eComposeEmailErrorVM : MVVM.eBaseVM
    {
        public Enums.eUIComposeCompleteFailReason CompleteFailReason
        {
            get => completeFailReason;
            set
            {
                // Only a real change runs InvalidateFailReason and notifies. The value is stored
                // first, so that call sees the new reason.
                if (completeFailReason != value)
                {
                    completeFailReason = value;
                    InvalidateFailReason();

                    OnPropertyChanged("CompleteFailReason");
                }
            }
        }

        public string CompleteFailReasonText { get => completeFailReasonText; set => SetProperty(ref completeFailReasonText, value); }


        Enums.eUIComposeCompleteFailReason completeFailReason;
        string completeFailReasonText;
    }

}
