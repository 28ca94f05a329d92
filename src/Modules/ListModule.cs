/*
 * Builds the projects screen from a ribbon with one group of five buttons and a read-only grid.
 * The grid is bound to the view model's projects that are not deleted. Every button, and a
 * double-click on a row, goes through Run, which calls the view model and then rebinds the grid,
 * reselecting the previous project when it is still listed. Grid selection is pushed into the view
 * model, and the buttons other than New follow its IsItemSelected. RefreshList uses the grid and
 * buttons that InitializeModule creates, so they must exist before OnParentViewModelAttached runs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Esb.UI.ViewModels;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.Modules;

namespace Esb.UI.Modules
{
    /// <summary>
    /// The Projects screen, MainForm's default module: the list of known projects and a ribbon page
    /// (merged by MainForm) whose buttons run ProjectListViewModel's New, Open, OpenDetail, SaveAs and
    /// Repair. Selecting a row sets SelectedItem; a double-click opens the project.
    /// </summary>
    public class ListModule : DocumentModuleBase, IRibbonControl
    {
        private RibbonControl ribbonControl;
        private DataGridView grid;
        private BarButtonItem iOpen, iEdit, iSaveAs, iRepair;

        public ListModule() : base(new ProjectListViewModel())
        {
            Caption = "Projects";
        }

        /// <summary>
        /// The cast holds for the view model this class's constructor passes to the base.
        /// </summary>
        private ProjectListViewModel listViewModel
        {
            get { return (ProjectListViewModel)ViewModel; }
        }

        public RibbonControl Ribbon
        {
            get { return ribbonControl; }
        }

        protected override void InitializeModule()
        {
            // Ribbon returns null until this method has run.
            ribbonControl = new RibbonControl { Dock = DockStyle.Top };
            var group = new RibbonPageGroup { Text = "Project" };
            var page = new RibbonPage { Text = "Projects", MergeOrder = 0 };
            page.Groups.Add(group);
            ribbonControl.Pages.Add(page);
            // New keeps no field because it is never disabled; the other four are kept so
            // SelectCurrent can toggle them.
            AddButton(group, "New", () => listViewModel.New());
            iOpen = AddButton(group, "Open", () => listViewModel.Open());
            iEdit = AddButton(group, "Edit", () => listViewModel.OpenDetail());
            iSaveAs = AddButton(group, "Save As", () => listViewModel.SaveAs());
            iRepair = AddButton(group, "Repair", () => listViewModel.Repair());

            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = System.Drawing.SystemColors.Window,
            };
            // Each name serves as both header and DataPropertyName, so the bound objects need
            // properties with these names. AutoGenerateColumns is false, so only these four
            // columns appear.
            foreach (var column in new[] { "Name", "Description", "Category", "Location" })
            {
                grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = column, HeaderText = column });
            }
            grid.SelectionChanged += (s, e) => SelectCurrent();
            grid.CellDoubleClick += (s, e) =>
            {
                // A double-click on the header row gives RowIndex -1 and is ignored. Open acts on
                // the SelectedItem that the click's SelectionChanged has already set.
                if (e.RowIndex >= 0) Run(listViewModel.Open);
            };

            // Docking follows the reverse of the order in which controls are added. Adding the
            // grid first lets the ribbon take the top edge and the grid fill what remains.
            Controls.Add(grid);
            Controls.Add(ribbonControl);
        }

        protected override void OnParentViewModelAttached()
        {
            base.OnParentViewModelAttached();
            RefreshList();
        }

        /// <summary>
        /// The item is registered in the ribbon's Items, and its link in the group is what shows it
        /// on the page.
        /// </summary>
        private BarButtonItem AddButton(RibbonPageGroup group, string caption, Action action)
        {
            var item = new BarButtonItem { Caption = caption };
            item.ItemClick += (s, e) => Run(action);
            ribbonControl.Items.Add(item);
            group.ItemLinks.Add(item);
            return item;
        }

        /// <summary>
        /// The list is read again after each action, since New and Save As add projects and Edit
        /// and Open (an upgraded old project) change them.
        /// </summary>
        private void Run(Action action)
        {
            // Because of the finally block, the list is reread even when the action throws; the
            // exception still propagates to the ItemClick or CellDoubleClick handler.
            try
            {
                action();
            }
            finally
            {
                RefreshList();
            }
        }

        private void RefreshList()
        {
            // The selection is read before rebinding. Setting DataSource and ClearSelection can
            // raise SelectionChanged, which would overwrite SelectedItem through SelectCurrent.
            var selected = listViewModel.SelectedItem;
            var projects = listViewModel.ViewModelObjects.Where(c => !c.IsDeleted).ToList();
            grid.DataSource = projects;
            grid.ClearSelection();
            // A selected item that is not a ProjectObject, or is no longer listed because it was
            // deleted, gives -1 and leaves no row selected. For example, with the list [A, B, C]
            // and B selected, index 1 is reselected.
            var index = projects.IndexOf(selected as ProjectObject);
            if (index >= 0)
            {
                grid.Rows[index].Selected = true;
                // Also makes the row current, so keyboard navigation starts there. Cells[0] always
                // exists because the grid has four columns.
                grid.CurrentCell = grid.Rows[index].Cells[0];
            }
            // Run explicitly, so that the view model and the buttons match the final selection,
            // including the case where nothing is selected and SelectedItem becomes null.
            SelectCurrent();
        }

        private void SelectCurrent()
        {
            // MultiSelect is false, so there is at most one selected row.
            var row = grid.SelectedRows.Count > 0 ? grid.SelectedRows[0] : null;
            listViewModel.SelectedItem = row == null ? null : row.DataBoundItem;
            // IsItemSelected is read right after SelectedItem is set, so the buttons reflect the
            // new selection.
            iOpen.Enabled = iEdit.Enabled = iSaveAs.Enabled = iRepair.Enabled = listViewModel.IsItemSelected;
        }
    }
}
