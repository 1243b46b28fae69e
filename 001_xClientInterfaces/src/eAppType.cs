/*
 * Lists the client application kinds; because INVALID is -1, OUTLOOK_ADDIN takes zero and is the
 * default value.
 */
namespace xClientInterfaces
{
    public enum eAppType
    {
        INVALID = -1,
        OUTLOOK_ADDIN,
        DESKTOP_WINDOWS,
        DESKTOP_MACOSX,
        MOBILE_IOS,
        MOBILE_ANDROID
    }
}
