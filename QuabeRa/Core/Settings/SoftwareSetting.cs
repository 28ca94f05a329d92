using System.Collections.Generic;
using QuabeRa.Core.Enums;

namespace QuabeRa.Core.Settings
{
    /// <summary>The start settings of the viewer program (Desktop.exe), passed on its command line.</summary>
    public class SoftwareSetting
    {
        public string Datalocation { get; set; }

        public bool CanCustomize { get; set; }

        public string ImageLocation { get; set; }

        public SoftwareVersion Version { get; set; }

        public bool RepairDatabase { get; set; }

        public bool RestoreDatabase { get; set; }

        public bool Test { get; set; }

        /// <summary>
        /// One argument per setting, Name="value" (e.g. Datalocation="C:\My Projects\a.esb"), quoted
        /// so that the program receives each as one argument Name=value, spaces kept.
        /// </summary>
        public static string GetStringArguments(SoftwareSetting setting)
        {
            var args = new List<string>
            {
                Argument(nameof(Datalocation), setting.Datalocation),
                Argument(nameof(CanCustomize), setting.CanCustomize.ToString()),
                Argument(nameof(ImageLocation), setting.ImageLocation),
                Argument(nameof(Version), setting.Version.ToString()),
                Argument(nameof(RepairDatabase), setting.RepairDatabase.ToString()),
                Argument(nameof(RestoreDatabase), setting.RestoreDatabase.ToString()),
                Argument(nameof(Test), setting.Test.ToString())
            };
            return string.Join(" ", args);
        }

        /// <summary>Quotes the value (a path holds no quotes); backslashes before the closing quote are doubled so they stay literal.</summary>
        private static string Argument(string name, string value)
        {
            value = value ?? string.Empty;
            var trailing = value.Length - value.TrimEnd('\\').Length;
            return name + "=\"" + value + new string('\\', trailing) + "\"";
        }
    }
}
