using System.Data;
using System.IO;
using DevExpress.Xpo;
using QuabeRa.Utils;

namespace QuabeRa.Data
{
    /// <summary>
    /// The program's own data file: Path.Combine(GetDataDirectory(), DatabaseName) of the
    /// registered SoftwareConfiguration, created on first use, with one shared session (a plain
    /// session: a commit writes what was saved or changed, not an object that was only created).
    /// </summary>
    public class DefaultConnectionManager
    {
        private static DefaultConnectionManager instance;
        private readonly Session session;

        private DefaultConnectionManager()
        {
            var config = TypeRepository.GetItem<SoftwareConfiguration>();
            session = new Session(Path.Combine(config.GetDataDirectory(), config.DatabaseName));
        }

        public static DefaultConnectionManager Instance
        {
            get { return instance ?? (instance = new DefaultConnectionManager()); }
        }

        public IDbConnection Connection
        {
            get { return session.Connection; }
        }

        public Session GetSession()
        {
            return session;
        }

        /// <summary>
        /// Writes the current-format copy of an old project file (.tsb) beside it, same name with
        /// .esb (replacing an earlier copy), and returns its path. The storage brings a file's
        /// schema up to date when it is opened, so the copy is what ProjectUpdateHelper converts.
        /// </summary>
        public static string UpdateDatabase(string path)
        {
            var newPath = Path.ChangeExtension(path, ".esb");
            File.Copy(path, newPath, true);
            return newPath;
        }
    }
}
