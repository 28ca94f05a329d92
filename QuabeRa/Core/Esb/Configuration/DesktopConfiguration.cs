using System.IO;

namespace QuabeRa.Core.Esb.Configuration
{
    public static class DesktopConfiguration
    {
        /// <summary>The folder where test runs and builds put their files; ESB deletes it on close.</summary>
        public static string EsbTestingFolder()
        {
            return Path.Combine(Path.GetTempPath(), "QuabeRa", "ESB Testing");
        }
    }
}
