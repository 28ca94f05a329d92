using System.Drawing;
using System.Windows.Forms;

namespace QuabeRa.Core.Helpers
{
    public static class FormHelper
    {
        /// <summary>Gives the form the running program's icon; keeps the form's own icon when that fails.</summary>
        public static void SetIcon(Form form)
        {
            try
            {
                var icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
                if (icon != null)
                    form.Icon = icon;
            }
            catch
            {
                // no icon to take
            }
        }
    }
}
