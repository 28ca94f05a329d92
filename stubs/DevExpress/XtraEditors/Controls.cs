// Stand-in for DevExpress XtraEditors.Controls (see README.md): editor buttons, their click
// event and the editor enums the designers set.
using System;

namespace DevExpress.XtraEditors.Controls;

public enum ButtonPredefines { Ellipsis, Combo, Search, Clear }

public enum BorderStyles { Default, NoBorder }

public enum PictureSizeMode { Zoom, Squeeze }

public class EditorButton
{
    public EditorButton() { }

    public EditorButton(ButtonPredefines kind) => Kind = kind;

    public ButtonPredefines Kind { get; set; }

    internal string Label => Kind == ButtonPredefines.Search ? "Go" : Kind == ButtonPredefines.Clear ? "x" : Kind == ButtonPredefines.Combo ? "v" : "...";
}

public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

public class ButtonPressedEventArgs : EventArgs
{
    public ButtonPressedEventArgs(EditorButton button) => Button = button;

    public EditorButton Button { get; }
}
