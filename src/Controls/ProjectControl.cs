/*
 * Edits a project's name, description, category and file location; the location row holds a text
 * box and a browse button. The constructor builds the rows, and Initialize, which must follow it,
 * binds each text box to its ProjectObject property. The browse button fills the location text box
 * from a save dialog.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QuabeRa.Core.BusinessObjects;

namespace Esb.UI.Controls
{
    /// <summary>
    /// A project's entry in the list: name, description, category and the project file (chosen
    /// with a save dialog, *.esb).
    /// </summary>
    public class ProjectControl : EditorControlBase
    {
        private readonly TextEdit txtName, txtDescription, txtCategory, txtLocation;

        public ProjectControl()
        {
            Text = "Project";
            txtName = AddRow("Name", new TextEdit());
            txtDescription = AddRow("Description", new TextEdit());
            txtCategory = AddRow("Category", new TextEdit());
            // The Location row gets a panel so the text box and the browse button can share it.
            var location = AddRow("Location", new Panel());
            var browse = new SimpleButton { Text = "...", Dock = DockStyle.Right, Width = 32 };
            txtLocation = new TextEdit { Dock = DockStyle.Fill };
            location.Controls.Add(txtLocation);
            // The button docks to the right and the text box fills the rest of the row.
            location.Controls.Add(browse);
            browse.Click += (s, e) => ChooseLocation();
        }

        public void Initialize(ProjectObject project)
        {
            Bind(txtName, project, nameof(ProjectObject.Name));
            Bind(txtDescription, project, nameof(ProjectObject.Description));
            Bind(txtCategory, project, nameof(ProjectObject.Category));
            Bind(txtLocation, project, nameof(ProjectObject.Location));
        }

        private void ChooseLocation()
        {
            using (var dialog = new XtraSaveFileDialog())
            {
                dialog.Filter = "ESB Project (*.esb)|*.esb";
                // The dialog starts with the project's name as the file name. Cancelling leaves
                // the location unchanged.
                dialog.FileName = txtName.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtLocation.Text = dialog.FileName;
                }
            }
        }
    }
}
