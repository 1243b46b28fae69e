/*
 * The compose view models that are open: each creator adds its view model, which removes itself
 * when disposed. The main window asks it whether a draft would be lost.
 */
using System.Collections.Generic;

namespace DesktopApp.ViewModels.EmailComposing
{
    internal class eComposeEmailVM_Manager
    {
        private static eComposeEmailVM_Manager instance;

        internal static eComposeEmailVM_Manager GetInstance()
        {
            return instance ?? (instance = new eComposeEmailVM_Manager());
        }

        private eComposeEmailVM_Manager()
        {
        }

        internal List<eComposeEmailVM> Wrappers { get; } = new List<eComposeEmailVM>();
    }
}
