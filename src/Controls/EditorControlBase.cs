using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Esb.UI.Controls
{
    /// <summary>
    /// A dialog body of captioned editors, one a row, each bound to a property of the edited
    /// object (the value is written to it while typing).
    /// </summary>
    public abstract class EditorControlBase : UserControl
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };

        protected EditorControlBase()
        {
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Controls.Add(table);
            Size = new Size(480, 16);
        }

        protected T AddRow<T>(string caption, T editor, int height = 24) where T : Control
        {
            editor.Dock = DockStyle.Fill;
            editor.Height = height;
            table.Controls.Add(new LabelControl { Text = caption, Anchor = AnchorStyles.Left, AutoSize = true });
            table.Controls.Add(editor);
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, height + 8));
            Height += height + 8;
            return editor;
        }

        protected static void Bind(Control editor, object item, string property)
        {
            editor.DataBindings.Clear();
            editor.DataBindings.Add("Text", item, property, true, DataSourceUpdateMode.OnPropertyChanged);
        }
    }
}
