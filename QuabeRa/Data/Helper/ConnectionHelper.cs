using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DevExpress.Xpo;

namespace QuabeRa.Data.Helper
{
    public static class ConnectionHelper
    {
        private static readonly List<KeyValuePair<string, IDbConnection>> opened = new List<KeyValuePair<string, IDbConnection>>();

        /// <summary>
        /// Opens a project file as a unit of work; a missing file is created only when create is
        /// true (else FileNotFoundException). The password is not used: the files are not encrypted.
        /// </summary>
        public static UnitOfWork GetSession(string path, bool create = false, string password = "")
        {
            var fullPath = Path.GetFullPath(path);
            if (!create && !File.Exists(fullPath))
                throw new FileNotFoundException("The data file was not found.", path);

            var session = new UnitOfWork(fullPath);
            lock (opened)
                opened.Add(new KeyValuePair<string, IDbConnection>(fullPath, session.Connection));
            return session;
        }

        /// <summary>
        /// Whether a session opened here on that file still has its connection open (closing the
        /// connection or disposing the session releases the file).
        /// </summary>
        internal static bool IsInUse(string fullPath)
        {
            lock (opened)
            {
                opened.RemoveAll(c => c.Value.State == ConnectionState.Closed);
                return opened.Exists(c => string.Equals(c.Key, fullPath, StringComparison.Ordinal));
            }
        }
    }
}
