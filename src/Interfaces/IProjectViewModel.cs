namespace Esb.UI.Interfaces
{
    /// <summary>
    /// What ESB's own project commands (Esb.UI.Commands) call on the project screen's view model.
    /// </summary>
    public interface IProjectViewModel
    {
        bool NeedSave { get; }

        void Save();

        void Cancel();

        void ShowTrial();

        bool IsRunEnabled();

        void Run();

        bool IsBuildEnabled();

        void Build();

        void ShowHyperlinks();

        void ShowBanners();

        void ShowTextCaptions();

        void ShowBrowsers();

        void AddFormToLibrary();
    }
}
