using System.Windows.Forms;

namespace QuabeRa.Xaf.ModuleBase.Interfaces
{
    public interface IMainViewModel
    {
        /// <summary>
        /// Shows the control as a dialog and returns how it was closed.
        /// </summary>
        DialogResult ShowMessage(UserControl control);
    }
}
