/*
 * Stages of the Rd add flow: none, service page, then auth.
 */
namespace DesktopApp.Enums
{
    public enum eRdAddStage
    {
        NONE,
        SERVICE_PAGE,
        AUTH,
    }
}
