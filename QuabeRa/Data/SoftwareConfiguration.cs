using System;
using System.IO;

namespace QuabeRa.Data
{
    /// <summary>Where a program keeps its own data file (registered in TypeRepository by the start).</summary>
    public class SoftwareConfiguration
    {
        public string DatabaseName { get; set; }

        public string StorageFolderName { get; set; }

        public string UpgradeFolderName { get; set; }

        public virtual string LocalDirectory
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), StorageFolderName ?? string.Empty); }
        }

        public virtual string GetDataDirectory()
        {
            return LocalDirectory;
        }
    }
}
