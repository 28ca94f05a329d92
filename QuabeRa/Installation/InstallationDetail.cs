using System.Collections.Generic;
using QuabeRa.Data;

namespace QuabeRa.Installation
{
    /// <summary>What a setup holds: the listed files plus everything in BuildPath.</summary>
    public class InstallationDetail
    {
        private readonly List<string> files = new List<string>();

        /// <summary>The folder the program's files come from.</summary>
        public string DllPath { get; set; }

        /// <summary>The folder with the generated files (data file, images) of this build.</summary>
        public string BuildPath { get; set; }

        public SoftwareConfiguration Config { get; set; }

        /// <summary>The program file that the setup installs.</summary>
        public string ExeName { get; set; }

        public IReadOnlyList<string> Files
        {
            get { return files; }
        }

        public void AddFile(string path)
        {
            if (!files.Contains(path))
                files.Add(path);
        }
    }
}
