/*
 * Builds a modal dialog that hosts the given control above a right-aligned strip with OK and
 * Cancel buttons. Each button's DialogResult closes ShowDialog with that result, and Enter or
 * Escape press the matching button.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace QuabeRa.Xaf.ModuleBase.Services
{
    /// <summary>
    /// The modal window of FlyoutService: the control above an OK and a Cancel button. A test
    /// finds it in Application.OpenForms and presses its OK or Cancel button.
    /// </summary>
    public class FlyoutForm : XtraForm
    {
        public FlyoutForm(Control content)
        {
            Content = content;
            ButtonOk = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            ButtonCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };

            // With right-to-left flow, Cancel is added first and so sits rightmost, with OK to its
            // left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            buttons.Controls.Add(ButtonCancel);
            buttons.Controls.Add(ButtonOk);

            Text = content.Text;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            // For example, a 300×200 control gives a 300×240 client area, so the control keeps its
            // size above the 40-high strip.
            ClientSize = new Size(content.Width, content.Height + buttons.Height);
            AcceptButton = ButtonOk;
            CancelButton = ButtonCancel;

            content.Dock = DockStyle.Fill;
            // The control is added before the buttons, so the buttons take the bottom strip and
            // the control fills the rest.
            Controls.Add(content);
            Controls.Add(buttons);
        }

        public Control Content { get; private set; }

        public SimpleButton ButtonOk { get; private set; }

        public SimpleButton ButtonCancel { get; private set; }
    }
}
