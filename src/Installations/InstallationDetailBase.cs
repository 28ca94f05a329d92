/*
 * Base installation detail that sets DLL lookup to the startup folder and the build output to the
 * builder path, and leaves the file list to subclasses.
 */
using QuabeRa.Data;
using QuabeRa.Installation;
using QuabeRa.Installation.Helper;
using QuabeRa.Utils;
using System.Windows.Forms;

namespace Esb.UI.Installations
{
    public class InstallationDetailBase : InstallationDetail
    {
        public InstallationDetailBase(SoftwareConfiguration config)
        {
            DllPath = Application.StartupPath;
            BuildPath = BuildHelper.GetUniqueBuilderPath;
            Config = config;
        }

        /// <summary>
        /// Empty hook; overrides call base and then register their own files.
        /// </summary>
        protected virtual void AddFiles(string filePath)
        {
        }
    }
}
