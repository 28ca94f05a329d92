namespace QuabeRa.Data
{
    public interface IDatabaseTools
    {
        /// <summary>Checks and rebuilds a data file; throws when it is not a database, is in use or stays damaged.</summary>
        void RepairDatabase(string path, string password);
    }
}
