namespace QuabeRa.Xaf.ModuleBase.Interfaces
{
    /// <summary>
    /// The view model of a module that edits one object.
    /// </summary>
    public interface IModuleViewModel
    {
        bool NeedSave { get; }

        void Save();

        bool IsNew();

        string ObjectId { get; }

        object ViewModelObject { get; }

        void Cancel();

        void Delete();

        bool IsDeleted();
    }
}
