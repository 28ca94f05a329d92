using System.Windows.Forms;
using QuabeRa.Xaf.ModuleBase.Interfaces;

namespace QuabeRa.Xaf.ModuleBase.Services
{
    /// <summary>
    /// Shows dialogs as a FlyoutForm over the main form.
    /// </summary>
    public class FlyoutService : IFlyoutService
    {
        private readonly IMainForm mainForm;

        private FlyoutForm openForm;

        public FlyoutService(IMainForm mainForm)
        {
            this.mainForm = mainForm;
        }

        /// <summary>
        /// The control is taken out of the window again before it closes, so it is not disposed
        /// with it. A flyout opened from a flyout works; Close closes the newest one.
        /// </summary>
        public DialogResult Show(UserControl control)
        {
            var previous = openForm;
            var owner = mainForm as Form;
            using (var form = new FlyoutForm(control))
            {
                openForm = form;
                try
                {
                    return form.ShowDialog(owner != null && owner.Visible ? owner : null);
                }
                finally
                {
                    openForm = previous;
                    form.Controls.Remove(control);
                }
            }
        }

        public void Close()
        {
            if (openForm != null)
            {
                openForm.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
