/*
 * Shows one row per entry of a list in a list box and, for the selected row, that row's property
 * editor in the panel on the right. Each row keeps its original entry (null for rows made with
 * Add) and its own editor, so edits stay in the editors until Apply. Remove remembers original
 * entries so Apply can delete them. Apply then writes every remaining row's editor into its entry,
 * making new entries with the given factory.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;

namespace QuabeRa.Model.Controls
{
    /// <summary>
    /// Edits a copy of an owned list (a field's rules or items): add, remove and change entries.
    /// Apply writes the edits back to the list.
    /// </summary>
    public class ListEditControl : UserControl
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Left, Width = 140, Name = "list" };
        private readonly Panel host = new Panel { Dock = DockStyle.Fill };
        /// <summary>
        /// Original entries taken out with Remove. Rows that were added and then removed again
        /// never reach this list, because their Source is null.
        /// </summary>
        private readonly List<object> removed = new List<object>();

        /// <summary>
        /// type is only used for rows made with Add; existing entries build their editors from
        /// their own runtime type. names are the properties every editor shows.
        /// </summary>
        public ListEditControl(Type type, System.Collections.IEnumerable items, string caption, params string[] names)
        {
            foreach (var item in items)
                list.Items.Add(new Row { Source = item, Editor = PropertyEditControl.For(item, names), Text = caption + " " + (list.Items.Count + 1) });
            var add = new SimpleButton { Text = "Add", Name = "add", Dock = DockStyle.Left };
            // A new row starts from default values, since the value callback returns null, and is
            // selected at once, which shows its editor.
            add.Click += (s, e) => list.SelectedIndex = list.Items.Add(new Row { Editor = new PropertyEditControl(type, n => null, names), Text = caption + " " + (list.Items.Count + 1) });
            var remove = new SimpleButton { Text = "Remove", Name = "remove", Dock = DockStyle.Left };
            remove.Click += (s, e) =>
            {
                var row = list.SelectedItem as Row;
                if (row != null)
                {
                    if (row.Source != null)
                        removed.Add(row.Source);
                    list.Items.Remove(row);
                    // Clearing the host hides the removed row's editor, which would otherwise stay
                    // on screen.
                    host.Controls.Clear();
                }
            };
            list.SelectedIndexChanged += (s, e) =>
            {
                // Only the selected row's editor is hosted. The others stay alive in their rows,
                // so their unapplied values are kept while switching rows.
                host.Controls.Clear();
                var row = list.SelectedItem as Row;
                if (row != null)
                {
                    row.Editor.Dock = DockStyle.Fill;
                    host.Controls.Add(row.Editor);
                }
            };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.AddRange(new Control[] { remove, add });
            Controls.AddRange(new Control[] { host, list, buttons });
            Size = new Size(600, 320);
        }

        /// <summary>Deletes the removed entries, writes the changed ones and adds the new ones (made by create).</summary>
        public void Apply<T>(XPCollection<T> target, Func<T> create) where T : PersistentBase
        {
            // Removed entries leave the target collection before they are deleted.
            foreach (T item in removed)
            {
                target.Remove(item);
                item.Delete();
            }
            foreach (var row in list.Items.Cast<Row>())
            {
                // Rows from Add have no Source, so create supplies a fresh object. Every row's
                // editor is then written into its entry and the entry is added to target.
                var item = (T)row.Source ?? create();
                row.Editor.Apply(item);
                target.Add(item);
            }
        }

        /// <summary>
        /// A list-box entry; the list box shows Text through ToString.
        /// </summary>
        private class Row
        {
            public object Source;
            public PropertyEditControl Editor;
            public string Text;

            public override string ToString()
            {
                return Text;
            }
        }
    }
}
