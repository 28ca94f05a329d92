// Stand-in for DevExpress XtraBars.Ribbon (see README.md): a TabControl docked at the top whose
// tabs are the visible pages, each showing its groups and their items' buttons. A merged child
// ribbon's pages are shown among the owner's, all ordered by MergeOrder.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon;

public enum RibbonControlStyle { Default, Office2013 }

public enum RibbonQuickAccessToolbarLocation { Default, Hidden }

public class BackstageViewItemEventArgs : EventArgs { }

public class RibbonQuickAccessToolbar
{
    public bool ShowCustomizeItem { get; set; }
}

public class RibbonControl : TabControl, ISupportInitialize
{
    private RibbonControl merged;
    private RibbonPage selectedPage;
    private bool rebuilding;

    public RibbonControl()
    {
        Dock = DockStyle.Top;
        // A fixed height in this stub; the DevExpress ribbon sizes itself from its style and
        // content.
        Height = 145;
        Pages = new NotifyList<RibbonPage>(() =>
        {
            foreach (var page in Pages)
            {
                page.Ribbon = this;
            }
            Rebuild();
        });
    }

    public NotifyList<RibbonPage> Pages { get; }
    public NotifyList<BarItem> Items { get; } = new NotifyList<BarItem>();
    public NotifyList<RepositoryItem> RepositoryItems { get; } = new NotifyList<RepositoryItem>();
    public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
    public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
    public bool AutoSizeItems { get; set; }
    public int MaxItemId { get; set; }
    /// <summary>
    /// This and the Show properties are only stored in this stub and change nothing on screen,
    /// unlike in DevExpress.
    /// </summary>
    public RibbonControlStyle RibbonStyle { get; set; }
    public DefaultBoolean ShowApplicationButton { get; set; }
    public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
    public DefaultBoolean ShowExpandCollapseButton { get; set; }
    public bool ShowQatLocationSelector { get; set; }
    public bool ShowToolbarCustomizeItem { get; set; }
    public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

    /// <summary>The ribbon this one is merged into, or null.</summary>
    public RibbonControl MergeOwner { get; private set; }

    /// <summary>
    /// A merged child keeps the page it had selected; set on a merged child, it selects the page
    /// in the owner.
    /// </summary>
    public RibbonPage SelectedPage
    {
        get => MergeOwner == null ? SelectedTab as RibbonPage : selectedPage;
        set
        {
            selectedPage = value;
            if (MergeOwner != null)
            {
                MergeOwner.SelectedPage = value;
            }
            else if (value != null && TabPages.Contains(value))
            {
                SelectedTab = value;
            }
        }
    }

    /// <summary>Shows the child's pages here and hides the child (unmerging any other first).</summary>
    public void MergeRibbon(RibbonControl child)
    {
        UnMergeRibbon();
        merged = child;
        child.MergeOwner = this;
        child.TabPages.Clear();
        child.Visible = false;
        Rebuild();
    }

    public void UnMergeRibbon()
    {
        var child = merged;
        if (child != null)
        {
            merged = null;
            child.MergeOwner = null;
            Rebuild();
            child.Visible = true;
            child.Rebuild();
        }
    }

    void ISupportInitialize.BeginInit() { }

    void ISupportInitialize.EndInit() { }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        if (!rebuilding && MergeOwner == null)
        {
            selectedPage = SelectedTab as RibbonPage;
            if (merged != null && merged.Pages.Contains(selectedPage))
            {
                merged.selectedPage = selectedPage;
            }
        }
        base.OnSelectedIndexChanged(e);
    }

    internal void Rebuild()
    {
        if (MergeOwner != null)
        {
            MergeOwner.Rebuild();
            return;
        }
        var selected = selectedPage;
        IEnumerable<RibbonPage> pages = merged == null ? Pages : Pages.Concat(merged.Pages).OrderBy(p => p.MergeOrder);
        rebuilding = true;
        TabPages.Clear();
        TabPages.AddRange(pages.Where(p => p.Visible).ToArray());
        rebuilding = false;
        if (selected != null && TabPages.Contains(selected))
        {
            SelectedTab = selected;
        }
        selectedPage = SelectedTab as RibbonPage;
    }
}

/// <summary>A tab of the ribbon, its groups side by side; Visible = false takes it off the ribbon.</summary>
public class RibbonPage : TabPage
{
    private bool visible = true;

    public RibbonPage()
    {
        Groups = new NotifyList<RibbonPageGroup>(() =>
        {
            Controls.Clear();
            Controls.AddRange(Groups.ToArray());
        });
    }

    public NotifyList<RibbonPageGroup> Groups { get; }
    public int MergeOrder { get; set; }
    public RibbonControl Ribbon { get; internal set; }

    public new bool Visible
    {
        get => visible;
        set
        {
            visible = value;
            Ribbon?.Rebuild();
        }
    }

    protected override void OnLayout(LayoutEventArgs e)
    {
        int x = 3;
        foreach (Control group in Controls)
        {
            group.Location = new Point(x, 2);
            x += group.Width + 3;
        }
        base.OnLayout(e);
    }
}

/// <summary>A captioned box with one control per item link.</summary>
public class RibbonPageGroup : GroupBox
{
    public RibbonPageGroup()
    {
        Height = 102;
        ItemLinks = new BarItemLinkCollection(() =>
        {
            foreach (var control in Controls.Cast<Control>().ToList())
            {
                control.Dispose();
            }
            Controls.AddRange(ItemLinks.Select(i => i.CreateView()).ToArray());
        });
    }

    public BarItemLinkCollection ItemLinks { get; }
    public bool AllowTextClipping { get; set; }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        PerformLayout();
    }

    protected override void OnLayout(LayoutEventArgs e)
    {
        int x = 6, y = 20, column = 0;
        foreach (Control control in Controls)
        {
            if (y > 20 && (control.Height > 30 || y + control.Height > 96))
            {
                x += column + 3;
                y = 20;
                column = 0;
            }
            control.Location = new Point(x, y);
            column = Math.Max(column, control.Width);
            y += control.Height + 2;
        }
        Width = Math.Max(x + column + 6, TextRenderer.MeasureText(Text ?? "", Font).Width + 16);
        base.OnLayout(e);
    }
}
