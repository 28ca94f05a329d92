using System.Collections.Generic;
using QuabeRa.Xaf.ModuleBase.Interfaces;

namespace QuabeRa.Xaf.ModuleBase.Utils
{
    /// <summary>
    /// The open main windows: registered by the main view model, unregistered when the window closes.
    /// </summary>
    public static class WindowRepository
    {
        private static readonly List<IMainForm> windows = new List<IMainForm>();

        public static void Register(IMainForm window)
        {
            if (!windows.Contains(window))
            {
                windows.Add(window);
            }
        }

        public static void Unregister(IMainForm window)
        {
            windows.Remove(window);
        }
    }
}
