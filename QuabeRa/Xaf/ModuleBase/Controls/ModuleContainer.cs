using System.ComponentModel;
using System.Windows.Forms;

namespace QuabeRa.Xaf.ModuleBase.Controls
{
    /// <summary>
    /// The panel of the main form that holds the shown module.
    /// </summary>
    public class ModuleContainer : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
