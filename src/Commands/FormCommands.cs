/*
 * Five commands that each pass Execute straight to one project view model method: ShowHyperlinks,
 * ShowBanners, ShowTextCaptions, ShowBrowsers or AddFormToLibrary. None of them overrides
 * CanExecute, so whether they are available is left to CommandBase.
 */
using Esb.UI.Interfaces;
using QuabeRa.Commands;

namespace Esb.UI.Commands
{
    public class FormHyperlinksCommand : CommandBase<IProjectViewModel>
    {
        /// <summary>
        /// The view model is handed to CommandBase and read back through ViewModel.
        /// </summary>
        public FormHyperlinksCommand(IProjectViewModel viewModel) : base(viewModel) { }

        public override void Execute()
        {
            ViewModel.ShowHyperlinks();
        }
    }

    public class FormBannersCommand : CommandBase<IProjectViewModel>
    {
        public FormBannersCommand(IProjectViewModel viewModel) : base(viewModel) { }

        public override void Execute()
        {
            ViewModel.ShowBanners();
        }
    }

    public class FormTextCommand : CommandBase<IProjectViewModel>
    {
        public FormTextCommand(IProjectViewModel viewModel) : base(viewModel) { }

        public override void Execute()
        {
            ViewModel.ShowTextCaptions();
        }
    }

    public class FormBrowserCommand : CommandBase<IProjectViewModel>
    {
        public FormBrowserCommand(IProjectViewModel viewModel) : base(viewModel) { }

        public override void Execute()
        {
            ViewModel.ShowBrowsers();
        }
    }

    public class AddFormToLibraryCommand : CommandBase<IProjectViewModel>
    {
        public AddFormToLibraryCommand(IProjectViewModel viewModel) : base(viewModel) { }

        public override void Execute()
        {
            ViewModel.AddFormToLibrary();
        }
    }
}
