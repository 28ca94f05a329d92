using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraBars;

namespace QuabeRa.Commands
{
    /// <summary>
    /// Ties commands to bar items: a click runs the command when it can run, and each item is
    /// enabled (and a BarCheckItem checked, for an ICheckCommand) by its command's state, which is
    /// read again on every PropertyChanged of the view model and after every run.
    /// </summary>
    public class CommandManager
    {
        private readonly List<KeyValuePair<ICommand, BarItem>> bindings = new List<KeyValuePair<ICommand, BarItem>>();

        public CommandManager(INotifyPropertyChanged viewModel)
        {
            viewModel.PropertyChanged += (sender, e) => UpdateItems();
        }

        public void Bind(ICommand command, BarItem item)
        {
            bindings.Add(new KeyValuePair<ICommand, BarItem>(command, item));
            item.ItemClick += (sender, e) =>
            {
                if (command.CanExecute())
                {
                    command.Execute();
                    UpdateItems();
                }
            };
            Update(command, item);
        }

        private void UpdateItems()
        {
            foreach (var binding in bindings)
            {
                Update(binding.Key, binding.Value);
            }
        }

        private static void Update(ICommand command, BarItem item)
        {
            item.Enabled = command.CanExecute();

            var checkItem = item as BarCheckItem;
            var checkCommand = command as ICheckCommand;
            if (checkItem != null && checkCommand != null)
            {
                checkItem.Checked = checkCommand.IsChecked();
            }
        }
    }
}
