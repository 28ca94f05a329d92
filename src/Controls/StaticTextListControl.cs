/*
 * Shows the form's static texts in the inherited grid, with a rich text box docked below it.
 * Moving the current cell loads the current object's text into the box, and edits in the box are
 * written back to that object's RTF.
 */
using System.Windows.Forms;
using QuabeRa.Core.BusinessObjects;

namespace Esb.UI.Controls
{
    /// <summary>
    /// A form's static texts: a description each, and the rich text of the selected one below.
    /// </summary>
    public class StaticTextListControl : StaticListControlBase<StaticTextObject>
    {
        private readonly RichTextBox txtRtf = new RichTextBox { Dock = DockStyle.Bottom, Height = 120 };

        /// <summary>
        /// True while ShowCurrent fills the box. The TextChanged handler then does not copy the
        /// loaded text back into Current.RTF, which would otherwise rewrite a plain-text value as
        /// RTF just by viewing it.
        /// </summary>
        private bool loading;

        public StaticTextListControl()
        {
            Text = "Text";
            AddColumn(nameof(StaticTextObject.Description), "Description");
            Controls.Add(txtRtf);
            // Grows the control by the box's 120 pixels, so docking the box at the bottom does not
            // shrink the area above it.
            Height += txtRtf.Height;
            grid.CurrentCellChanged += (s, e) => ShowCurrent();
            txtRtf.TextChanged += (s, e) =>
            {
                if (!loading && Current != null) Current.RTF = txtRtf.Rtf;
            };
        }

        public void Initialize(FormObject form)
        {
            Initialize(form.StaticTexts, s => new StaticTextObject(s));
            ShowCurrent();
        }

        private void ShowCurrent()
        {
            loading = true;
            var rtf = Current == null ? null : Current.RTF;
            // Old projects may hold plain text here.
            if (rtf != null && rtf.StartsWith(@"{\rtf")) txtRtf.Rtf = rtf; else txtRtf.Text = rtf ?? string.Empty;
            txtRtf.Enabled = Current != null;
            loading = false;
        }
    }
}
