/*
 * Commands for the project's actions, each forwarding to the project view model. Run and Build
 * also take their availability from the view model through CanExecute. Close asks the user what to
 * do with unsaved changes.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Esb.UI.Interfaces;
using QuabeRa.Commands;

namespace Esb.UI.Commands
{
    public class ProjectSaveCommand : CommandBase<IProjectViewModel>
    {
        public ProjectSaveCommand(IProjectViewModel viewModel) : base(viewModel) { }

        public override void Execute()
        {
            ViewModel.Save();
        }
    }

    /// <summary>
    /// Bound beside the module's own Close, which runs first: the closed project's unsaved edits
    /// are saved or rolled back as the user answers.
    /// </summary>
    public class ProjectCloseCommand : CommandBase<IProjectViewModel>
    {
        public ProjectCloseCommand(IProjectViewModel viewModel) : base(viewModel) { }

        public override void Execute()
        {
            // With nothing to save, the user is not asked.
            if (!ViewModel.NeedSave)
            {
                return;
            }

            // Yes saves. No rolls the edits back with Cancel, so either answer leaves the closed
            // project with no unsaved changes.
            if (XtraMessageBox.Show("Would you like to save changes before closing?", "Confirmation", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                ViewModel.Save();
            }
            else
            {
                ViewModel.Cancel();
            }
        }
    }

    public class ProjectShowTrialCommand : CommandBase<IProjectViewModel>
    {
        public ProjectShowTrialCommand(IProjectViewModel viewModel) : base(viewModel) { }

        public override void Execute()
        {
            ViewModel.ShowTrial();
        }
    }

    public class ProjectRunCommand : CommandBase<IProjectViewModel>
    {
        public ProjectRunCommand(IProjectViewModel viewModel) : base(viewModel) { }

        public override bool CanExecute()
        {
            // Run is available only while the view model allows it.
            return ViewModel.IsRunEnabled();
        }

        public override void Execute()
        {
            ViewModel.Run();
        }
    }

    public class ProjectBuildCommand : CommandBase<IProjectViewModel>
    {
        public ProjectBuildCommand(IProjectViewModel viewModel) : base(viewModel) { }

        public override bool CanExecute()
        {
            // Build is available only while the view model allows it.
            return ViewModel.IsBuildEnabled();
        }

        public override void Execute()
        {
            ViewModel.Build();
        }
    }
}
