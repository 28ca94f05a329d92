namespace QuabeRa.Commands
{
    public interface ICommand
    {
        void Execute();

        bool CanExecute();
    }

    /// <summary>
    /// A command whose bar item (a BarCheckItem) shows a checked state.
    /// </summary>
    public interface ICheckCommand
    {
        bool IsChecked();
    }
}
