using QuabeRa.Core.BusinessObjects;
using QuabeRa.Data;
using QuabeRa.Data.Helper;

namespace QuabeRa.Core.Singletons
{
    public class LicenseSingleton
    {
        private static LicenseSingleton instance;
        private LicenseObject license;

        private LicenseSingleton()
        {
        }

        public static LicenseSingleton Instance
        {
            get { return instance ?? (instance = new LicenseSingleton()); }
        }

        /// <summary>
        /// The one LicenseObject of the program's data file, in a session of its own (so committing
        /// it commits nothing else); created and stored when the file has none.
        /// </summary>
        public LicenseObject License
        {
            get
            {
                if (license == null)
                {
                    var session = ConnectionHelper.GetSession(DefaultConnectionManager.Instance.GetSession().Path, true);
                    license = session.FindObject<LicenseObject>(null);
                    if (license == null)
                    {
                        license = new LicenseObject(session);
                        session.CommitTransaction();
                    }
                }
                return license;
            }
        }
    }
}
