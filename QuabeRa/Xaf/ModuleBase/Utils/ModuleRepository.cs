using System.Collections.Generic;
using System.Linq;
using QuabeRa.Xaf.ModuleBase.Interfaces;

namespace QuabeRa.Xaf.ModuleBase.Utils
{
    /// <summary>
    /// The open document modules, keyed by the location of the file each one shows.
    /// </summary>
    public static class ModuleRepository
    {
        private static readonly Dictionary<string, IModule> modules = new Dictionary<string, IModule>();

        public static void Register(string location, IModule module)
        {
            modules[location] = module;
        }

        /// <summary>
        /// The module open on that location, or null.
        /// </summary>
        public static IModule GetForm(string location)
        {
            IModule module;
            return location != null && modules.TryGetValue(location, out module) ? module : null;
        }

        public static string GetLocation(IModule module)
        {
            return modules.Where(c => c.Value == module).Select(c => c.Key).FirstOrDefault();
        }

        public static void Unregister(IModule module)
        {
            foreach (var location in modules.Where(c => c.Value == module).Select(c => c.Key).ToList())
            {
                modules.Remove(location);
            }
        }

        /// <summary>
        /// A copy, so the modules can be disposed (and so unregistered) while it is walked.
        /// </summary>
        public static List<IModule> GetModules()
        {
            return modules.Values.ToList();
        }
    }
}
