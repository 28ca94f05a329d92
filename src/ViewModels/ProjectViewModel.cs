/*
 * Edits one project file. OnParameterChanged takes the file path, loads the file's SoftwareObject
 * (or creates one if there is none) and hands it to the base view model. Run and Build first save
 * pending changes and export form icons, then either start Desktop.exe in test mode against the
 * file or copy the file into a build folder and run the installation builder. The hyperlink,
 * browser, banner and text caption dialogs each open their own session on the same file and commit
 * only when the user confirms. Many members reach the parent MainViewModel, so ParentViewModel
 * must hold one before they are called.
 */
namespace Esb.UI.ViewModels {
    using DevExpress.Xpo;
    using Esb.UI.Builder;
    using Esb.UI.Controls;
    using Esb.UI.Interfaces;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using QuabeRa.Core.Base;
    using QuabeRa.Core.Settings;
    using QuabeRa.Data.Helper;
    using QuabeRa.Installation;
    using QuabeRa.Installation.Helper;
    using QuabeRa.Model.Controls;
    using QuabeRa.Model.Interfaces;
    using QuabeRa.Model.Models;
    using QuabeRa.Model.ViewModels;
    using QuabeRa.Model.Visuals;
    using QuabeRa.Utils;
    using QuabeRa.Utils.Events;
    using QuabeRa.Xaf.ModuleBase.Interfaces;

    public class ProjectViewModel : ModelViewModelBase, IProjectViewModel, IModuleViewModel, ISchemaViewModel, DevExpress.Mvvm.ISupportParentViewModel {
        /// <summary>
        /// The cast uses "as", so this is null when ParentViewModel is unset or of another type,
        /// and any member that goes through it then throws NullReferenceException.
        /// </summary>
        private MainViewModel mainViewModel {
            get { return this.ParentViewModel as MainViewModel; }
        }

        public ProjectViewModel() {
        }

        /// <summary>
        /// Path of the project database. OnParameterChanged sets it; Run passes it as the data
        /// location, Build copies it, and the Show* dialogs open sessions on it.
        /// </summary>
        public string FileLocation { get; set; }

        public DevExpress.Xpo.XPCollection<QuabeRa.Core.BusinessObjects.FormObject> LibraryItems {
            get { return this.mainViewModel.LibraryItems; }
        }

        /// <summary>
        /// softwareProject is only assigned in OnParameterChanged, so reading this earlier throws.
        /// </summary>
        public string ObjectId {
            get { return this.softwareProject.Id; }
        }

        public object ViewModelObject {
            get { return this.softwareProject; }
        }

        public object ParentViewModel { get; set; }

        /// <summary>
        /// Discards everything uncommitted in the base view model's session, not in the separate
        /// sessions opened by the Show* dialogs.
        /// </summary>
        public void Cancel() {
            this.Session.RollbackTransaction();
        }

        /// <summary>
        /// The deleting event goes out while the object still exists. Its type is read before
        /// Session.Delete so that the deleted event can still name it after the object is gone.
        /// </summary>
        public void Delete() {
            EventPublisher.SendEvent(new DeletingObjectEvent(this.ViewModelObject));

            var type = this.ViewModelObject.GetType();
            this.Session.Delete(this.ViewModelObject);
            this.Session.CommitTransaction();

            EventPublisher.SendEvent(new DeletedObjectEvent(type));
        }

        /// <summary>
        /// True once the object is marked for deletion in this session, even before a commit.
        /// </summary>
        public bool IsDeleted() {
            return this.Session.IsObjectToDelete(this.ViewModelObject);
        }

        public void ShowTrial() {
            var control = new TrialControl(this.softwareProject);
            this.mainViewModel.ShowMessage(control);
        }

		/// <summary>
		/// Run is never disabled, unlike Build.
		/// </summary>
		public bool IsRunEnabled() {
			return true;
		}

        public void Run() {
            // Saving first lets the launched process read the current data from FileLocation.
            if(NeedSave)
                this.Save();

            var imgPath = BuildHelper.GetUniqueBuilderPath;
            this.CreateImageDirectory(imgPath);

            Process proc = new Process();

            // These settings open the project in test mode with customizing allowed, and with no
            // database repair or restore.
            var set = new SoftwareSetting();
            set.Datalocation = this.FileLocation;
            set.CanCustomize = true;
            set.ImageLocation = imgPath;
            set.Version = TypeRepository.GetItem<QuabeRa.Core.Interfaces.ISystem>().SoftwareVersion;
            set.RepairDatabase = false;
            set.RestoreDatabase = false;
            set.Test = true;

            proc.StartInfo.FileName = Path.Combine(Application.StartupPath, @"Desktop.exe");
            // Windows Vista and later report major version 6 or higher; there the "runas" verb
            // asks for elevated rights.
            if(Environment.OSVersion.Version.Major >= 6)
                proc.StartInfo.Verb = "runas";
            
            // The settings object is turned into the command line that Desktop.exe receives.
            proc.StartInfo.Arguments = SoftwareSetting.GetStringArguments(set);
            proc.Start();
        }

        public bool IsBuildEnabled() {
            // Build needs a loaded project with both IconPath and SoftwareTitle non-empty; a title
            // with an empty IconPath gives false.
            if(this.softwareProject == null)
                return false;

            if(!string.IsNullOrEmpty(this.softwareProject.IconPath) && !string.IsNullOrEmpty(this.softwareProject.SoftwareTitle))
                return true;

            return false;
        }

        public void Build() {
            // Without the administrator role the user only sees a message box and nothing is
            // built.
            if(!InstallationBuilder.CheckAdminRole()) {
				DevExpress.XtraEditors.XtraMessageBox.Show("Build process can only be ran as Administrator", "Permission Error");
                return;
            }

            if(this.NeedSave)
                this.Save();

            var detail = new EsbInstallationDetail(this.softwareProject);
            // Form icons go into an "images" folder inside the build path.
            var path = Path.Combine(detail.BuildPath, "images");
            this.CreateImageDirectory(path);

            var dbFile = Path.Combine(detail.BuildPath, "TSsoftware.esb");
            // With two arguments, File.Copy does not overwrite, so it throws IOException if the
            // database file already exists in the build path.
            File.Copy(this.FileLocation, dbFile);

            var builder = new EsbInstallationBuilder(detail);
            builder.BuildSoftware(false);
        }

        /// <summary>
        /// The caption dialog is shown before the item is added, so the library stores whatever the
        /// user entered there; Cancel adds nothing.
        /// </summary>
        public void AddFormToLibrary() {
            var selected = this.GetForm(this.SelectedForm);
            if(selected != null) {
                // The item is created before the dialog so the caption control can edit it. It is
                // only added to the library on OK.
                var libItem = this.mainViewModel.LibraryService.CreateLibraryItem(selected);
                var control = new LibraryCaptionControl();
                control.Initialize(libItem);

                if(this.mainViewModel.ShowMessage(control) == System.Windows.Forms.DialogResult.OK)
                    this.mainViewModel.LibraryService.AddForm(libItem);
            }
        }

        protected override QuabeRa.Core.BusinessObjects.FormObject GetNewFormObject(QuabeRa.Model.Interfaces.IFormModel container, Session uow) {
            // If the container is not a FormShape, shape is null and reading LibraryId throws.
            var shape = this.GetFormContainer(container) as FormShape;

            QuabeRa.Core.BusinessObjects.FormObject formObj;
            // An empty LibraryId gives a blank form. Otherwise the library form is cloned into uow
            // with its name cleared, and each cloned property adds an EditorModel to the container
            // carrying the editor description, the property name and the property Id.
            if(string.IsNullOrEmpty(shape.LibraryId)) {
                formObj = new QuabeRa.Core.BusinessObjects.FormObject(uow);
            } else {
                formObj = this.mainViewModel.LibraryService.Clone(shape.LibraryId, uow);
                formObj.Name = "";
                foreach(var p in formObj.Properties) {
                    var editModel = new EditorModel();
                    editModel.Editor = p.PropertyEditor.GetDescription();
                    editModel.Name = p.PropertyName;
                    editModel.EditorId = p.Id;

                    container.AddItem(editModel);
                }
            }            
            return formObj;
        }

        /// <summary>
        /// Only forms with an image are written, and the folder is created on the first one. For
        /// FormImageName "Orders" this writes Orders_32x32.png at 32x32 and Orders.png at 16x16.
        /// </summary>
        private void CreateImageDirectory(string imagePath) {
            foreach(var form in this.softwareProject.Forms) {
                if(form.FormImage != null) {
                    var image = new Bitmap(form.FormImage, new Size(32, 32));
                    var image2 = new Bitmap(form.FormImage, new Size(16, 16));
                    if(!Directory.Exists(imagePath))
                        Directory.CreateDirectory(imagePath);

                    image.Save(Path.Combine(imagePath, form.FormImageName + "_32x32.png"));
                    image2.Save(Path.Combine(imagePath, form.FormImageName + ".png"));
                    image.Dispose();
                    image2.Dispose();
                }
            }
        }

        public void ShowHyperlinks() {
            // Nothing happens when no form is selected.
            var selected = this.GetForm(this.SelectedForm);
            if(selected != null) {
                // A separate session on FileLocation lets the dialog's edits commit without
                // touching the view model's session. The form is looked up again by Oid so that it
                // belongs to this session.
                using(var uow = ConnectionHelper.GetSession(this.FileLocation)) {
                    var form = uow.FindObject<QuabeRa.Core.BusinessObjects.FormObject>(new DevExpress.Data.Filtering.BinaryOperator("Oid", selected.Oid));
                    var control = new StaticHyperlinkListControl();
                    control.Initialize(form);

                    // If the dialog does not return OK, the session is disposed without a commit
                    // and the edits are lost.
                    if(mainViewModel.ShowMessage(control) == System.Windows.Forms.DialogResult.OK) {
                        uow.Save(form);
                        uow.CommitChanges();
                    }
                    // The connection is closed and the session disposed explicitly, and the using
                    // block disposes it once more on exit.
                    uow.Connection.Close();
                    uow.Dispose();
                }
            }
        }

        /// <summary>
        /// Uses the same separate-session and commit-on-OK pattern as ShowHyperlinks, with the
        /// browser list control.
        /// </summary>
        public void ShowBrowsers() {
            var selected = this.GetForm(this.SelectedForm);
            if(selected != null) {
                using(var uow = ConnectionHelper.GetSession(this.FileLocation)) {
                    var form = uow.FindObject<QuabeRa.Core.BusinessObjects.FormObject>(new DevExpress.Data.Filtering.BinaryOperator("Oid", selected.Oid));
                    var control = new StaticBrowserListControl();
                    control.Initialize(form);

                    if(mainViewModel.ShowMessage(control) == System.Windows.Forms.DialogResult.OK) {
                        uow.Save(form);
                        uow.CommitChanges();
                    }
                    uow.Connection.Close();
                    uow.Dispose();
                }
            }
        }

        /// <summary>
        /// Uses the same pattern as ShowHyperlinks, with the image list control.
        /// </summary>
        public void ShowBanners() {
            var selected = this.GetForm(this.SelectedForm);
            if(selected != null) {
                using(var uow = ConnectionHelper.GetSession(this.FileLocation)) {
                    var form = uow.FindObject<QuabeRa.Core.BusinessObjects.FormObject>(new DevExpress.Data.Filtering.BinaryOperator("Oid", selected.Oid));
                    var control = new StaticImageListControl();
                    control.Initialize(form);

                    if(mainViewModel.ShowMessage(control) == System.Windows.Forms.DialogResult.OK) {
                        uow.Save(form);
                        uow.CommitChanges();
                    }
                    uow.Connection.Close();
                    uow.Dispose();
                }
            }
        }

        /// <summary>
        /// Uses the same pattern as ShowHyperlinks, with the text list control.
        /// </summary>
        public void ShowTextCaptions() {
            var selected = this.GetForm(this.SelectedForm);
            if(selected != null) {
                using(var uow = ConnectionHelper.GetSession(this.FileLocation)) {
                    var form = uow.FindObject<QuabeRa.Core.BusinessObjects.FormObject>(new DevExpress.Data.Filtering.BinaryOperator("Oid", selected.Oid));
                    var control = new StaticTextListControl();
                    control.Initialize(form);

                    if(mainViewModel.ShowMessage(control) == System.Windows.Forms.DialogResult.OK) {
                        uow.Save(form);
                        uow.CommitChanges();
                    }
                    uow.Connection.Close();
                    uow.Dispose();
                }
            }
        }

        protected override void OnParameterChanged(object parameter) {
            // Only a string parameter is handled and other types are ignored. A null parameter
            // throws at GetType.
            if(parameter.GetType() == typeof(string)) {
                this.FileLocation = parameter as string;
                // The session has LockingOption None, which turns off XPO's optimistic locking
                // checks.
                var uow = ConnectionHelper.GetSession(this.FileLocation, true);
                uow.LockingOption = DevExpress.Xpo.LockingOption.None;
                // A null criteria returns the first SoftwareObject in the file. For a file without
                // one, a new one is created and the NeedSave check below saves it.
                var owner = uow.FindObject<QuabeRa.Core.BusinessObjects.SoftwareObject>(null);
                if(owner == null)
                    owner = new QuabeRa.Core.BusinessObjects.SoftwareObject(uow);

                this.softwareProject = owner;
                this.Initialize(owner);
                if(this.NeedSave)
                    this.Save();

                // Bindings are told that the underlying object has changed.
                this.RaisePropertyChanged("ViewModelObject");
            }
        }

        /// <summary>
        /// Dialogs from the base class are shown through the main view model.
        /// </summary>
        protected override DialogResult ShowMessage(UserControl control) {
            return this.mainViewModel.ShowMessage(control);
        }

        /// <summary>
        /// Does nothing: the sessions in OnParameterChanged and the base are not released here.
        /// </summary>
        public void Dispose() {}

        /// <summary>
        /// The explicit interface member forwards to the base implementation of IsNew.
        /// </summary>
        bool IModuleViewModel.IsNew() {
            return base.IsNew();
        }
    }
}
