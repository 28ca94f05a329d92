// Stand-in for DevExpress XtraEditors.Repository (see README.md): repository items hold an
// editor's settings and create the in-place editor that a BarEditItem shows.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository;

public enum ShowDefaultButtonsMode { Default, Always }

public class RepositoryItem : Component, ISupportInitialize
{
    public string Name { get; set; }
    public bool AutoHeight { get; set; }
    public AppearanceObject Appearance { get; } = new AppearanceObject();
    public BorderStyles BorderStyle { get; set; }

    public void BeginInit() { }

    public void EndInit() { }

    internal virtual Control CreateEditor() => new TextEdit();
}

public class RepositoryItemButtonEdit : RepositoryItem
{
    public event ButtonPressedEventHandler ButtonClick;

    public NotifyList<EditorButton> Buttons { get; } = new NotifyList<EditorButton>();

    /// <summary>Raises ButtonClick as a click on the editor's button does; sender is the editor.</summary>
    public void RaiseButtonClick(object editor, EditorButton button) => ButtonClick?.Invoke(editor, new ButtonPressedEventArgs(button));
}

public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit { }

public class RepositoryItemSearchControl : RepositoryItemButtonEdit
{
    public ShowDefaultButtonsMode ShowDefaultButtonsMode { get; set; }

    internal override Control CreateEditor() => new SearchControl(this);
}

public class SearchButton : EditorButton
{
    public SearchButton() : base(ButtonPredefines.Search) { }
}

public class ClearButton : EditorButton
{
    public ClearButton() : base(ButtonPredefines.Clear) { }
}

public class RepositoryItemComboBox : RepositoryItemButtonEdit
{
    /// <summary>
    /// Null in this stub until assigned, unlike DevExpress, where the repository item always has
    /// its own item collection.
    /// </summary>
    public ComboBox.ObjectCollection Items { get; internal set; }
}

public class RepositoryItemPictureEdit : RepositoryItem
{
    public bool ShowMenu { get; set; }
    public PictureSizeMode SizeMode { get; set; }
    public double ZoomAccelerationFactor { get; set; }
}
