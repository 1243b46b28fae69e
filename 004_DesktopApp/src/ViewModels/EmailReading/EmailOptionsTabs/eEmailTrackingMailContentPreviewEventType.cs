/*
 * Declares an abstract marker base with four empty subclasses; since none has members, a receiver
 * can tell these preview events apart only by their runtime type.
 */
namespace DesktopApp.ViewModels.EmailReading.EmailOptionsTabs
{
    internal abstract class eEmailTrackingMailContentPreviewEventTypeBase
    {
    }

    internal class eEmailTrackingMailContentPreviewEventTypeMobile : eEmailTrackingMailContentPreviewEventTypeBase
    {
    }

    internal class eEmailTrackingMailContentPreviewEventTypePC : eEmailTrackingMailContentPreviewEventTypeBase
    {
    }

    internal class eEmailTrackingMailContentPreviewEventTypeSnapshotDone : eEmailTrackingMailContentPreviewEventTypeBase
    {
    }

    internal class eEmailTrackingMailContentPreviewEventTypeSnapshotBlocked : eEmailTrackingMailContentPreviewEventTypeBase
    {
    }

}
