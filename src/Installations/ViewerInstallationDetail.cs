/*
 * Viewer installation that registers its executable and module DLL from the startup folder.
 */
using System.IO;
using QuabeRa.Data;

namespace Esb.UI.Installations
{
    public class ViewerInstallationDetail : InstallationDetailBase
    {
        public ViewerInstallationDetail(SoftwareConfiguration config) : base(config)
        {
            ExeName = "Desktop.exe";
            // ExeName has to be set first because AddFiles builds the executable path from it.
            AddFiles(DllPath);
        }

        protected override void AddFiles(string filePath)
        {
            base.AddFiles(filePath);
            AddFile(Path.Combine(filePath, ExeName));
            AddFile(Path.Combine(filePath, @"Esb.Desktop.Module.dll"));
        }
    }
}
