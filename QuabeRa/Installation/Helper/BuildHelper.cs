using System;
using System.IO;
using QuabeRa.Core.Esb.Configuration;

namespace QuabeRa.Installation.Helper
{
    public static class BuildHelper
    {
        /// <summary>A new empty folder under the testing folder on each read.</summary>
        public static string GetUniqueBuilderPath
        {
            get
            {
                var path = Path.Combine(DesktopConfiguration.EsbTestingFolder(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
