using System.IO;
using Esb.UI.Installations;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Data;

namespace Esb.UI.Builder
{
    /// <summary>
    /// The viewer installation of one project: Desktop.exe and its module, the project's icon, and
    /// in BuildPath the project's data file (TSsoftware.esb) and images.
    /// </summary>
    public class EsbInstallationDetail : ViewerInstallationDetail
    {
        public EsbInstallationDetail(SoftwareObject software)
            : base(new SoftwareConfiguration { DatabaseName = "TSsoftware.esb", StorageFolderName = software.SoftwareTitle, UpgradeFolderName = software.SoftwareTitle })
        {
            Software = software;
            if (File.Exists(software.IconPath))
            {
                AddFile(software.IconPath);
            }
        }

        public SoftwareObject Software { get; }
    }
}
