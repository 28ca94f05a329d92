using System;
using System.IO;

namespace QuabeRa.Core.Helpers
{
    public static class ErrorHelper
    {
        /// <summary>
        /// Writes the whole exception to the file (overwritten): type, message and stack trace of
        /// the exception and of each inner exception.
        /// </summary>
        public static void SaveError(Exception ex, string path)
        {
            File.WriteAllText(path, DateTime.Now + Environment.NewLine + ex);
        }
    }
}
