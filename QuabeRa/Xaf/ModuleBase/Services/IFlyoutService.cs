using System.Windows.Forms;

namespace QuabeRa.Xaf.ModuleBase.Services
{
    public interface IFlyoutService
    {
        /// <summary>
        /// Shows the control in a modal window with OK and Cancel; returns the button pressed.
        /// </summary>
        DialogResult Show(UserControl control);

        /// <summary>
        /// Closes the open window as Cancel.
        /// </summary>
        void Close();
    }
}
