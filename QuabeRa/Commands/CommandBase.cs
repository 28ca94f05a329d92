namespace QuabeRa.Commands
{
    /// <summary>
    /// A command acting on a view model; it can run unless CanExecute says otherwise.
    /// </summary>
    public abstract class CommandBase<TViewModel> : ICommand
    {
        protected CommandBase(TViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        protected TViewModel ViewModel { get; private set; }

        public abstract void Execute();

        public virtual bool CanExecute()
        {
            return true;
        }
    }
}
