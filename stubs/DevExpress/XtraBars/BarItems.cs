// Stand-in for DevExpress XtraBars (see README.md): bar items shown as buttons in a
// RibbonPageGroup; a click, or PerformClick, raises ItemClick while the item is enabled.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars;

public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

public class ItemClickEventArgs : EventArgs
{
    public ItemClickEventArgs(BarItem item) => Item = item;

    public BarItem Item { get; }
}

public class BarItemImageOptions
{
    public Image Image { get; set; }
    public Image LargeImage { get; set; }
}

public enum BarLinkUserDefines { None, PaintStyle }

public enum BarItemPaintStyle { Standard, CaptionGlyph }

public class LinkPersistInfo
{
    public LinkPersistInfo(BarItem item) => Item = item;

    public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) : this(item) { }

    public BarItem Item { get; }
}

public class BarItemLinkCollection : NotifyList<BarItem>
{
    public BarItemLinkCollection(Action changed) : base(changed) { }

    public void Add(BarItem item, bool beginGroup) => Add(item);
}

/// <summary>
/// Each link of the item gets its own control (a view); Caption and Enabled go to all of them.
/// </summary>
public class BarItem : Component
{
    private readonly List<Control> views = new List<Control>();
    private string caption;
    private bool enabled = true;

    public event ItemClickEventHandler ItemClick;

    public int Id { get; set; }
    public string Name { get; set; }
    public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();

    public string Caption
    {
        get => caption;
        set
        {
            caption = value;
            foreach (var view in Views.OfType<ButtonBase>())
            {
                view.Text = value;
            }
        }
    }

    public bool Enabled
    {
        get => enabled;
        set
        {
            enabled = value;
            foreach (var view in Views)
            {
                view.Enabled = value;
            }
        }
    }

    protected IEnumerable<Control> Views
    {
        get
        {
            views.RemoveAll(v => v.IsDisposed);
            return views;
        }
    }

    /// <summary>
    /// Raises ItemClick as a click on the item's button does; does nothing while disabled.
    /// </summary>
    public void PerformClick()
    {
        if (Enabled)
        {
            OnClick();
        }
    }

    protected virtual void OnClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));

    internal Control CreateView()
    {
        var view = CreateViewCore();
        view.Enabled = Enabled;
        views.Add(view);
        return view;
    }

    protected virtual Control CreateViewCore() => SetUp(new Button());

    /// <summary>
    /// An item with a LargeImage gets a large button, others a small one (stacked three to a
    /// column by the group). A click performs the item's click.
    /// </summary>
    protected Control SetUp(ButtonBase button)
    {
        bool large = ImageOptions.LargeImage != null;
        int width = TextRenderer.MeasureText(Caption ?? "", button.Font).Width + 16;
        button.Text = Caption;
        button.Image = large ? ImageOptions.LargeImage : ImageOptions.Image;
        button.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
        button.Size = large ? new Size(Math.Max(64, width), 76) : new Size(width + (button.Image == null ? 0 : 20), 24);
        button.Click += (s, e) => PerformClick();
        return button;
    }
}

public class BarButtonItem : BarItem { }

public class SkinRibbonGalleryBarItem : BarItem { }

/// <summary>
/// Each click flips Checked before ItemClick is raised.
/// </summary>
public class BarCheckItem : BarItem
{
    private bool isChecked;

    public bool Checked
    {
        get => isChecked;
        set
        {
            isChecked = value;
            foreach (var view in Views.OfType<CheckBox>())
            {
                view.Checked = value;
            }
        }
    }

    protected override void OnClick()
    {
        Checked = !Checked;
        base.OnClick();
    }

    protected override Control CreateViewCore() => SetUp(new CheckBox { Appearance = Appearance.Button, AutoCheck = false, Checked = Checked });
}

/// <summary>
/// A click raises ItemClick and drops down a menu of its links.
/// </summary>
public class BarSubItem : BarItem
{
    public NotifyList<LinkPersistInfo> LinksPersistInfo { get; } = new NotifyList<LinkPersistInfo>();

    protected override Control CreateViewCore()
    {
        var button = SetUp(new Button());
        button.Click += (s, e) =>
        {
            var menu = new ContextMenuStrip();
            foreach (var item in LinksPersistInfo.Select(l => l.Item))
            {
                var entry = new ToolStripMenuItem(item.Caption, item.ImageOptions.Image, (s2, e2) => item.PerformClick());
                entry.Enabled = item.Enabled;
                entry.Checked = (item as BarCheckItem)?.Checked == true;
                menu.Items.Add(entry);
            }
            menu.Show(button, new Point(0, button.Height));
        };
        return button;
    }
}

/// <summary>
/// Shows the in-place editor of its repository item (Edit), EditWidth wide.
/// </summary>
public class BarEditItem : BarItem
{
    public RepositoryItem Edit { get; set; }
    public int EditWidth { get; set; } = 100;

    protected override Control CreateViewCore()
    {
        var editor = Edit?.CreateEditor() ?? new TextEdit();
        editor.Width = EditWidth;
        return editor;
    }
}
