// Stand-in for DevExpress Utils (see README.md): appearance settings the designers set, and the
// list that the stand-in controls use for their item collections.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.Utils;

public enum DefaultBoolean { True, False, Default }

public enum WordWrap { Default, NoWrap, Wrap }

public class AppearanceObject
{
    public Font Font { get; set; }
    public Color BackColor { get; set; }
    public AppearanceOptions Options { get; } = new AppearanceOptions();
    public TextOptions TextOptions { get; } = new TextOptions();
}

public class AppearanceOptions
{
    public bool UseFont { get; set; }
    public bool UseBackColor { get; set; }
    public bool UseTextOptions { get; set; }
}

public class TextOptions
{
    public WordWrap WordWrap { get; set; }
}

public class DropDownOptions
{
    public Color BackColor { get; set; }
    public Color BeakColor { get; set; }
}

/// <summary>A list that calls its owner back after each change, so the owner shows the current items.</summary>
public class NotifyList<T> : Collection<T>
{
    private readonly Action changed;

    public NotifyList(Action changed = null) => this.changed = changed;

    public void AddRange(IEnumerable<T> items)
    {
        foreach (var item in items)
        {
            Items.Add(item);
        }
        changed?.Invoke();
    }

    protected override void InsertItem(int index, T item)
    {
        base.InsertItem(index, item);
        changed?.Invoke();
    }

    protected override void RemoveItem(int index)
    {
        base.RemoveItem(index);
        changed?.Invoke();
    }

    protected override void ClearItems()
    {
        base.ClearItems();
        changed?.Invoke();
    }
}
