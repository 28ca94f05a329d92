/*
 * Repairs a SQLite project file in place. The path is resolved first, then the code refuses to run
 * on a missing file or one ConnectionHelper reports as in use. It opens a connection, runs REINDEX
 * only when the integrity check fails, always runs VACUUM, then checks again. The Check and
 * Execute helpers each run a single statement on the one open connection.
 */
using System.IO;
using Mono.Data.Sqlite;
using QuabeRa.Data.Helper;

namespace QuabeRa.Data
{
    public class DatabaseTools : IDatabaseTools
    {
        /// <summary>
        /// Runs SQLite's integrity check, rebuilds the indexes when it finds damage, then rebuilds
        /// the whole file (VACUUM) and checks again. The password is not used: the files are not
        /// encrypted.
        /// </summary>
        public void RepairDatabase(string path, string password)
        {
            // Resolving the full path first means the existence check, the in-use check and the
            // connection all refer to the same file.
            var fullPath = Path.GetFullPath(path);
            if (!File.Exists(fullPath))
                throw new FileNotFoundException("The database file was not found.", path);
            if (ConnectionHelper.IsInUse(fullPath))
                throw new IOException("The database is in use: " + path);

            // With FailIfMissing set, opening the connection throws instead of creating a new,
            // empty database at that path.
            var builder = new SqliteConnectionStringBuilder { DataSource = fullPath, FailIfMissing = true };
            using (var connection = new SqliteConnection(builder.ConnectionString))
            {
                connection.Open();
                if (Check(connection) != "ok")
                    Execute(connection, "REINDEX");
                // VACUUM runs even when the first check passed, so every call rewrites the whole
                // file and needs room for a temporary copy of it.
                Execute(connection, "VACUUM");
                var result = Check(connection);
                // If the second check still fails, the exception carries the first problem SQLite
                // reported.
                if (result != "ok")
                    throw new InvalidDataException("The database could not be repaired: " + result);
            }
        }

        private static string Check(SqliteConnection connection)
        {
            using (var command = new SqliteCommand("PRAGMA integrity_check", connection))
                return (string)command.ExecuteScalar();
        }

        private static void Execute(SqliteConnection connection, string sql)
        {
            using (var command = new SqliteCommand(sql, connection))
                command.ExecuteNonQuery();
        }
    }
}
