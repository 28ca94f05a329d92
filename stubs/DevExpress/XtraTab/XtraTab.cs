// Stand-in for DevExpress XtraTab (see README.md): a WinForms TabControl that raises
// SelectedPageChanged with the previous and the new page.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab;

public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

public class TabPageChangedEventArgs : EventArgs
{
    public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) => (PrevPage, Page) = (prevPage, page);

    public XtraTabPage PrevPage { get; }
    public XtraTabPage Page { get; }
}

public class XtraTabPage : TabPage { }

public class XtraTabControl : TabControl, ISupportInitialize
{
    private XtraTabPage previous;

    public event TabPageChangedEventHandler SelectedPageChanged;

    public XtraTabPage SelectedTabPage { get => SelectedTab as XtraTabPage; set => SelectedTab = value; }

    /// <summary>
    /// Empty in this stub; the DevExpress control uses this pair to hold back its updates until
    /// initialization ends.
    /// </summary>
    void ISupportInitialize.BeginInit() { }

    void ISupportInitialize.EndInit() { }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        base.OnSelectedIndexChanged(e);
        var page = SelectedTabPage;
        SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, page));
        previous = page;
    }
}
