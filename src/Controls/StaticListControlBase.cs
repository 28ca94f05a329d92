/*
 * Shows an XPO collection in a grid through a binding list copied from it in Initialize. Add and
 * Remove change both the collection and the binding list, so the grid and the persistent list stay
 * in step. Grid edits change the shared objects directly. Initialize must run before Add, because
 * the session comes from the stored collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using DevExpress.XtraEditors;

namespace Esb.UI.Controls
{
    /// <summary>
    /// Edits one of a form's owned lists in the form's session: Add creates an item there, Remove
    /// takes it out and deletes it, and the grid changes the items' values. Whoever shows the
    /// control commits the session (on OK) or drops it.
    /// </summary>
    public abstract class StaticListControlBase<T> : UserControl where T : BaseObject
    {
        /// <summary>
        /// Rows are added and deleted only through the buttons, never by the grid itself.
        /// </summary>
        protected readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = false,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            MultiSelect = false,
            RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            BackgroundColor = SystemColors.Window,
        };

        protected readonly BindingSource source = new BindingSource();

        private XPCollection<T> items;

        private Func<Session, T> create;

        protected StaticListControlBase()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var remove = new SimpleButton { Text = "Remove" };
            var add = new SimpleButton { Text = "Add" };
            remove.Click += (s, e) => Remove();
            add.Click += (s, e) => Add();
            buttons.Controls.Add(remove);
            buttons.Controls.Add(add);
            grid.DataSource = source;
            // A click starts editing the cell at once instead of waiting for a second click.
            grid.CellClick += (s, e) => grid.BeginEdit(false);
            Controls.Add(grid);
            Controls.Add(buttons);
            Size = new Size(560, 300);
        }

        protected T Current
        {
            // Null when the list is empty.
            get { return source.Current as T; }
        }

        protected void AddColumn(string property, string header)
        {
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header });
        }

        protected void Initialize(XPCollection<T> list, Func<Session, T> factory)
        {
            items = list;
            create = factory;
            // The grid sees a copy of the collection's items, so changes made to the collection
            // elsewhere don't show until Initialize runs again.
            source.DataSource = new BindingList<T>(list.ToList());
        }

        private void Add()
        {
            // The new item is made in the collection's session, and the new row is then selected.
            var item = create(items.Session);
            items.Add(item);
            source.Add(item);
            source.Position = source.Count - 1;
        }

        private void Remove()
        {
            var item = Current;
            // With nothing selected, Remove does nothing. Otherwise the item leaves the
            // collection, is deleted and leaves the grid, in that order.
            if (item != null)
            {
                items.Remove(item);
                item.Delete();
                source.RemoveCurrent();
            }
        }
    }
}
