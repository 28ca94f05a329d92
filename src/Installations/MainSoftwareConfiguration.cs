using System;
using System.IO;
using QuabeRa.Data;

namespace Esb.UI.Installations
{
    /// <summary>
    /// Configuration for the main install; it names the database file and the folder used for
    /// storage and upgrades.
    /// </summary>
    public class MainSoftwareConfiguration : SoftwareConfiguration
    {
        private const string LocalFolder = @"\QuabeRa\ESB";

        public MainSoftwareConfiguration()
        {
            DatabaseName = "builder.esb";
            StorageFolderName = "ESB";
            UpgradeFolderName = "ESB";
        }

        /// <summary>
        /// LocalFolder starts with a backslash so plain concatenation joins it to the AppData path,
        /// giving "&lt;LocalAppData&gt;\QuabeRa\ESB", the folder of EsbDataHelper's data file.
        /// </summary>
        public override string LocalDirectory =>
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
            LocalFolder;

        public override string GetDataDirectory()
        {
            return LocalDirectory;
        }
    }
}
