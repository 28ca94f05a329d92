/*
 * Hosts the application's main window. A MainViewModel decides which module control fills the
 * module container, and the form responds to its events by reparenting controls, merging ribbons
 * and keeping at most one bottom navigation item per module. The constructor builds the view model
 * first, then the designer controls, then the list module, which becomes the default module and is
 * shown first. Navigation items carry their module in Tag, so clicking an item asks the view model
 * to show that module. Top-pane tiles run database backup, restore and repair through a helper,
 * the help ribbon opens web pages, and disposal offers to save, disposes modules, closes the
 * default connection and deletes the testing folder.
 */
using DevExpress.Utils.Animation;
using DevExpress.XtraEditors;
using Esb.UI.Modules;
using Esb.UI.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuabeRa.BusinessObjects;
using QuabeRa.Core;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Esb.Configuration;
using QuabeRa.Core.Helpers;
using QuabeRa.Core.Interfaces;
using QuabeRa.Data;
using QuabeRa.Utils;
using QuabeRa.Xaf.ModuleBase.Controls;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.Modules;
using QuabeRa.Xaf.ModuleBase.Utils;
using QuabeRa.Xaf.ModuleBase.ViewModels;


namespace Esb.UI
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm, IRibbonControl,  IMainForm, ISupportTransitions
    {
        #region Variables

        /// <summary>
        /// Created by GetMainViewModel before any control exists; every module shown in this form
        /// goes through it and its events.
        /// </summary>
        protected MainViewModel viewModel;

        /// <summary>
        /// The default module, built in InitializeWindow; Dispose also reads its view model when
        /// deciding whether to offer saving.
        /// </summary>
        protected ListModule listModule;

        #endregion

        #region Constructor

        public MainForm()
        {
            // Order matters: InitializeWindow hands the list module to viewModel and sets its
            // DefaultModule, so the view model must already exist.
            InitViewModel();
            InitializeWindow(null);

            FormHelper.SetIcon(this);
        }

        private void InitViewModel()
        {
            viewModel = GetMainViewModel();

            // Subscribing here, before InitializeWindow calls ShowModule, means any of these
            // events raised by that call reaches this form's handlers.
            viewModel.ModuleAdded += OnModuleAdded;
            viewModel.ModuleRemoved += OnModuleRemoved;
            viewModel.ModuleClosed += viewModel_ModuleClosed;
            viewModel.ModuleTransitionCompleted += OnModuleTransitionCompleted;
        }

        /// <summary>
        /// Overridable factory; a derived form can return a MainViewModel subclass, which is
        /// constructed with this form.
        /// </summary>
        protected virtual MainViewModel GetMainViewModel()
        {
            return new MainViewModel(this);
        }


        #endregion

        #region Interfaces

        #region IRibbonControl

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;

        DevExpress.XtraBars.Ribbon.RibbonControl IRibbonControl.Ribbon
        {
            get { return ribbon; }
        }

        #endregion

        #endregion

        #region IMainForm

        private void InitializeWindow(string id)
        {
            // Controls must exist before the handlers and tiles below are touched; the caption set
            // next replaces the designer's fixed text.
            InitializeComponent();

            officeNavigation.ItemClick += officeNavigation_ItemClick;
            Text = GetSoftwareCaption();

            // All three tiles share Tile_ItemClick, which picks the action from the tile's text.
            navBtnBackup.Tile.ItemClick += Tile_ItemClick;
            navBtnRepair.Tile.ItemClick += Tile_ItemClick;
            navBtnRestore.Tile.ItemClick += Tile_ItemClick;

            listModule = new ListModule();
            ViewModelHelper.EnsureModuleViewModel(listModule, viewModel, null);

            // AddNavigation calls DefaultModule.GetType(), so DefaultModule has to be set before
            // any module can reach it.
            viewModel.DefaultModule = listModule;
            viewModel.ShowModule(listModule);

            // Binds the slide transition to moduleContainer, which exists only after
            // InitializeComponent.
            SetSlideAnimation();
        }

        private void ModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void MainForm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        private void mainObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void OnModuleAdded(object sender, EventArgs e)
        {
            // The sender is the module control itself. Fill docking plus BringToFront puts it
            // above any other fill-docked module still in the container.
            var moduleControl = sender as Control;
            moduleControl.Dock = DockStyle.Fill;
            moduleControl.Parent = moduleContainer;
            moduleControl.BringToFront();
            
            // A module with its own ribbon has its pages merged into the form's ribbon and its
            // selected page shown; any other module unmerges, so the previous module's pages do
            // not stay visible.
            var ribbonControl = moduleControl as IRibbonControl;
            if (ribbonControl != null)
            {
                ribbon.MergeRibbon(ribbonControl.Ribbon);
                ribbon.SelectedPage = ribbonControl.Ribbon.SelectedPage;
            }
            else
            {
                ribbon.UnMergeRibbon();
            }

            if (!officeNavigation.Items.Any(c => c.Tag == moduleControl))
            {
                AddNavigation(moduleControl);
            }
        }

        /// <summary>
        /// Only detaches the control; unlike a closed module, its navigation item is kept.
        /// </summary>
        private void OnModuleRemoved(object sender, EventArgs e)
        {
            (sender as Control).Parent = null;
        }

        private void viewModel_ModuleClosed(object sender, EventArgs e)
        {
            // Closing detaches the control, drops its navigation item and switches back to the
            // main module.
            var control = sender as Control;
            control.Parent = null;
            RemoveNavigation(control);

            viewModel.ShowMainModule();
        }

        private void OnModuleTransitionCompleted(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Items are matched by reference on Tag. A module of the same type as the default module
        /// gets no new item; it is stored in the first item (the designer's Projects entry), so a
        /// second list module would replace the first one's tag.
        /// </summary>
        public void AddNavigation(object module)
        {
            if (officeNavigation.Items.Any(c => c.Tag == module))
            {
                return;
            }

            if (module.GetType() == viewModel.DefaultModule.GetType())
            {
                officeNavigation.Items[0].Tag = module;
                return;
            }

            // New items are appended after the first, in the order modules arrive.
            var navItem = new DevExpress.XtraBars.Navigation.NavigationBarItem();
            navItem.Text = (module as IModule).Caption;
            navItem.Tag = module;
            officeNavigation.Items.Add(navItem);
        }

        public void RemoveNavigation(object module)
        {
            // Removes the item whose Tag is this module; a module with no item is ignored.
            var navItem = officeNavigation.Items.FirstOrDefault(c => c.Tag == module);
            if (navItem != null)
            {
                officeNavigation.Items.Remove(navItem);
            }
        }

        public void SetNavigationCaption(object module, string caption)
        {
            // Renames the module's item; does nothing if the module has no item.
            var navItem = officeNavigation.Items.FirstOrDefault(c => c.Tag == module);
            if (navItem != null)
            {
                navItem.Text = caption;
            }
        }

        private void officeNavigation_ItemClick(object sender, DevExpress.XtraBars.Navigation.NavigationBarItemEventArgs e)
        {
            // Items whose Tag is not an IModule are ignored, such as the first item before
            // AddNavigation has stored the default module in it.
            if (e.Item.Tag is IModule)
            {
                viewModel.ShowModule(e.Item.Tag as IModule);
            }
        }

        private void SetCaption(string name)
        {
            // Null or empty names show as Untitled; for example, the name "Plant" gives the
            // software caption followed by " - Plant".
            var projectName = "Untitled";
            if (!string.IsNullOrEmpty(name))
            {
                projectName = name;
            }

            this.Text = string.Format("{0} - {1}", GetSoftwareCaption(), projectName);
        }

        /// <summary>
        /// Version text comes from the ISystem registered in TypeRepository; overriding this
        /// changes the prefix of every caption the form sets.
        /// </summary>
        protected virtual string GetSoftwareCaption()
        {
            return string.Format("ESB {0}", TypeRepository.GetItem<ISystem>().SoftwareVersion.GetDescription());
        }

        private void iClose_ItemClick(object sender, DevExpress.XtraBars.Ribbon.BackstageViewItemEventArgs e)
        {
            foreach (object module in officeNavigation.Items)
            {
                if (module is IModule) (module as IModule).Dispose();
            }

            Close();
        }

        #endregion

        #region Dispose

        protected override void OnClosed(EventArgs e)
        {
            // Unregistering before base.OnClosed removes this window from WindowRepository before
            // Closed handlers run.
            WindowRepository.Unregister(this);
            base.OnClosed(e);
        }

        protected virtual void CheckSave()
        {
            // Saves only when the view model reports that saving is wanted.
            if (viewModel.CheckSave())
            {
                viewModel.Save();
            }
        }

        #endregion

        #region ISupportTransitions

        private void SetSlideAnimation()
        {
            // Clearing first keeps a single transition, bound to moduleContainer, if this is
            // called again.
            transitionManager.Transitions.Clear();

            var transition = new DevExpress.Utils.Animation.SlideTransition();
            transition.Parameters.FrameInterval = 5000;

            var t = new Transition();
            t.TransitionType = transition;
            t.Control = moduleContainer;

            transitionManager.Transitions.Add(t);
        }

        /// <summary>
        /// StartTransition and EndTransition are meant as a pair around a module switch: the first
        /// captures the container's current look, and the second animates to the new one.
        /// </summary>
        public void StartTransition()
        {
            transitionManager.StartTransition(moduleContainer);
        }

        public void EndTransition()
        {
            transitionManager.EndTransition();
        }

        #endregion

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
        }

        private void btnClose_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            Close();
        }

        private void navBtnHelp_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// If the default browser launch fails with a Win32Exception, the page is opened in
        /// Internet Explorer instead (through xdg-open on Unix, where Mono's launch of a link
        /// fails); a failure there is not caught.
        /// </summary>
        private void ShowHelp()
        {
            string tmpurl = @"http://vendor.example/docs/esb/";

            try
            {
                Process.Start(tmpurl);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? "xdg-open" : "IExplore.exe", tmpurl);
            }
        }

        /// <summary>
        /// Runs save prompt, module disposal, connection close and testing-folder removal before
        /// the designer components are released; any exception in that block is shown, and base
        /// disposal still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
               // ModuleRepository's modules and the list module are checked together, and the
               // prompt appears only if at least one of them needs saving.
               var modules = ModuleRepository.GetModules();

                var listViewModel = (Interfaces.IListViewModel)listModule.ViewModel;
                if (modules.Exists(c => ((IModuleViewModel)c.ViewModel).NeedSave) || listViewModel.NeedSave)
                {
                    // Answering No skips all saving; the modules are still disposed below.
                    if (XtraMessageBox.Show("Would you like to save changes before closing?", "Confirmation", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        foreach (var module in modules)
                        {
                            // This local is each module's own view model, not the form's viewModel
                            // field.
                            var viewModel = (IModuleViewModel)module.ViewModel;
                            if (viewModel.NeedSave)
                            {
                                viewModel.Save();
                            }
                        }

                        if (listViewModel.NeedSave)
                        {
                            listViewModel.Save();
                        }
                    }
                }

                // Modules are disposed whether or not they were saved; an exception thrown earlier
                // in the block skips this loop and every step after it.
                foreach (var module in modules)
                {
                    module.Dispose();
                }

                //clean connection
                DefaultConnectionManager.Instance.Connection.Close();
                DefaultConnectionManager.Instance.Connection.Dispose();

                // Deletes the testing folder and everything under it; if the folder is absent,
                // nothing happens.
                if (Directory.Exists(DesktopConfiguration.EsbTestingFolder()))
                {
                    Directory.Delete(DesktopConfiguration.EsbTestingFolder(), true);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "Close Error");
            }

            // Sits outside the try, so the designer's components are released even when the
            // cleanup above fails.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void tileBarRepair_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            Repair();
        }

        private void tileBarRestore_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            Restore();
        }

        private void tileBarBackup_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            Backup();
        }

        protected void Repair()
        {
            // Each action builds a fresh EsbDataHelper, so no helper state carries over between
            // calls.
            var helper = new Helper.EsbDataHelper();
            helper.RepairDatabase();
        }

        protected void Restore()
        {
            var helper = new Helper.EsbDataHelper();
            helper.RestoreDatabase();
        }

        protected void Backup()
        {
            var helper = new Helper.EsbDataHelper();
            helper.BackupDatabase();
        }

        private void navBtnFiles_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            // Returns the container to the main module through the view model.
            viewModel.ShowMainModule();
        }

        private void Tile_ItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            // The case labels must match the tile element texts set in the designer; a tile whose
            // text matches none of them does nothing.
            switch (e.Item.Text)
            {
                case "Backup":
                    {
                        Backup();
                        break;
                    }
                case "Restore":
                    {
                        Restore();
                        break;
                    }
                case "Repair":
                    {
                        Repair();
                        break;
                    }
            }
        }

        private void btnSupportForum_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same launch fallback as ShowHelp, used for the forum page.
            string tmpurl = @"http://vendor.example/vbforum";

            try
            {
                Process.Start(tmpurl);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? "xdg-open" : "IExplore.exe", tmpurl);
            }
        }

        private void btnHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowHelp();
        }
    }
}
