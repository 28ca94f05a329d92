namespace QuabeRa.Xaf.ModuleBase.Interfaces
{
    /// <summary>
    /// The main window that hosts the modules.
    /// </summary>
    public interface IMainForm
    {
    }
}
