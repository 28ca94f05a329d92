namespace Esb.UI
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::Esb.UI.Forms.SplashScreen), true, true);
            DevExpress.XtraEditors.TileItemElement tileItemElement1 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement2 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement3 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement4 = new DevExpress.XtraEditors.TileItemElement();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tileNavPane1 = new DevExpress.XtraBars.Navigation.TileNavPane();
            this.navBtnFiles = new DevExpress.XtraBars.Navigation.NavButton();
            this.navCategorySystem = new DevExpress.XtraBars.Navigation.TileNavCategory();
            this.navBtnBackup = new DevExpress.XtraBars.Navigation.TileNavItem();
            this.navBtnRestore = new DevExpress.XtraBars.Navigation.TileNavItem();
            this.navBtnRepair = new DevExpress.XtraBars.Navigation.TileNavItem();
            this.btnClose = new DevExpress.XtraBars.Navigation.NavButton();
            this.tileNaveFiles = new DevExpress.XtraBars.Navigation.TileNavCategory();
            this.officeNavigation = new DevExpress.XtraBars.Navigation.OfficeNavigationBar();
            this.navBarHome = new DevExpress.XtraBars.Navigation.NavigationBarItem();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.btnSupportForum = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.transitionManager = new DevExpress.Utils.Animation.TransitionManager(this.components);
            this.moduleContainer = new QuabeRa.Xaf.ModuleBase.Controls.ModuleContainer();
            ((System.ComponentModel.ISupportInitialize)(this.tileNavPane1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.officeNavigation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleContainer)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 1000;
            // 
            // tileNavPane1
            // 
            this.tileNavPane1.ButtonPadding = new System.Windows.Forms.Padding(12);
            this.tileNavPane1.Buttons.Add(this.navBtnFiles);
            this.tileNavPane1.Buttons.Add(this.navCategorySystem);
            this.tileNavPane1.Buttons.Add(this.btnClose);
            this.tileNavPane1.Categories.AddRange(new DevExpress.XtraBars.Navigation.TileNavCategory[] {
            this.tileNaveFiles});
            this.tileNavPane1.DefaultCategory.Name = "tileNavCategory1";
            this.tileNavPane1.DefaultCategory.OptionsDropDown.BackColor = System.Drawing.Color.Empty;
            this.tileNavPane1.DefaultCategory.OwnerCollection = null;
            this.tileNavPane1.DefaultCategory.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            this.tileNavPane1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tileNavPane1.Location = new System.Drawing.Point(0, 0);
            this.tileNavPane1.Name = "tileNavPane1";
            this.tileNavPane1.OptionsPrimaryDropDown.BackColor = System.Drawing.Color.Empty;
            this.tileNavPane1.OptionsSecondaryDropDown.BackColor = System.Drawing.Color.Empty;
            this.tileNavPane1.Size = new System.Drawing.Size(1049, 40);
            this.tileNavPane1.TabIndex = 0;
            this.tileNavPane1.Text = "tileNavPane1";
            // 
            // navBtnFiles
            // 
            this.navBtnFiles.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.navBtnFiles.Caption = "Projects";
            this.navBtnFiles.Name = "navBtnFiles";
            this.navBtnFiles.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.navBtnFiles_ElementClick);
            // 
            // navCategorySystem
            // 
            this.navCategorySystem.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.navCategorySystem.Caption = "System";
            this.navCategorySystem.Items.AddRange(new DevExpress.XtraBars.Navigation.TileNavItem[] {
            this.navBtnBackup,
            this.navBtnRestore,
            this.navBtnRepair});
            this.navCategorySystem.Name = "navCategorySystem";
            this.navCategorySystem.OptionsDropDown.BackColor = System.Drawing.Color.Empty;
            this.navCategorySystem.OwnerCollection = null;
            this.navCategorySystem.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            // 
            // navBtnBackup
            // 
            this.navBtnBackup.Caption = "Backup";
            this.navBtnBackup.Name = "navBtnBackup";
            this.navBtnBackup.OptionsDropDown.BackColor = System.Drawing.Color.Empty;
            this.navBtnBackup.OwnerCollection = this.navCategorySystem.Items;
            this.navBtnBackup.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement1.Text = "Backup";
            tileItemElement1.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            this.navBtnBackup.Tile.Elements.Add(tileItemElement1);
            this.navBtnBackup.Tile.Name = "tileBarItem1";
            // 
            // navBtnRestore
            // 
            this.navBtnRestore.Caption = "Restore";
            this.navBtnRestore.Name = "navBtnRestore";
            this.navBtnRestore.OptionsDropDown.BackColor = System.Drawing.Color.Empty;
            this.navBtnRestore.OwnerCollection = this.navCategorySystem.Items;
            this.navBtnRestore.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement2.Text = "Restore";
            tileItemElement2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            this.navBtnRestore.Tile.Elements.Add(tileItemElement2);
            this.navBtnRestore.Tile.Name = "tileBarItem2";
            // 
            // navBtnRepair
            // 
            this.navBtnRepair.Caption = "Repair";
            this.navBtnRepair.Name = "navBtnRepair";
            this.navBtnRepair.OptionsDropDown.BackColor = System.Drawing.Color.Empty;
            this.navBtnRepair.OwnerCollection = this.navCategorySystem.Items;
            this.navBtnRepair.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement3.Text = "Repair";
            tileItemElement3.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            this.navBtnRepair.Tile.Elements.Add(tileItemElement3);
            this.navBtnRepair.Tile.Name = "tileBarItem3";
            // 
            // btnClose
            // 
            this.btnClose.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.btnClose.Caption = "";
            this.btnClose.Glyph = global::Esb.Properties.Resources.close_32x32;
            this.btnClose.Name = "btnClose";
            this.btnClose.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.btnClose_ElementClick);
            // 
            // tileNaveFiles
            // 
            this.tileNaveFiles.Caption = "Files";
            this.tileNaveFiles.Name = "tileNaveFiles";
            this.tileNaveFiles.OptionsDropDown.BackColor = System.Drawing.Color.Empty;
            this.tileNaveFiles.OwnerCollection = this.tileNavPane1.Categories;
            this.tileNaveFiles.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            tileItemElement4.Text = "Files";
            this.tileNaveFiles.Tile.Elements.Add(tileItemElement4);
            this.tileNaveFiles.Tile.Name = "tileBarItem2";
            // 
            // officeNavigation
            // 
            this.officeNavigation.AppearanceItem.Hovered.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.officeNavigation.AppearanceItem.Hovered.Options.UseFont = true;
            this.officeNavigation.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.officeNavigation.AppearanceItem.Normal.Options.UseFont = true;
            this.officeNavigation.AppearanceItem.Pressed.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.officeNavigation.AppearanceItem.Pressed.Options.UseFont = true;
            this.officeNavigation.AppearanceItem.Selected.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.officeNavigation.AppearanceItem.Selected.Options.UseFont = true;
            this.officeNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.officeNavigation.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.officeNavigation.Items.AddRange(new DevExpress.XtraBars.Navigation.NavigationBarItem[] {
            this.navBarHome});
            this.officeNavigation.Location = new System.Drawing.Point(0, 624);
            this.officeNavigation.MaximumSize = new System.Drawing.Size(0, 60);
            this.officeNavigation.MinimumSize = new System.Drawing.Size(0, 60);
            this.officeNavigation.Name = "officeNavigation";
            this.officeNavigation.Size = new System.Drawing.Size(1049, 60);
            this.officeNavigation.TabIndex = 1;
            this.officeNavigation.Text = "officeNavigationBar1";
            // 
            // navBarHome
            // 
            this.navBarHome.Name = "navBarHome";
            this.navBarHome.Text = "Projects";
            // 
            // ribbon
            // 
            this.ribbon.AutoSizeItems = true;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.btnHelp,
            this.btnSupportForum});
            this.ribbon.Location = new System.Drawing.Point(0, 40);
            this.ribbon.MaxItemId = 3;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowQatLocationSelector = false;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(1049, 145);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // btnHelp
            // 
            this.btnHelp.Caption = "View Help";
            this.btnHelp.Id = 1;
            this.btnHelp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.ImageOptions.Image")));
            this.btnHelp.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnHelp.ImageOptions.LargeImage")));
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHelp_ItemClick);
            // 
            // btnSupportForum
            // 
            this.btnSupportForum.Caption = "Forum";
            this.btnSupportForum.Id = 2;
            this.btnSupportForum.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnSupportForum.ImageOptions.Image")));
            this.btnSupportForum.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnSupportForum.ImageOptions.LargeImage")));
            this.btnSupportForum.Name = "btnSupportForum";
            this.btnSupportForum.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSupportForum_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.MergeOrder = 100;
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Help";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.btnHelp);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnSupportForum);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Support";
            // 
            // moduleContainer
            // 
            this.moduleContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleContainer.Location = new System.Drawing.Point(0, 185);
            this.moduleContainer.Name = "moduleContainer";
            this.moduleContainer.Size = new System.Drawing.Size(1049, 439);
            this.moduleContainer.TabIndex = 5;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1049, 684);
            this.Controls.Add(this.moduleContainer);
            this.Controls.Add(this.ribbon);
            this.Controls.Add(this.officeNavigation);
            this.Controls.Add(this.tileNavPane1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "ESB";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.tileNavPane1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.officeNavigation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleContainer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Navigation.TileNavPane tileNavPane1;
        private DevExpress.XtraBars.Navigation.OfficeNavigationBar officeNavigation;
        private DevExpress.Utils.Animation.TransitionManager transitionManager;
        private DevExpress.XtraBars.Navigation.NavigationBarItem navBarHome;
        private DevExpress.XtraBars.Navigation.NavButton navBtnFiles;
        private DevExpress.XtraBars.Navigation.TileNavCategory tileNaveFiles;
        private DevExpress.XtraBars.Navigation.NavButton btnClose;
        private DevExpress.XtraBars.Navigation.TileNavCategory navCategorySystem;
        private DevExpress.XtraBars.Navigation.TileNavItem navBtnRestore;
        private QuabeRa.Xaf.ModuleBase.Controls.ModuleContainer moduleContainer;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem btnHelp;
        private DevExpress.XtraBars.BarButtonItem btnSupportForum;
        private DevExpress.XtraBars.Navigation.TileNavItem navBtnBackup;
        private DevExpress.XtraBars.Navigation.TileNavItem navBtnRepair;
    }
}
