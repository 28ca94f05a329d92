using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Security.Principal;
using DevExpress.XtraEditors;

namespace QuabeRa.Installation
{
    /// <summary>Packs an installation detail into one setup archive (zip).</summary>
    public class InstallationBuilder
    {
        public InstallationBuilder(InstallationDetail detail)
        {
            Detail = detail;
        }

        protected InstallationDetail Detail { get; }

        /// <summary>Where setups go: "ESB Setups" in the user's documents.</summary>
        protected string SetupFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ESB Setups"); }
        }

        /// <summary>The archive's name without extension; by default the program file's name.</summary>
        protected virtual string SetupName
        {
            get { return Path.GetFileNameWithoutExtension(Detail.ExeName); }
        }

        /// <summary>Administrator on Windows; root under Mono on Unix.</summary>
        public static bool CheckAdminRole()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
                return Environment.UserName == "root";

            using (var identity = WindowsIdentity.GetCurrent())
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Writes SetupFolder\SetupName.zip (replacing an older one) with the detail's files at the
        /// top and BuildPath's contents below their relative paths, tells the user where it is,
        /// and opens the folder when asked. Returns the archive's path.
        /// </summary>
        public virtual string BuildSoftware(bool openFolder)
        {
            Directory.CreateDirectory(SetupFolder);
            var target = Path.Combine(SetupFolder, string.Join("_", SetupName.Split(Path.GetInvalidFileNameChars())) + ".zip");
            if (File.Exists(target))
                File.Delete(target);

            using (var zip = ZipFile.Open(target, ZipArchiveMode.Create))
            {
                foreach (var file in Detail.Files)
                    zip.CreateEntryFromFile(file, Path.GetFileName(file));

                var root = Path.GetFullPath(Detail.BuildPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                foreach (var file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                    zip.CreateEntryFromFile(file, file.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/'));
            }

            XtraMessageBox.Show("The setup was written to " + target, "Build");
            if (openFolder)
                Process.Start(SetupFolder);
            return target;
        }
    }
}
