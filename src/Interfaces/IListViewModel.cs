namespace Esb.UI.Interfaces
{
    /// <summary>
    /// The list screen's view model, asked for unsaved changes when the main window closes.
    /// </summary>
    public interface IListViewModel
    {
        bool NeedSave { get; }

        void Save();
    }
}
