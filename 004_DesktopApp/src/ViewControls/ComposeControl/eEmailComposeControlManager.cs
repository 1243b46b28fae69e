/*
 * Keeps the compose controls that exist (one per compose view model): creates them through its
 * factory and forgets each one when it is disposed.
 */
using DesktopApp.Structs;

namespace DesktopApp.ViewControls.ComposeControl
{
    internal class eEmailComposeControlManager : eMailControlAbstractManager<eEmailComposeControl>
    {
        private static eEmailComposeControlManager instance;

        internal static eEmailComposeControlManager GetInstance()
        {
            return instance ?? (instance = new eEmailComposeControlManager());
        }

        private eEmailComposeControlManager()
        {
        }

        public override IMailControlFactory<eEmailComposeControl> GetControlFactory()
        {
            return new eEmailComposeControlFactory();
        }

        private class eEmailComposeControlFactory : IMailControlFactory<eEmailComposeControl>
        {
            public eEmailComposeControl Create(eMailItemInfo _mailItemInfo)
            {
                return new eEmailComposeControl(_mailItemInfo);
            }
        }
    }
}
