// Stand-in for DevExpress XtraEditors (see README.md): the editors are their WinForms
// counterparts, each with the Properties object (a repository item) that designers initialize.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public class XtraForm : Form { }

public class SimpleButton : Button { }

public enum LabelAutoSizeMode { Default, None }

public class LabelControl : Label
{
    public LabelControl() => AutoSize = true;

    public AppearanceObject Appearance { get; } = new AppearanceObject();

    /// <summary>None keeps the size the designer set; the text wraps in it.</summary>
    public LabelAutoSizeMode AutoSizeMode
    {
        get => AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None;
        set => AutoSize = value != LabelAutoSizeMode.None;
    }
}

/// <summary>EditValue is the text, or null while the box is empty.</summary>
public class TextEdit : TextBox
{
    public RepositoryItemButtonEdit Properties { get; protected set; } = new RepositoryItemButtonEdit();

    public object EditValue
    {
        get => Text.Length == 0 ? null : Text;
        set => Text = value?.ToString() ?? "";
    }
}

public class MemoEdit : TextEdit
{
    public MemoEdit()
    {
        Multiline = true;
        ScrollBars = ScrollBars.Vertical;
    }
}

/// <summary>
/// Shows Properties.Buttons at its right; a click raises ButtonClick with this editor as sender
/// (a ClearButton empties the box first).
/// </summary>
public class ButtonEdit : TextEdit
{
    public event ButtonPressedEventHandler ButtonClick
    {
        add => Properties.ButtonClick += value;
        remove => Properties.ButtonClick -= value;
    }

    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        Controls.Clear();
        foreach (var editorButton in Properties.Buttons)
        {
            var button = new InnerButton { Text = editorButton.Label, Dock = DockStyle.Right, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Default };
            button.Width = TextRenderer.MeasureText(button.Text, Font).Width + 6;
            button.Click += (s, a) =>
            {
                if (editorButton.Kind == ButtonPredefines.Clear)
                {
                    Text = "";
                }
                Properties.RaiseButtonClick(this, editorButton);
            };
            Controls.Add(button);
        }
    }

    /// <summary>Draws its text itself: Mono leaves it out on a button as low as a text box.</summary>
    private class InnerButton : Button
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}

/// <summary>The in-place editor of a RepositoryItemSearchControl.</summary>
public class SearchControl : ButtonEdit
{
    public SearchControl(RepositoryItemSearchControl properties = null) => Properties = properties ?? new RepositoryItemSearchControl();
}

public class CheckEdit : CheckBox
{
    public RepositoryItem Properties { get; } = new RepositoryItem();
    public object EditValue { get => Checked; set => Checked = value is true; }
}

public class ComboBoxEdit : ComboBox
{
    public ComboBoxEdit() => Properties = new RepositoryItemComboBox { Items = Items };

    public RepositoryItemComboBox Properties { get; }
    public object EditValue { get => SelectedItem; set => SelectedItem = value; }
}

public class PictureEdit : PictureBox
{
    public PictureEdit() => SizeMode = PictureBoxSizeMode.Zoom;

    public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();
    public object EditValue { get => Image; set => Image = value as Image; }
}

public enum TileItemContentAlignment { Default, MiddleLeft }

public class TileItemElement
{
    public string Text { get; set; }
    public TileItemContentAlignment TextAlignment { get; set; }
}

public class TileItemEventArgs : EventArgs
{
    public TileItemEventArgs(TileItem item) => Item = item;

    public TileItem Item { get; }
}

/// <summary>The tile of a navigation element; its Text is its first element's text.</summary>
public class TileItem
{
    public event EventHandler<TileItemEventArgs> ItemClick;

    public NotifyList<TileItemElement> Elements { get; } = new NotifyList<TileItemElement>();
    public string Name { get; set; }
    public DropDownOptions DropDownOptions { get; } = new DropDownOptions();
    public string Text => Elements.Count > 0 ? Elements[0].Text : null;

    internal void RaiseItemClick() => ItemClick?.Invoke(this, new TileItemEventArgs(this));
}
