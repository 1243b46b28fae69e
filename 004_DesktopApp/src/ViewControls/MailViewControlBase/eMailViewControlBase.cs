/*
 * The base of the controls that work on one mail item (the compose control): holds the item's
 * eMailItemInfo, by which the managers find an existing control, and disposes once.
 */
using DesktopApp.Structs;
using MVVM;

namespace DesktopApp.ViewControls.MailViewControlBase
{
    internal abstract class eMailViewControlBase : eDisposableObject
    {
        protected eMailViewControlBase(eMailItemInfo _mailItemInfo)
        {
            MailItemInfo = _mailItemInfo;
        }

        internal eMailItemInfo MailItemInfo { get; }
    }
}
