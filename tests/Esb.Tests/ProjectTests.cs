/*
 * Tests ProjectViewModel and the form library against a real MainForm, with no module around the
 * view model. The constructor starts TestSupport, builds the main form and opens 'my shop.esb' in
 * a temporary folder of its own; Dispose disposes the form and deletes the folder. Stored and
 * DataFile read a project file or the shared data file in a separate session, so assertions see
 * what was written to disk rather than the project's session; StoredProject does this for the open
 * project's SoftwareObject. Open prepares a view model the way a module does: main view model
 * first, then the file path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using DevExpress.Mvvm;
using DevExpress.Xpo;
using Esb.UI;
using Esb.UI.ViewModels;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Enums;
using QuabeRa.Data;
using QuabeRa.Data.Helper;
using QuabeRa.Model.Commands;
using QuabeRa.Model.Interfaces;
using QuabeRa.Model.ToolBox;
using QuabeRa.Model.ViewModels;
using Xunit;

namespace Esb.Tests
{
    /// <summary>A project's view model (given the main view model, then its file, as EnsureModuleViewModel does) and the form library.</summary>
    public class ProjectTests : IDisposable
    {
        /// <summary>
        /// The 'N' format gives 32 hex digits without hyphens, so each test instance gets a folder
        /// of its own.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "esb project " + Guid.NewGuid().ToString("N"));
        private readonly MainForm mainForm;
        private readonly MainViewModel main;
        private readonly ProjectViewModel project;

        public ProjectTests()
        {
            TestSupport.Start();
            mainForm = new MainForm();
            main = TestSupport.ViewModelOf(mainForm);
            project = Open("my shop.esb");
        }

        public void Dispose()
        {
            mainForm.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>Reads a file in a session of its own.</summary>
        internal static T Stored<T>(string path, Func<Session, T> read)
        {
            // The session is disposed once read returns, so read should take out the values it
            // needs; StoredProject(s => s) below is only compared with null.
            using (var session = ConnectionHelper.GetSession(path))
                return read(session);
        }

        internal static string DataFile
        {
            // The path of the default connection manager's session, the file the licence and
            // library tests read LicenseObject and library forms from.
            get { return DefaultConnectionManager.Instance.GetSession().Path; }
        }

        private T StoredProject<T>(Func<SoftwareObject, T> read)
        {
            // FindObject with null criteria gives the file's first SoftwareObject, or null once
            // the project has been deleted.
            return Stored(project.FileLocation, s => read(s.FindObject<SoftwareObject>(null)));
        }

        private ProjectViewModel Open(string name)
        {
            var opened = new ProjectViewModel();
            ((ISupportParentViewModel)opened).ParentViewModel = main;
            opened.Parameter = Path.Combine(folder, name);
            return opened;
        }

        private IFormModel Add(string type = "Grid")
        {
            // Drops a form of the given type at 0,0 and returns its model; GetForm gives the
            // FormObject behind it.
            return project.AddToolboxItem(new FormToolboxItem { FormType = type }, 0, 0);
        }

        [Fact]
        public void ANewFileGetsItsProjectThenSavesLoadsRollsBackAndDeletes()
        {
            // Opening a new file already wrote its SoftwareObject: the stored Oid matches before
            // any Save.
            Assert.Equal(((SoftwareObject)project.ViewModelObject).Oid, StoredProject(s => s.Oid));
            Add();
            // Cancel rolls the first form back, so the next Grid is named Grid1 again, as the
            // reload below expects.
            project.Cancel();
            Assert.Empty(((SoftwareObject)project.ViewModelObject).Forms);
            var customer = project.GetForm(Add());
            customer.Properties.Add(new FormPropertyObject(project.Session));
            project.RelationTool = RelationTypes.LeftJoin;
            // RelationTool is set before Connect; the reload shows one relation, whose child is
            // Detail1.
            project.Connect(project.SelectedForm, Add("Detail"));
            project.Save();

            // A second view model on the same file sees only what Save wrote: shape names in
            // order, the field's Id as the shape item's EditorId, and the relation.
            var reopened = Open("my shop.esb");
            Assert.Equal(new[] { "Grid1", "Detail1" }, reopened.Shapes.Select(s => s.Form.Name));
            Assert.Equal(customer.Properties[0].Id, reopened.Shapes[0].Model.Items.Single().EditorId);
            Assert.Equal("Detail1", reopened.Relations.Single().Child.Form.Name);
            reopened.Delete();
            Assert.True(reopened.IsDeleted());
            Assert.Null(StoredProject(s => s));
        }

        [Fact]
        public void RunSavesAndStartsTheViewerOnTheProjectWithItsImages()
        {
            var form = project.GetForm(Add());
            form.FormImage = new Bitmap(40, 40);
            form.FormImageName = "customer";
            // Run saves first, so NeedSave is false, and then starts the viewer as a separate
            // process.
            project.Run();
            Assert.False(project.NeedSave);

            string[] arguments = null;
            // Polls up to 100 times, 100 ms apart (about 10 seconds), for a process with an
            // argument ending in Desktop.exe and 'Datalocation=' plus this project's file; reading
            // /proc ties the test to Linux.
            for (int i = 0; i < 100 && arguments == null; i++, Thread.Sleep(100))
                arguments = Directory.GetDirectories("/proc").Select(CommandLine).FirstOrDefault(a => a.Any(x => x.EndsWith("Desktop.exe")) && a.Contains("Datalocation=" + project.FileLocation));
            // arguments[0] is the process id CommandLine puts first; the viewer is killed before
            // the asserts, so a failing assert leaves no process running.
            Process.GetProcessById(int.Parse(arguments[0])).Kill();
            Assert.Subset(new HashSet<string>(arguments), new HashSet<string> { "CanCustomize=True", "Test=True", "RepairDatabase=False", "RestoreDatabase=False", "Version=Trial" });
            // Substring(14) skips the 14 characters of 'ImageLocation=', leaving the image folder.
            var images = arguments.Single(a => a.StartsWith("ImageLocation=")).Substring(14);
            // The form's 40 by 40 bitmap is written twice: customer_32x32.png 32 pixels wide and
            // customer.png 16 wide.
            Assert.Equal(32, Image.FromFile(Path.Combine(images, "customer_32x32.png")).Width);
            Assert.Equal(16, Image.FromFile(Path.Combine(images, "customer.png")).Width);
        }

        /// <summary>A process's id, then its command line.</summary>
        private static string[] CommandLine(string process)
        {
            try
            {
                // /proc/<id>/cmdline holds the arguments separated by NUL characters; the folder
                // name and one more NUL go in front, so after Split the id is element 0. A folder
                // without that file, or a process that has ended, throws an IOException and gives
                // an empty array, which matches nothing.
                return (Path.GetFileName(process) + "\0" + File.ReadAllText(process + "/cmdline")).Split('\0');
            }
            catch (IOException)
            {
                return new string[0];
            }
        }

        [Fact]
        public void BuildNeedsTitleAndIconAndPacksTheSavedProjectWithTheViewer()
        {
            // The refusal without administrator rights can't be tested: the tests run as root.
            var software = (SoftwareObject)project.ViewModelObject;
            // A unique title gives the setup zip a name no earlier run left behind; with the title
            // but no icon, build stays disabled.
            software.SoftwareTitle = "Shop " + Guid.NewGuid().ToString("N");
            Assert.False(project.IsBuildEnabled());
            software.IconPath = "shop.ico";
            Assert.True(project.IsBuildEnabled());

            // Build saves the project and reports the 'ESB Setups' folder; the zip named after the
            // title must hold the project as TSsoftware.esb, Desktop.exe and its module.
            TestSupport.Answering(project.Build, TestSupport.Says("ESB Setups"));

            Assert.False(project.NeedSave);
            var setup = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ESB Setups", software.SoftwareTitle + ".zip");
            using (var zip = ZipFile.OpenRead(setup))
                Assert.Subset(new HashSet<string>(zip.Entries.Select(e => e.Name)), new HashSet<string> { "TSsoftware.esb", "Desktop.exe", "Esb.Desktop.Module.dll" });
            // The setup lands in the user's Documents folder, not the test folder, so it is
            // deleted here.
            File.Delete(setup);
        }

        [Fact]
        public void TrialLicenceIsKeptOnOkOnly()
        {
            var serial = Guid.NewGuid().ToString();
            // Cancel runs first: afterwards the stored serial differs (false == false); after OK
            // it equals the new one (true == true).
            foreach (var button in new[] { "Cancel", "OK" })
            {
                TestSupport.Answering(project.ShowTrial, TestSupport.Typing(button, serial));
                Assert.Equal(button == "OK", serial == Stored(DataFile, s => s.FindObject<LicenseObject>(null).ActivationSerial));
            }
        }

        [Fact]
        public void FormListsAreKeptOnOkOnly()
        {
            Add();
            var lists = new Dictionary<Action, Func<FormObject, int>>
            {
                { project.ShowHyperlinks, f => f.Hyperlinks.Count },
                { project.ShowBrowsers, f => f.Browser.Count },
                { project.ShowBanners, f => f.StaticImages.Count },
                { project.ShowTextCaptions, f => f.StaticTexts.Count },
            };
            // Saved first so the form exists in the file; the count is read from the file, so only
            // the dialog's own OK can make it 1.
            project.Save();
            foreach (var list in lists)
            {
                // Each dialog is opened twice, Add then Cancel and Add then OK, so exactly one
                // entry must be stored: 1, not 0 or 2.
                foreach (var button in new[] { "Cancel", "OK" })
                    TestSupport.Answering(list.Key, form => TestSupport.Press("Add")(form) && TestSupport.Press(button)(form));
                Assert.Equal(1, StoredProject(s => list.Value(s.Forms[0])));
            }
        }

        [Fact]
        public void AddFormToLibraryStoresACaptionedCopyThatDropsIntoProjectsWithItsFields()
        {
            project.GetForm(Add()).Properties.Add(new FormPropertyObject(project.Session) { PropertyName = "Total" });
            var caption = Guid.NewGuid().ToString();
            // After Cancel no library item has the caption; after OK exactly one does, with an
            // empty Name and the form's field copied into the data file.
            TestSupport.Answering(project.AddFormToLibrary, TestSupport.Typing("Cancel", caption));
            Assert.DoesNotContain(main.LibraryItems, f => f.Caption == caption);
            TestSupport.Answering(project.AddFormToLibrary, TestSupport.Typing("OK", caption));
            var item = main.LibraryItems.Single(f => f.Caption == caption);
            Assert.Equal("", item.Name);
            Assert.Equal("Total", Stored(DataFile, s => s.GetObjectByKey<FormObject>(item.Oid).Properties.Single().PropertyName));

            var other = Open("other.esb");
            // Dropping the library item into a second project copies the form into that project's
            // session, named Grid1 there, with the field as the shape's one item.
            var model = other.AddToolboxItem(new LibraryToolboxItem { LibraryId = item.Id }, 0, 0);
            var form = other.GetForm(model);
            Assert.Equal(new object[] { other.Session, "Grid1", form.Properties.Single().Id, "Total" }, new object[] { form.Session, form.Name, model.Items.Single().EditorId, model.Items[0].Name });
        }

        [Fact]
        public void TheLibraryGalleryShowsTheLibraryRenamesOnOkOnlyAndRemovesFromTheDataFile()
        {
            var gallery = new FormLibraryGalleryViewModel(main.LibraryService);
            var form = new FormObject(main.LibraryItems.Session) { Caption = "Address" };
            main.LibraryService.AddForm(form);
            // item finds the gallery entry by the form's Id; stored reads the caption from the
            // data file, or null once the form is gone.
            Func<LibraryToolboxItem> item = () => gallery.GalleryItems.OfType<LibraryToolboxItem>().SingleOrDefault(i => i.LibraryId == form.Id);
            Func<string> stored = () => Stored(DataFile, s => s.GetObjectByKey<FormObject>(form.Oid)?.Caption);
            foreach (var button in new[] { "Cancel", "OK" })
            {
                // Cancel leaves 'Address' in the data file, the gallery entry and the form; after
                // OK all three read 'Street'.
                TestSupport.Answering(() => gallery.RenameItem(item()), TestSupport.Typing(button, "Street"));
                Assert.Equal(button == "OK" ? "Street" : "Address", stored());
                Assert.Equal(stored(), item().Caption);
                Assert.Equal(stored(), form.Caption);
            }
            // Removing takes the entry out of the gallery and the form out of the data file.
            gallery.RemoveItem(item());
            Assert.Null(item());
            Assert.Null(stored());
        }

        [Fact]
        public void GalleriesOfferEachFormTypeTheTrialGrantsOnce()
        {
            // Both form galleries list the same five types in this order; the document gallery
            // lists none.
            var standard = new[] { "Detail", "Grid", "ListDetail", "Modal", "Report" };
            Assert.Equal(standard, new FormGalleryViewModel().GalleryItems.Select(i => i.FormType));
            Assert.Equal(standard, new ExpressGalleryViewModel().GalleryItems.Select(i => i.FormType));
            Assert.Empty(new DocumentGalleryViewModel().GalleryItems);
        }

        [Fact]
        public void ToolsConnectTheNextTwoFormsClickedAndRemovingAFormTakesItsRelations()
        {
            // CanExecute is false with one form and true once a second one is added.
            var oneToOne = new EnableOneToOneCommand(project);
            var customer = Add();
            Assert.False(oneToOne.CanExecute());
            var order = Add("Detail");
            // Execute arms a tool and the next two forms selected use it up: a relation is made
            // and RelationTool goes back to null.
            foreach (var tool in new RelationToolCommandBase[] { oneToOne, new EnableOneToManyCommand(project), new EnableManyToManyCommand(project) })
            {
                Assert.True(tool.CanExecute());
                tool.Execute();
                project.SelectForm(customer);
                project.SelectForm(order);
                Assert.Null(project.RelationTool);
            }
            // One-to-one gives Inner, one-to-many LeftJoin and many-to-many Intersect, each with
            // Grid1 as parent and Detail1 as child.
            Assert.Equal(new[] { "Grid1 Inner Detail1", "Grid1 LeftJoin Detail1", "Grid1 Intersect Detail1" },
                project.Relations.Select(r => r.Relation.ParentForm.Name + " " + r.Relation.RelationalType + " " + r.Relation.ChildForm.Name));

            // FindForm with 'grid' must select Grid1, so the remove command takes it and its three
            // relations, leaving only Detail1.
            project.FindForm("grid");
            new FormRemoveCommand(project).Execute();
            var software = (SoftwareObject)project.ViewModelObject;
            Assert.Equal("Detail1", software.Forms.Single().Name);
            Assert.Empty(software.FormRelations);
        }

        [Fact]
        public void DesignerDialogsAreKeptOnOkOnlyAndCommandsNeedASelectedFormOrField()
        {
            var model = Add();
            var form = project.GetForm(model);
            foreach (var button in new[] { "Cancel", "OK" })
            {
                // Both dialogs run twice: Cancel changes neither the form name (still Grid1) nor
                // the fields; OK renames the form Customer and adds the one field, Street.
                TestSupport.Answering(project.EditForm, TestSupport.Typing(button, "Customer"));
                TestSupport.Answering(project.AddEditor, TestSupport.Typing(button, "Street"));
                Assert.Equal(button == "OK" ? "Customer" : "Grid1", form.Name);
            }
            var field = form.Properties.Single();
            // A new field is visible in detail, list and list lookup, and shows up as the shape's
            // item.
            Assert.Equal(new object[] { "Street", true, true, true }, new object[] { field.PropertyName, field.VisibleInDetail, field.VisibleInList, field.VisibleInListLookup });
            Assert.Equal("Street", model.Items.Single().Name);

            var commands = new QuabeRa.Commands.ICommand[] { new FormEditCommand(project), new EditorEditCommand(project) };
            Func<string> enabled = () => string.Join(" ", commands.Select(c => c.CanExecute()));
            // Form editing needs a selected form and editor editing also a selected editor: 'False
            // False', then 'True False', then 'True True'.
            project.SelectForm(null);
            Assert.Equal("False False", enabled());
            project.SelectForm(model);
            Assert.Equal("True False", enabled());
            project.SelectEditor(model, model.Items[0]);
            Assert.Equal("True True", enabled());

            var zoomIn = new ZoomInCommand(project);
            // Zooms in until CanExecute turns false, at most 20 times so the loop always ends; the
            // zoom must then be at MaxZoom.
            for (int i = 0; i < 20 && zoomIn.CanExecute(); i++)
                zoomIn.Execute();
            Assert.Equal(ModelViewModelBase.MaxZoom, project.Zoom);
        }
    }
}
