/*
 * Hosts one software project as a document module with its own ribbon and two tabs: Software shows
 * the project's SoftwareObject, and Designer hosts the view model's WPF designer control. The
 * constructor creates a ProjectViewModel. Once the base attaches it, ribbon items are bound to
 * commands built on that view model, and the Software tab is rebuilt whenever ViewModelObject
 * changes. When the parent view model attaches, the toolbox galleries and designer host are built
 * and the file location is read from ModuleRepository. The Designer ribbon page is visible only
 * while the Designer tab is selected.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuabeRa.Xaf.ModuleBase.Modules;
using QuabeRa.Xaf.ModuleBase.Utils;
using QuabeRa.Commands;
using Esb.UI.Commands;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using DevExpress.Xpo;
using QuabeRa.Core.BusinessObjects;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using QuabeRa.Installation;
using QuabeRa.Core.Enums;
using QuabeRa.Model.Commands;
using System.Windows.Markup;
using QuabeRa.Model.Interfaces;
using Esb.UI.ViewModels;
using QuabeRa.Model.Controls;
using QuabeRa.Model.ViewModels;
using System.Windows.Forms.Integration;

namespace Esb.UI.Modules
{
    public class ProjectModule : DocumentModuleBase, IRibbonControl
    {
        /// <summary>
        /// Created in InitializeCommands. It holds the binding between each ribbon item and its
        /// command for this module's view model.
        /// </summary>
        private CommandManager commandManager;

        /// <summary>
        /// Disposed in Dispose(bool) when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage pageHome;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem iSave;
        private DevExpress.XtraBars.BarButtonItem iDelete;
        private DevExpress.XtraBars.BarButtonItem iClose;
        private DevExpress.XtraBars.BarButtonItem iRun;
        private DevExpress.XtraBars.BarButtonItem iBuildSetup;
        private DevExpress.XtraBars.BarEditItem iModules;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEdit1;
        private DevExpress.XtraBars.BarButtonItem iIcon;
        private DevExpress.XtraBars.BarButtonItem iSplashImage;
        private DevExpress.XtraBars.SkinRibbonGalleryBarItem skinRibbonGalleryBarItem1;
        private DevExpress.XtraBars.BarButtonItem iFormEdit;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem iPropertyAdd;
        private DevExpress.XtraBars.BarButtonItem iFormRemove;
        private DevExpress.XtraBars.BarButtonItem iPropertyRemove;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem iOneManyRelationship;
        private DevExpress.XtraBars.BarButtonItem iOneOneRelationship;
        private DevExpress.XtraBars.BarButtonItem iManyManyRelationship;
        private DevExpress.XtraBars.BarButtonItem iEditorEdit;
        private DevExpress.XtraBars.BarButtonItem iEditorAdd;
        private DevExpress.XtraBars.BarButtonItem iEditorRemove;
        /// <summary>
        /// Hidden at start to match the Software tab being selected. TabControl_SelectedPageChanged
        /// toggles it afterwards.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonPage pageDiagram;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabSoftware;
        /// <summary>
        /// Empty after layout. OnParentViewModelAttached adds the ElementHost that carries the
        /// designer.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabDiagram;
        private QuabeRa.Model.Controls.SoftwareControl softwareControl1;
        private DevExpress.XtraBars.BarButtonItem iFormHyperlinks;
        private DevExpress.XtraBars.BarButtonItem iFormText;
        private DevExpress.XtraBars.BarButtonItem iFormBanner;
        private DevExpress.XtraBars.BarButtonItem iFormBrowser;
        private DevExpress.XtraBars.BarButtonItem iEditorRules;
        private DevExpress.XtraBars.BarButtonItem iEditorItems;
        private DevExpress.XtraBars.BarButtonItem iTrial;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem iSplashScreen;
        private DevExpress.XtraBars.BarButtonItem iSelectTool;
        private DevExpress.XtraBars.BarButtonItem iCalcExpression;
        private DevExpress.XtraBars.BarButtonItem iAddToLibrary;
        /// <summary>
        /// Its editor, repFormSearch, routes button presses to repFormSearch_ButtonClick.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem iFormSearch;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl repFormSearch;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarButtonItem iLayoutRefresh;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.BarButtonItem iPanTool;
        private DevExpress.XtraBars.BarSubItem iZoomSub;
        private DevExpress.XtraBars.BarButtonItem iZoomIn;
        private DevExpress.XtraBars.BarButtonItem iZoomOut;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup9;
        private DevExpress.XtraBars.BarSubItem iFormOptions;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarCheckItem iShowListDetail;

        /// <summary>
        /// The view model is created here and passed to the base class. The accessors below cast
        /// the base's ViewModel back to ProjectViewModel.
        /// </summary>
        public ProjectModule() : base(new ProjectViewModel())
        {
        }

        protected override void InitializeModule()
        {
            // The controls must exist before the handler is attached, because the handler reads
            // tabDiagram, pageDiagram and ribbonControl.
            InitializeComponent();

            tabControl.SelectedPageChanged += TabControl_SelectedPageChanged;

        }

        /// <summary>
        /// Keeps the Designer ribbon page in step with the tabs. Selecting tabDiagram reveals the
        /// page and selects it; selecting any other tab hides it again.
        /// </summary>
        private void TabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (e.Page == tabDiagram)
            {
                pageDiagram.Visible = true;

                // Selection goes through MergeOwner, so this relies on the module's ribbon being
                // merged into a parent ribbon at that moment.
                ribbonControl.MergeOwner.SelectedPage = pageDiagram;
            }
            else
            {
                pageDiagram.Visible = false;
            }
        }


        private ProjectViewModel projectViewModel
        {
            get
            {
                return (ProjectViewModel)ViewModel;
            }
        }

        /// <summary>
        /// An explicit cast: a non-null object of another type throws InvalidCastException, and
        /// null passes through as null.
        /// </summary>
        private SoftwareObject softwareProject
        {
            get
            {
                return (SoftwareObject)projectViewModel.ViewModelObject;
            }
        }

        private MainViewModel mainViewModel
        {
            get
            {
                // Reaches the parent through DevExpress.Mvvm's ISupportParentViewModel. It is
                // meaningful only once the parent view model has been attached.
                return (MainViewModel)((DevExpress.Mvvm.ISupportParentViewModel)projectViewModel).ParentViewModel;
            }
        }


        protected override void OnViewModelAttached()
        {
            // Commands are bound once the view model is attached, because each command is
            // constructed with it. The PropertyChanged subscription follows the bindings.
            InitializeCommands();

            projectViewModel.PropertyChanged += ProjectViewModel_PropertyChanged;
        }

        protected override void OnParentViewModelAttached()
        {
            base.OnParentViewModelAttached();

            // The library gallery needs mainViewModel.LibraryService, so this setup depends on the
            // parent view model already being attached.
            ToolboxControl control = new ToolboxControl();
            control.FormGallery = new FormGalleryViewModel();
            control.DocumentGallery = new DocumentGalleryViewModel();
            control.LibraryGallery = new FormLibraryGalleryViewModel(mainViewModel.LibraryService);

            projectViewModel.Control.Toolbox = control;

            // The designer control is hosted in an ElementHost so it can sit inside the WinForms
            // tab page. Filling the dock makes it follow the tab's size.
            ElementHost diagramHost = new ElementHost();
            diagramHost.Child = projectViewModel.Control;
            diagramHost.Dock = DockStyle.Fill;

            tabDiagram.Controls.Add(diagramHost);

            // ModuleRepository supplies this module's location. OnDisposing unregisters the module
            // from the same repository.
            projectViewModel.FileLocation =  ModuleRepository.GetLocation(this);
        }

        /// <summary>
        /// Reinitializes the Software tab each time ViewModelObject is reported as changed. Every
        /// other property name is ignored.
        /// </summary>
        private void ProjectViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(projectViewModel.ViewModelObject))
            {
                softwareControl1.Initialize(softwareProject);
            }
        }

        private void InitializeCommands()
        {
            // The manager is created first, and every Bind below goes through it. Each command
            // receives the same projectViewModel and is paired with one ribbon item.
            commandManager = new CommandManager(projectViewModel);

            #region Ribbon Command

            commandManager.Bind(new ProjectSaveCommand(projectViewModel), iSave);
            commandManager.Bind(new ProjectCloseCommand(projectViewModel), iClose);
            commandManager.Bind(new ProjectShowTrialCommand(projectViewModel), iTrial);
            commandManager.Bind(new ProjectRunCommand(projectViewModel), iRun);
            commandManager.Bind(new ProjectBuildCommand(projectViewModel), iBuildSetup);

            #region Forms

            commandManager.Bind(new EnableSelectionToolCommand(projectViewModel), iSelectTool);
            commandManager.Bind(new EnableOneToOneCommand(projectViewModel), iOneOneRelationship);
            commandManager.Bind(new EnableOneToManyCommand(projectViewModel), iOneManyRelationship);
            commandManager.Bind(new EnableManyToManyCommand(projectViewModel), iManyManyRelationship);

            commandManager.Bind(new FormEditCommand(projectViewModel), iFormEdit);
            commandManager.Bind(new FormRemoveCommand(projectViewModel), iFormRemove);

            commandManager.Bind(new FormHyperlinksCommand(projectViewModel), iFormHyperlinks);
            commandManager.Bind(new FormBannersCommand(projectViewModel), iFormBanner);
            commandManager.Bind(new FormTextCommand(projectViewModel), iFormText);
            commandManager.Bind(new FormBrowserCommand(projectViewModel), iFormBrowser);

            commandManager.Bind(new FormOptionsCommand(projectViewModel), iFormOptions);
            commandManager.Bind(new ShowListDetailViewCommand(projectViewModel), iShowListDetail);
            #endregion

            #region Editors

            commandManager.Bind(new EditorAddCommand(projectViewModel), iEditorAdd);
            commandManager.Bind(new EditorRemoveCommand(projectViewModel), iEditorRemove);
            commandManager.Bind(new EditorEditCommand(projectViewModel), iEditorEdit);

            commandManager.Bind(new EditorRulesCommand(projectViewModel), iEditorRules);
            commandManager.Bind(new EditorItemsCommand(projectViewModel), iEditorItems);
            commandManager.Bind(new EditorFormulaCommand(projectViewModel), iCalcExpression);
            #endregion

            commandManager.Bind(new AddFormToLibraryCommand(projectViewModel), iAddToLibrary);

            commandManager.Bind(new RefreshLayoutCommand(projectViewModel), iLayoutRefresh);
            commandManager.Bind(new SelectToolCommand(projectViewModel), iSelectTool);
            commandManager.Bind(new PanToolCommand(projectViewModel), iPanTool);
            commandManager.Bind(new ZoomSubCommand(projectViewModel), iZoomSub);
            commandManager.Bind(new ZoomInCommand(projectViewModel), iZoomIn);
            commandManager.Bind(new ZoomOutCommand(projectViewModel), iZoomOut);
            #endregion
        }


        /// <summary>
        /// Exposes the module's ribbon through IRibbonControl. Its Home and Designer pages carry
        /// MergeOrder 0 and 1.
        /// </summary>
        public RibbonControl Ribbon
        {
            get
            {
                return ribbonControl;
            }
        }

        protected override void OnDisposing()
        {
            // The view model is disposed and the module is removed from ModuleRepository before
            // base cleanup runs.
            projectViewModel.Dispose();

            ModuleRepository.Unregister(this);

            base.OnDisposing();
        }
        private void iClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Closes the module directly from the item's click event. The same item is also bound
            // to ProjectCloseCommand in InitializeCommands.
            Close();
        }

        private void repFormSearch_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var searchControl = (DevExpress.XtraEditors.SearchControl)sender;
            // Only the search button starts a lookup; the clear button does nothing here, and
            // neither does a null EditValue. For example, typing Customer and pressing search
            // calls FindForm("Customer").
            if (e.Button is DevExpress.XtraEditors.Repository.SearchButton)
            {
                if (searchControl.EditValue != null)
                {
                    projectViewModel.FindForm(searchControl.EditValue.ToString());
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, and only when the
            // container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon with its Home and Designer pages and their groups, then the two-tab
        /// body. The options menu and list-detail images come from this module's resources. Item
        /// Ids stay below MaxItemId, 45, which the ribbon uses as the next free item id.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectModule));
            ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            iSave = new DevExpress.XtraBars.BarButtonItem();
            iDelete = new DevExpress.XtraBars.BarButtonItem();
            iClose = new DevExpress.XtraBars.BarButtonItem();
            iRun = new DevExpress.XtraBars.BarButtonItem();
            iBuildSetup = new DevExpress.XtraBars.BarButtonItem();
            iModules = new DevExpress.XtraBars.BarEditItem();
            repositoryItemCheckedComboBoxEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            iIcon = new DevExpress.XtraBars.BarButtonItem();
            iSplashImage = new DevExpress.XtraBars.BarButtonItem();
            skinRibbonGalleryBarItem1 = new DevExpress.XtraBars.SkinRibbonGalleryBarItem();
            iFormEdit = new DevExpress.XtraBars.BarButtonItem();
            iPropertyAdd = new DevExpress.XtraBars.BarButtonItem();
            iFormRemove = new DevExpress.XtraBars.BarButtonItem();
            iPropertyRemove = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            iOneManyRelationship = new DevExpress.XtraBars.BarButtonItem();
            iOneOneRelationship = new DevExpress.XtraBars.BarButtonItem();
            iManyManyRelationship = new DevExpress.XtraBars.BarButtonItem();
            iEditorEdit = new DevExpress.XtraBars.BarButtonItem();
            iEditorAdd = new DevExpress.XtraBars.BarButtonItem();
            iEditorRemove = new DevExpress.XtraBars.BarButtonItem();
            iFormHyperlinks = new DevExpress.XtraBars.BarButtonItem();
            iFormText = new DevExpress.XtraBars.BarButtonItem();
            iFormBanner = new DevExpress.XtraBars.BarButtonItem();
            iFormBrowser = new DevExpress.XtraBars.BarButtonItem();
            iEditorRules = new DevExpress.XtraBars.BarButtonItem();
            iEditorItems = new DevExpress.XtraBars.BarButtonItem();
            iTrial = new DevExpress.XtraBars.BarButtonItem();
            iSplashScreen = new DevExpress.XtraBars.BarButtonItem();
            iSelectTool = new DevExpress.XtraBars.BarButtonItem();
            iCalcExpression = new DevExpress.XtraBars.BarButtonItem();
            iAddToLibrary = new DevExpress.XtraBars.BarButtonItem();
            iFormSearch = new DevExpress.XtraBars.BarEditItem();
            repFormSearch = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            iLayoutRefresh = new DevExpress.XtraBars.BarButtonItem();
            iPanTool = new DevExpress.XtraBars.BarButtonItem();
            iZoomSub = new DevExpress.XtraBars.BarSubItem();
            iZoomIn = new DevExpress.XtraBars.BarButtonItem();
            iZoomOut = new DevExpress.XtraBars.BarButtonItem();
            iFormOptions = new DevExpress.XtraBars.BarSubItem();
            iShowListDetail = new DevExpress.XtraBars.BarCheckItem();
            barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            pageHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            pageDiagram = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            tabControl = new DevExpress.XtraTab.XtraTabControl();
            tabSoftware = new DevExpress.XtraTab.XtraTabPage();
            softwareControl1 = new QuabeRa.Model.Controls.SoftwareControl();
            tabDiagram = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckedComboBoxEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repFormSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tabControl)).BeginInit();
            tabControl.SuspendLayout();
            tabSoftware.SuspendLayout();
            SuspendLayout();
            // 
            // ribbonControl
            // 
            ribbonControl.ExpandCollapseItem.Id = 0;
            ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            ribbonControl.ExpandCollapseItem,
            iSave,
            iDelete,
            iClose,
            iRun,
            iBuildSetup,
            iModules,
            iIcon,
            iSplashImage,
            skinRibbonGalleryBarItem1,
            iFormEdit,
            iPropertyAdd,
            iFormRemove,
            iPropertyRemove,
            barButtonItem1,
            iOneManyRelationship,
            iOneOneRelationship,
            iManyManyRelationship,
            iEditorEdit,
            iEditorAdd,
            iEditorRemove,
            iFormHyperlinks,
            iFormText,
            iFormBanner,
            iFormBrowser,
            iEditorRules,
            iEditorItems,
            iTrial,
            iSplashScreen,
            iSelectTool,
            iCalcExpression,
            iAddToLibrary,
            iFormSearch,
            iLayoutRefresh,
            iPanTool,
            iZoomSub,
            iZoomIn,
            iZoomOut,
            iFormOptions,
            barButtonItem2,
            iShowListDetail});
            ribbonControl.Location = new System.Drawing.Point(0, 0);
            ribbonControl.MaxItemId = 45;
            ribbonControl.Name = "ribbonControl";
            ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            pageHome,
            pageDiagram});
            ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemCheckedComboBoxEdit1,
            repFormSearch});
            ribbonControl.Size = new System.Drawing.Size(984, 145);
            ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // iSave
            // 
            iSave.Caption = "Save";
            iSave.Id = 1;
            iSave.Name = "iSave";
            // 
            // iDelete
            // 
            iDelete.Caption = "Delete";
            iDelete.Id = 2;
            iDelete.Name = "iDelete";
            // 
            // iClose
            // 
            iClose.Caption = "Close";
            iClose.Id = 3;
            iClose.Name = "iClose";
            iClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(iClose_ItemClick);
            // 
            // iRun
            // 
            iRun.Caption = "Run";
            iRun.Id = 4;
            iRun.Name = "iRun";
            // 
            // iBuildSetup
            // 
            iBuildSetup.Caption = "Create Setup";
            iBuildSetup.Id = 5;
            iBuildSetup.Name = "iBuildSetup";
            // 
            // iModules
            // 
            iModules.Caption = "Modules";
            iModules.Edit = repositoryItemCheckedComboBoxEdit1;
            iModules.Id = 6;
            iModules.Name = "iModules";
            // 
            // repositoryItemCheckedComboBoxEdit1
            // 
            repositoryItemCheckedComboBoxEdit1.AutoHeight = false;
            repositoryItemCheckedComboBoxEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemCheckedComboBoxEdit1.Name = "repositoryItemCheckedComboBoxEdit1";
            // 
            // iIcon
            // 
            iIcon.Caption = "Icon";
            iIcon.Id = 7;
            iIcon.Name = "iIcon";
            // 
            // iSplashImage
            // 
            iSplashImage.Caption = "Splash Image";
            iSplashImage.Id = 8;
            iSplashImage.Name = "iSplashImage";
            // 
            // skinRibbonGalleryBarItem1
            // 
            skinRibbonGalleryBarItem1.Caption = "skinRibbonGalleryBarItem1";
            skinRibbonGalleryBarItem1.Id = 9;
            skinRibbonGalleryBarItem1.Name = "skinRibbonGalleryBarItem1";
            // 
            // iFormEdit
            // 
            iFormEdit.Caption = "Edit";
            iFormEdit.Id = 10;
            iFormEdit.Name = "iFormEdit";
            // 
            // iPropertyAdd
            // 
            iPropertyAdd.Caption = "Add";
            iPropertyAdd.Id = 15;
            iPropertyAdd.Name = "iPropertyAdd";
            // 
            // iFormRemove
            // 
            iFormRemove.Caption = "Remove";
            iFormRemove.Id = 16;
            iFormRemove.Name = "iFormRemove";
            // 
            // iPropertyRemove
            // 
            iPropertyRemove.Caption = "Remove";
            iPropertyRemove.Id = 17;
            iPropertyRemove.Name = "iPropertyRemove";
            // 
            // barButtonItem1
            // 
            barButtonItem1.Caption = "barButtonItem1";
            barButtonItem1.Id = 18;
            barButtonItem1.Name = "barButtonItem1";
            // 
            // iOneManyRelationship
            // 
            iOneManyRelationship.Caption = "One To Many";
            iOneManyRelationship.Id = 19;
            iOneManyRelationship.Name = "iOneManyRelationship";
            // 
            // iOneOneRelationship
            // 
            iOneOneRelationship.Caption = "One To One";
            iOneOneRelationship.Id = 20;
            iOneOneRelationship.Name = "iOneOneRelationship";
            // 
            // iManyManyRelationship
            // 
            iManyManyRelationship.Caption = "Many To Many";
            iManyManyRelationship.Id = 21;
            iManyManyRelationship.Name = "iManyManyRelationship";
            // 
            // iEditorEdit
            // 
            iEditorEdit.Caption = "Edit";
            iEditorEdit.Id = 22;
            iEditorEdit.Name = "iEditorEdit";
            // 
            // iEditorAdd
            // 
            iEditorAdd.Caption = "Add";
            iEditorAdd.Id = 23;
            iEditorAdd.Name = "iEditorAdd";
            // 
            // iEditorRemove
            // 
            iEditorRemove.Caption = "Remove";
            iEditorRemove.Id = 24;
            iEditorRemove.Name = "iEditorRemove";
            // 
            // iFormHyperlinks
            // 
            iFormHyperlinks.Caption = "Hyperlinks";
            iFormHyperlinks.Id = 25;
            iFormHyperlinks.Name = "iFormHyperlinks";
            // 
            // iFormText
            // 
            iFormText.Caption = "Text";
            iFormText.Id = 26;
            iFormText.Name = "iFormText";
            // 
            // iFormBanner
            // 
            iFormBanner.Caption = "Images";
            iFormBanner.Id = 27;
            iFormBanner.Name = "iFormBanner";
            // 
            // iFormBrowser
            // 
            iFormBrowser.Caption = "Browser";
            iFormBrowser.Id = 28;
            iFormBrowser.Name = "iFormBrowser";
            // 
            // iEditorRules
            // 
            iEditorRules.Caption = "Rules";
            iEditorRules.Id = 29;
            iEditorRules.Name = "iEditorRules";
            // 
            // iEditorItems
            // 
            iEditorItems.Caption = "Items";
            iEditorItems.Id = 30;
            iEditorItems.Name = "iEditorItems";
            // 
            // iTrial
            // 
            iTrial.Caption = "Trial";
            iTrial.Id = 31;
            iTrial.Name = "iTrial";
            // 
            // iSplashScreen
            // 
            iSplashScreen.Caption = "Splash";
            iSplashScreen.Id = 32;
            iSplashScreen.Name = "iSplashScreen";
            // 
            // iSelectTool
            // 
            iSelectTool.Caption = "Select";
            iSelectTool.Id = 33;
            iSelectTool.Name = "iSelectTool";
            // 
            // iCalcExpression
            // 
            iCalcExpression.Caption = "Formula";
            iCalcExpression.Id = 34;
            iCalcExpression.Name = "iCalcExpression";
            // 
            // iAddToLibrary
            // 
            iAddToLibrary.Caption = "Add to Library";
            iAddToLibrary.Id = 35;
            iAddToLibrary.Name = "iAddToLibrary";
            // 
            // iFormSearch
            // 
            iFormSearch.Edit = repFormSearch;
            iFormSearch.EditWidth = 150;
            iFormSearch.Id = 36;
            iFormSearch.Name = "iFormSearch";
            // 
            // repFormSearch
            // 
            repFormSearch.AutoHeight = false;
            repFormSearch.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            repFormSearch.Name = "repFormSearch";
            repFormSearch.ShowDefaultButtonsMode = DevExpress.XtraEditors.Repository.ShowDefaultButtonsMode.Always;
            repFormSearch.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(repFormSearch_ButtonClick);
            // 
            // iLayoutRefresh
            // 
            iLayoutRefresh.Caption = "Refresh";
            iLayoutRefresh.Id = 37;
            iLayoutRefresh.Name = "iLayoutRefresh";
            // 
            // iPanTool
            // 
            iPanTool.Caption = "Pan";
            iPanTool.Id = 38;
            iPanTool.Name = "iPanTool";
            // 
            // iZoomSub
            // 
            iZoomSub.Caption = "Zoom";
            iZoomSub.Id = 39;
            iZoomSub.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(iZoomIn),
            new DevExpress.XtraBars.LinkPersistInfo(iZoomOut)});
            iZoomSub.Name = "iZoomSub";
            // 
            // iZoomIn
            // 
            iZoomIn.Caption = "Zoom In";
            iZoomIn.Id = 40;
            iZoomIn.Name = "iZoomIn";
            // 
            // iZoomOut
            // 
            iZoomOut.Caption = "Zoom Out";
            iZoomOut.Id = 41;
            iZoomOut.Name = "iZoomOut";
            // 
            // iFormOptions
            // 
            iFormOptions.Caption = "Options";
            iFormOptions.Id = 42;
            iFormOptions.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("iFormOptions.ImageOptions.Image")));
            iFormOptions.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("iFormOptions.ImageOptions.LargeImage")));
            iFormOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, iShowListDetail, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            iFormOptions.Name = "iFormOptions";
            // 
            // iShowListDetail
            // 
            iShowListDetail.Caption = "Show List and Detail";
            iShowListDetail.Id = 44;
            iShowListDetail.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("iShowListDetail.ImageOptions.Image")));
            iShowListDetail.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("iShowListDetail.ImageOptions.LargeImage")));
            iShowListDetail.Name = "iShowListDetail";
            // 
            // barButtonItem2
            // 
            barButtonItem2.Caption = "barButtonItem2";
            barButtonItem2.Id = 43;
            barButtonItem2.Name = "barButtonItem2";
            // 
            // pageHome
            // 
            pageHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            ribbonPageGroup1,
            ribbonPageGroup3,
            ribbonPageGroup2});
            pageHome.MergeOrder = 0;
            pageHome.Name = "pageHome";
            pageHome.Text = "Home";
            // 
            // ribbonPageGroup1
            // 
            ribbonPageGroup1.AllowTextClipping = false;
            ribbonPageGroup1.ItemLinks.Add(iSave);
            ribbonPageGroup1.ItemLinks.Add(iClose);
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            ribbonPageGroup1.Text = "Common";
            // 
            // ribbonPageGroup3
            // 
            ribbonPageGroup3.AllowTextClipping = false;
            ribbonPageGroup3.ItemLinks.Add(iRun);
            ribbonPageGroup3.ItemLinks.Add(iTrial);
            ribbonPageGroup3.Name = "ribbonPageGroup3";
            ribbonPageGroup3.Text = "Options";
            // 
            // ribbonPageGroup2
            // 
            ribbonPageGroup2.AllowTextClipping = false;
            ribbonPageGroup2.ItemLinks.Add(iBuildSetup);
            ribbonPageGroup2.Name = "ribbonPageGroup2";
            ribbonPageGroup2.Text = "Build";
            // 
            // pageDiagram
            // 
            pageDiagram.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            ribbonPageGroup5,
            ribbonPageGroup9,
            ribbonPageGroup6,
            ribbonPageGroup8,
            ribbonPageGroup7,
            ribbonPageGroup4});
            pageDiagram.MergeOrder = 1;
            pageDiagram.Name = "pageDiagram";
            pageDiagram.Text = "Designer";
            pageDiagram.Visible = false;
            // 
            // ribbonPageGroup5
            // 
            ribbonPageGroup5.AllowTextClipping = false;
            ribbonPageGroup5.ItemLinks.Add(iLayoutRefresh);
            ribbonPageGroup5.Name = "ribbonPageGroup5";
            ribbonPageGroup5.Text = "Layout";
            // 
            // ribbonPageGroup9
            // 
            ribbonPageGroup9.ItemLinks.Add(iSelectTool);
            ribbonPageGroup9.ItemLinks.Add(iPanTool);
            ribbonPageGroup9.ItemLinks.Add(iZoomSub);
            ribbonPageGroup9.Name = "ribbonPageGroup9";
            ribbonPageGroup9.Text = "Tools";
            // 
            // ribbonPageGroup6
            // 
            ribbonPageGroup6.ItemLinks.Add(iFormEdit);
            ribbonPageGroup6.ItemLinks.Add(iFormRemove);
            ribbonPageGroup6.ItemLinks.Add(iFormOptions);
            ribbonPageGroup6.ItemLinks.Add(iFormText, true);
            ribbonPageGroup6.ItemLinks.Add(iFormHyperlinks);
            ribbonPageGroup6.ItemLinks.Add(iFormBanner);
            ribbonPageGroup6.ItemLinks.Add(iFormBrowser);
            ribbonPageGroup6.ItemLinks.Add(iAddToLibrary, true);
            ribbonPageGroup6.Name = "ribbonPageGroup6";
            ribbonPageGroup6.Text = "Forms";
            // 
            // ribbonPageGroup8
            // 
            ribbonPageGroup8.ItemLinks.Add(iEditorEdit);
            ribbonPageGroup8.ItemLinks.Add(iEditorAdd);
            ribbonPageGroup8.ItemLinks.Add(iEditorRemove);
            ribbonPageGroup8.ItemLinks.Add(iEditorRules, true);
            ribbonPageGroup8.ItemLinks.Add(iEditorItems);
            ribbonPageGroup8.ItemLinks.Add(iCalcExpression);
            ribbonPageGroup8.Name = "ribbonPageGroup8";
            ribbonPageGroup8.Text = "Properties";
            // 
            // ribbonPageGroup7
            // 
            ribbonPageGroup7.ItemLinks.Add(iSelectTool);
            ribbonPageGroup7.ItemLinks.Add(iOneOneRelationship);
            ribbonPageGroup7.ItemLinks.Add(iOneManyRelationship);
            ribbonPageGroup7.ItemLinks.Add(iManyManyRelationship);
            ribbonPageGroup7.Name = "ribbonPageGroup7";
            ribbonPageGroup7.Text = "Relationships";
            // 
            // ribbonPageGroup4
            // 
            ribbonPageGroup4.ItemLinks.Add(iFormSearch);
            ribbonPageGroup4.Name = "ribbonPageGroup4";
            ribbonPageGroup4.Text = "Search";
            // 
            // tabControl
            // 
            tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl.Location = new System.Drawing.Point(0, 145);
            tabControl.Name = "tabControl";
            tabControl.SelectedTabPage = tabSoftware;
            tabControl.Size = new System.Drawing.Size(984, 628);
            tabControl.TabIndex = 1;
            tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            tabSoftware,
            tabDiagram});
            // 
            // tabSoftware
            // 
            tabSoftware.Controls.Add(softwareControl1);
            tabSoftware.Name = "tabSoftware";
            tabSoftware.Size = new System.Drawing.Size(977, 594);
            tabSoftware.Text = "Software";
            // 
            // softwareControl1
            // 
            softwareControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            softwareControl1.Location = new System.Drawing.Point(0, 0);
            softwareControl1.Name = "softwareControl1";
            softwareControl1.Size = new System.Drawing.Size(977, 594);
            softwareControl1.TabIndex = 0;
            // 
            // tabDiagram
            // 
            tabDiagram.Name = "tabDiagram";
            tabDiagram.Size = new System.Drawing.Size(977, 594);
            tabDiagram.Text = "Designer";
            // 
            // ProjectModule
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tabControl);
            Controls.Add(ribbonControl);
            Name = "ProjectModule";
            Size = new System.Drawing.Size(984, 773);
            ((System.ComponentModel.ISupportInitialize)(ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckedComboBoxEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repFormSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tabControl)).EndInit();
            tabControl.ResumeLayout(false);
            tabSoftware.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
