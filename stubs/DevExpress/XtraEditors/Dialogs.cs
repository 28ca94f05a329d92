// Stand-in for DevExpress XtraEditors dialogs (see README.md): XtraMessageBox is a small modal
// form of its own, the file dialogs are the WinForms ones.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors;

public static class XtraMessageBox
{
    /// <summary>
    /// Shows the text with buttons OK, OK/Cancel, Yes/No or Yes/No/Cancel (each captioned and
    /// given its DialogResult) and returns the DialogResult of the button pressed.
    /// </summary>
    public static DialogResult Show(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK)
    {
        // Any other MessageBoxButtons value, such as RetryCancel, gets a single OK button here,
        // and captions are the DialogResult names, unlike XtraMessageBox, which shows the buttons
        // asked for.
        var results = buttons == MessageBoxButtons.OKCancel ? new[] { DialogResult.OK, DialogResult.Cancel }
            : buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No }
            : buttons == MessageBoxButtons.YesNoCancel ? new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }
            : new[] { DialogResult.OK };
        using (var form = new XtraForm { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, ControlBox = false, ShowInTaskbar = false })
        {
            var size = TextRenderer.MeasureText(text, form.Font, new Size(400, int.MaxValue), TextFormatFlags.WordBreak);
            form.ClientSize = new Size(Math.Max(size.Width, results.Length * 81) + 24, size.Height + 64);
            form.Controls.Add(new Label { Text = text, Location = new Point(12, 12), Size = size + new Size(4, 4) });
            for (int i = 0; i < results.Length; i++)
            {
                var button = new Button { Text = results[i].ToString(), DialogResult = results[i], Size = new Size(75, 25) };
                button.Location = new Point(form.ClientSize.Width - 12 - (results.Length - i) * 81, size.Height + 28);
                form.Controls.Add(button);
            }
            return form.ShowDialog();
        }
    }
}

public abstract class XtraFileDialogBase : Component
{
    private readonly FileDialog dialog;

    protected XtraFileDialogBase(FileDialog dialog) => this.dialog = dialog;

    public string Filter { get => dialog.Filter; set => dialog.Filter = value; }
    public string FileName { get => dialog.FileName; set => dialog.FileName = value; }

    public DialogResult ShowDialog() => dialog.ShowDialog();

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            dialog.Dispose();
        }
        base.Dispose(disposing);
    }
}

public class XtraOpenFileDialog : XtraFileDialogBase
{
    public XtraOpenFileDialog() : base(new OpenFileDialog()) { }
}

public class XtraSaveFileDialog : XtraFileDialogBase
{
    public XtraSaveFileDialog() : base(new SaveFileDialog()) { }
}
