/*
 * Sorts delivery tracking items so email-body items precede items of any other type, and otherwise
 * orders them by filename; both arguments must be eReadingEmailTrackingItemVM or the cast throws.
 */
using DesktopApp.Enums;
using System.Collections;

namespace DesktopApp.ViewModels.EmailReading.EmailOptionsTabs
{
    internal class eDeliveryItemsComparer : IComparer
    {
        public int Compare(object a, object b)
        {
            eReadingEmailTrackingItemVM ia = (eReadingEmailTrackingItemVM)a;
            eReadingEmailTrackingItemVM ib = (eReadingEmailTrackingItemVM)b;
            // When exactly one side is EMAIL_BODY, that side sorts first: body against another
            // type gives -1, the reverse gives 1.
            if (
                ia.Type != ib.Type &&
                (ia.Type == eUIResourceType.EMAIL_BODY || ib.Type == eUIResourceType.EMAIL_BODY)
                )
            {
                return ia.Type == eUIResourceType.EMAIL_BODY ? -1 : 1;
            }
            else
            {
                // Two body items or two non-body items are ordered by culture-sensitive comparison
                // of Filename.
                return ia.Filename.CompareTo(ib.Filename);
            }

        }
    }
}
