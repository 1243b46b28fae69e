namespace DesktopApp.Enums
{
    enum eRdAddStage
    {
        SERVICE_PAGE,
        AUTH,
    }
}
