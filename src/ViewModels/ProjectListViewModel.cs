/*
 * Manages the list of project files: creating, editing, copying, opening and repairing them. Each
 * action works on SelectedItem and shows dialogs through the parent MainViewModel, so
 * ParentViewModel must be one. A confirmed new or copied project is added to the shared
 * collection, saved and then opened through OpenModule. OpenModule reuses a module already
 * registered for the project's location, or builds, upgrades and registers a new one.
 */
using System;
using System.IO;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Esb.UI.Controls;
using Esb.UI.Helper;
using Esb.UI.Interfaces;
using Esb.UI.Modules;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Data;
using QuabeRa.Data.Helper;
using QuabeRa.Utils;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.Utils;
using QuabeRa.Xaf.ModuleBase.ViewModels;

namespace Esb.UI.ViewModels
{
    public class ProjectListViewModel : DocumentListBaseViewModel<ProjectObject>, IListViewModel
    {
        private object selectedItem;

        #region Cons

        public ProjectListViewModel()
        {
        }
        #endregion
        #region Private Properties

        protected MainViewModel MainViewModel
        {
            // Returns null when the parent is not a MainViewModel.
            get { return this.ParentViewModel as MainViewModel; }
        }

        private XPCollection<ProjectObject> ProjectObjects
        {
            get
            {
                return this.ViewModelObjects;
            }
        }
        #endregion

        #region Methods

        public void New()
        {
            // The project is created in the list's own session, so Save stores it with the others.
            var newProj = new ProjectObject(this.ProjectObjects.Session);
            var properties = new ProjectControl();
            properties.Initialize(newProj);

            if (MainViewModel.ShowMessage(properties) == System.Windows.Forms.DialogResult.OK)
            {
                // A confirmed dialog with no location chosen ends here, and the project is neither
                // added nor opened.
                if (string.IsNullOrEmpty(newProj.Location))
                {
                    return;
                }

                this.ProjectObjects.Add(newProj);

                Save();

                OpenModule(newProj);
            }
        }

        public void OpenDetail()
        {
            if (SelectedItem != null)
            {
                var properties = new ProjectControl();
                properties.Initialize(SelectedItem as ProjectObject);
                // Editing happens on the selected object itself. OK saves those edits, and any
                // other result reloads the object to discard them.
                if (MainViewModel.ShowMessage(properties) == System.Windows.Forms.DialogResult.OK)
                {
                    Save();
                }
                else
                {
                    ((ProjectObject)SelectedItem).Reload();
                }
            }

        }

        public void Open()
        {
            if (SelectedItem != null)
            {
                var proj = (ProjectObject)SelectedItem;

                if (proj != null)
                    OpenModule(proj);
            }
        }

        public void SaveAs()
        {
            var proj = (ProjectObject)SelectedItem;

            var newProj = new ProjectObject(this.ProjectObjects.Session);
            // The copy takes the source name plus " Clone", so a project named Sales becomes Sales
            // Clone. The location is left for the user to pick.
            newProj.Name = proj.Name + " Clone";
            newProj.Description = proj.Description;
            newProj.Category = proj.Category;

            var properties = new ProjectControl();
            properties.Initialize(newProj);
            if (this.MainViewModel.ShowMessage(properties) == System.Windows.Forms.DialogResult.OK)
            {
                if (string.IsNullOrEmpty(newProj.Location))
                {
                    return;
                }

                // Copies the database file. A file already at the target is kept.
                if (File.Exists(newProj.Location))
                {
                    XtraMessageBox.Show("Project file already exists", "Save As Error");
                    return;
                }

                // The file is copied before the project is added, so a copy that throws leaves the
                // list unchanged.
                File.Copy(proj.Location, newProj.Location);

                using (var session = ConnectionHelper.GetSession(newProj.Location))
                {
                    // FindObject with no criteria returns a SoftwareObject from the copied
                    // database. A new installation GUID sets the copy apart from its source.
                    var obj = session.FindObject<SoftwareObject>(null);
                    obj.InstallationGUID = Guid.NewGuid();
                    session.Save(obj);
                    session.CommitTransaction();
                }

                this.ProjectObjects.Add(newProj);

                Save();

                OpenModule(newProj);
            }
        }

        private void OpenModule(ProjectObject project)
        {
            // A module already open for this location is shown as it is, with no caption change or
            // upgrade.
            var mod = ModuleRepository.GetForm(project.Location);

            if (mod == null)
            {
                mod = new ProjectModule();

                if (string.IsNullOrEmpty(project.Name))
                {
                    mod.Caption = "Untitled";
                }
                else
                {
                    mod.Caption = project.Name;
                }

                var fileInfo = new FileInfo(project.Location);
                // Contains matches any extension holding those letters, such as ".tsb". The
                // upgrade's returned path is stored on the project first, so the module is
                // registered under the updated location and later lookups by project.Location find
                // it.
                if (fileInfo.Extension.Contains("tsb"))
                {
                    project.Location = DefaultConnectionManager.UpdateDatabase(project.Location);
                    project.Session.Save(project);

                    var helper = new ProjectUpdateHelper();
                    helper.UpdateSoftware(project.Location);
                    project.Session.CommitTransaction();
                }

                ModuleRepository.Register(project.Location, mod);
                ViewModelHelper.EnsureModuleViewModel(mod, MainViewModel, project.Location);
            }

            MainViewModel.ShowModule(mod);
        }

        public void Repair()
        {
            if (SelectedItem != null)
            {
                var proj = (ProjectObject)SelectedItem;
                // A registered module means the project is open, so repair is refused until it is
                // closed.
                if (ModuleRepository.GetForm(proj.Location) != null)
                {
                    XtraMessageBox.Show("Please make sure the project is closed before repairing.", "Repair Error");
                }
                else
                {
                    try
                    {
                        if (!File.Exists(proj.Location))
                        {
                            XtraMessageBox.Show("Project file was not found", "Repair Error");
                            return;
                        }

                        SplashScreenManager.ShowDefaultWaitForm("Database Repair", "Please wait while repair runs...");

                        // Any exception from the repair is shown as a message instead of
                        // propagating.
                        TypeRepository.GetItem<IDatabaseTools>().RepairDatabase(proj.Location, "");

                        XtraMessageBox.Show("Repair was completed successfully");
                    }
                    catch (Exception ex)
                    {
                        XtraMessageBox.Show(ex.Message, "Repair Failed");
                    }
                    finally
                    {
                        // This runs on every exit from the try, including the early return for a
                        // missing file.
                        SplashScreenManager.CloseDefaultWaitForm();
                    }
                }
            }
        }
        #endregion

        #region Properties
        public bool IsItemSelected { get { return SelectedItem != null; } }

        public object SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                // Notifies only when a different object is set; assigning the same reference again
                // raises nothing.
                if (selectedItem != value)
                {
                    selectedItem = value;
                    RaisePropertyChanged("SelectedItem");
                }
            }
        }
        #endregion
    }
}
