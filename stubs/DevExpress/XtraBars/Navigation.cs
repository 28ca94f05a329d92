// Stand-in for DevExpress XtraBars.Navigation (see README.md): TileNavPane and OfficeNavigationBar
// are ToolStrips; nav buttons, categories (drop-down buttons) and category items (menu items)
// are ToolStrip items that raise the DevExpress events when clicked (or PerformClick).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Navigation;

public enum NavButtonAlignment { Default, Left, Right }

public delegate void NavElementClickEventHandler(object sender, NavElementEventArgs e);

public class NavElementEventArgs : EventArgs
{
    public NavElementEventArgs(object element) => Element = element;

    public object Element { get; }
}

public class TileNavPane : ToolStrip, ISupportInitialize
{
    public TileNavPane()
    {
        GripStyle = ToolStripGripStyle.Hidden;
        Buttons = new NotifyList<ToolStripItem>(Rebuild);
        Categories = new NotifyList<TileNavCategory>(Rebuild);
    }

    /// <summary>NavButtons and TileNavCategories, shown in this order before the Categories.</summary>
    public NotifyList<ToolStripItem> Buttons { get; }
    public NotifyList<TileNavCategory> Categories { get; }
    public TileNavCategory DefaultCategory { get; } = new TileNavCategory();
    public Padding ButtonPadding { get; set; }
    public DropDownOptions OptionsPrimaryDropDown { get; } = new DropDownOptions();
    public DropDownOptions OptionsSecondaryDropDown { get; } = new DropDownOptions();

    /// <summary>
    /// Empty in this stub; the DevExpress control uses BeginInit and EndInit to hold back its
    /// updates until initialization ends.
    /// </summary>
    void ISupportInitialize.BeginInit() { }

    void ISupportInitialize.EndInit() { }

    private void Rebuild()
    {
        Items.Clear();
        Items.AddRange(Buttons.Concat(Categories).ToArray());
    }
}

public class NavButton : ToolStripButton
{
    public event NavElementClickEventHandler ElementClick;

    public string Caption { get => Text; set => Text = value; }
    public Image Glyph { get => Image; set => Image = value; }

    public new NavButtonAlignment Alignment
    {
        get => base.Alignment == ToolStripItemAlignment.Right ? NavButtonAlignment.Right : NavButtonAlignment.Left;
        set => base.Alignment = value == NavButtonAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
    }

    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        ElementClick?.Invoke(this, new NavElementEventArgs(this));
    }
}

/// <summary>Drops down its items.</summary>
public class TileNavCategory : ToolStripDropDownButton
{
    public TileNavCategory()
    {
        Items = new NotifyList<TileNavItem>(() =>
        {
            DropDownItems.Clear();
            DropDownItems.AddRange(Items.ToArray());
        });
    }

    public NotifyList<TileNavItem> Items { get; }
    public string Caption { get => Text; set => Text = value; }
    /// <summary>
    /// Only stored here, so a category never moves to the right as a NavButton does, whereas in
    /// DevExpress the alignment places the element.
    /// </summary>
    public new NavButtonAlignment Alignment { get; set; }
    public TileItem Tile { get; } = new TileItem();
    public DropDownOptions OptionsDropDown { get; } = new DropDownOptions();
    public IList OwnerCollection { get; set; }
}

/// <summary>An entry of a category's drop-down; a click raises its Tile's ItemClick.</summary>
public class TileNavItem : ToolStripMenuItem
{
    public string Caption { get => Text; set => Text = value; }
    public TileItem Tile { get; } = new TileItem();
    public DropDownOptions OptionsDropDown { get; } = new DropDownOptions();
    public IList OwnerCollection { get; set; }

    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        Tile.RaiseItemClick();
    }
}

public class NavigationBarItemEventArgs : EventArgs
{
    public NavigationBarItemEventArgs(NavigationBarItem item) => Item = item;

    public NavigationBarItem Item { get; }
}

public class NavigationBarItem : ToolStripButton
{
    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        (Owner as OfficeNavigationBar)?.RaiseItemClick(this);
    }
}

public class NavigationBarAppearances
{
    public AppearanceObject Normal { get; } = new AppearanceObject();
    public AppearanceObject Hovered { get; } = new AppearanceObject();
    public AppearanceObject Pressed { get; } = new AppearanceObject();
    public AppearanceObject Selected { get; } = new AppearanceObject();
}

/// <summary>Shows its Items (a change to the list updates the bar) and raises ItemClick.</summary>
public class OfficeNavigationBar : ToolStrip, ISupportInitialize
{
    public OfficeNavigationBar()
    {
        GripStyle = ToolStripGripStyle.Hidden;
        Items = new NotifyList<NavigationBarItem>(() =>
        {
            base.Items.Clear();
            base.Items.AddRange(Items.ToArray());
        });
    }

    public event EventHandler<NavigationBarItemEventArgs> ItemClick;

    public new NotifyList<NavigationBarItem> Items { get; }
    public NavigationBarAppearances AppearanceItem { get; } = new NavigationBarAppearances();

    void ISupportInitialize.BeginInit() { }

    void ISupportInitialize.EndInit() { }

    internal void RaiseItemClick(NavigationBarItem item) => ItemClick?.Invoke(this, new NavigationBarItemEventArgs(item));
}
