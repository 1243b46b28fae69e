/*
 * One font size offered by the compose formatting panel, with the localization key of its name.
 */
using DesktopApp.Enums;
using MVVM;

namespace DesktopApp.ViewModels.EmailComposing
{
    internal class eComposeMailTextFormattingSizeVM : eBaseVM
    {
        public eComposeMailTextFormattingSizeVM(eTextFontSize _size)
        {
            Size = _size;
        }

        public eTextFontSize Size { get; }

        /// <summary>
        /// For example ComposeEmailFontSize_Normal.
        /// </summary>
        public string TitleUid
        {
            get
            {
                switch (Size)
                {
                    case eTextFontSize.SMALL:
                        return Localization.Keys.ComposeEmailFontSize_Small;
                    case eTextFontSize.BIG:
                        return Localization.Keys.ComposeEmailFontSize_Big;
                    case eTextFontSize.HUGE:
                        return Localization.Keys.ComposeEmailFontSize_Huge;
                    default:
                        return Localization.Keys.ComposeEmailFontSize_Normal;
                }
            }
        }
    }
}
