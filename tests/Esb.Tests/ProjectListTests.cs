/*
 * Exercises the Projects list view model's commands, New, OpenDetail, SaveAs and Repair, answering
 * each dialog through TestSupport and then checking the stored project list, the project file and
 * ModuleRepository. Opening a project runs only until its diagram, so StopsAtTheDiagram wraps
 * those calls, expects that exception and lets the test check what was saved before it. Projects
 * casts the view model of List from MainFormTest; a test picks the project with SelectedItem
 * before running a command on it.
 */
using System;
using System.IO;
using Esb.UI.Modules;
using Esb.UI.ViewModels;
using Mono.Data.Sqlite;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Data.Helper;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.Utils;
using Xunit;

namespace Esb.Tests
{
    /// <summary>The Projects list. Opening a project stops at its WPF diagram, which Mono cannot load.</summary>
    public class ProjectListTests : MainFormTest
    {
        private ProjectListViewModel Projects => (ProjectListViewModel)List.ViewModel;

        private static void StopsAtTheDiagram(Action job)
        {
            // ThrowsAny also accepts subclasses; requiring WindowsFormsIntegration in the message
            // keeps any other failure from passing as the expected stop.
            var error = Assert.ThrowsAny<Exception>(job);
            Assert.Contains("WindowsFormsIntegration", error.Message);
        }

        [Fact]
        public void NewKeepsAProjectOnlyWithALocation()
        {
            var count = SavedProjects().Count;
            // OK with nothing typed adds no project: after this and the New below, the count rises
            // by one only, from count to count + 1.
            TestSupport.Answering(Projects.New, TestSupport.Press("OK"));
            var path = Path.Combine(Folder, "shop.esb");

            // Here the last value typed is the path, so this New saves the project, creates the
            // file with its SoftwareObject and registers a ProjectModule under that path, as the
            // asserts below check.
            StopsAtTheDiagram(() => TestSupport.Answering(Projects.New, TestSupport.Typing("OK", "Shop", "", "", path)));

            var saved = SavedProjects();
            Assert.Equal(count + 1, saved.Count);
            Assert.Contains(saved, p => p.Location == path);
            Assert.IsType<ProjectModule>(ModuleRepository.GetForm(path));
            using (var uow = ConnectionHelper.GetSession(path))
                Assert.NotNull(uow.FindObject<SoftwareObject>(null));
        }

        [Fact]
        public void OpenDetailKeepsChangesOnOkOnly()
        {
            var project = Store(Path.Combine(Folder, "shop.esb"));
            Projects.SelectedItem = project;
            // Cancel keeps the name Store gave, 'Shop'; only OK writes 'Corner shop', which
            // SavedProjects reads back by Oid.
            TestSupport.Answering(Projects.OpenDetail, TestSupport.Typing("Cancel", "Kiosk"));
            Assert.Equal("Shop", project.Name);

            TestSupport.Answering(Projects.OpenDetail, TestSupport.Typing("OK", "Corner shop"));

            Assert.Contains(SavedProjects(), p => p.Oid == project.Oid && p.Name == "Corner shop");
        }

        [Fact]
        public void SaveAsOpensACopyWithANewInstallationGuid()
        {
            var source = Path.Combine(Folder, "shop.esb");
            var guid = Guid.NewGuid();
            // Writes a SoftwareObject with a known GUID to the source file so the copy's GUID can
            // be compared with it.
            using (var uow = ConnectionHelper.GetSession(source, true))
            {
                new SoftwareObject(uow) { ProjectName = "Shop", InstallationGUID = guid };
                uow.CommitTransaction();
            }
            Projects.SelectedItem = Store(source);
            var copy = Path.Combine(Folder, "copy.esb");
            // Saving as the source's own path is refused with an 'already exists' message; only
            // the second attempt, to copy.esb, goes through.
            TestSupport.Answering(Projects.SaveAs, TestSupport.Typing("OK", "Shop copy", "", "", source), TestSupport.Says("already exists"));

            StopsAtTheDiagram(() => TestSupport.Answering(Projects.SaveAs, TestSupport.Typing("OK", "Shop copy", "", "", copy)));

            Assert.Contains(SavedProjects(), p => p.Location == copy);
            var opened = (SoftwareObject)((IModuleViewModel)ModuleRepository.GetForm(copy).ViewModel).ViewModelObject;
            Assert.Equal("Shop", opened.ProjectName);
            // ProjectName comes over from the source, while the GUID written above does not.
            Assert.NotEqual(guid, opened.InstallationGUID);
        }

        [Fact]
        public void RepairRefusesAnOpenProjectReportsAMissingFileAndRepairsAGoodOne()
        {
            var path = Path.Combine(Folder, "shop.esb");
            Projects.SelectedItem = Store(path);
            // No file exists at the path yet, so Repair reports it missing; opening the SQLite
            // connection below creates it.
            TestSupport.Answering(Projects.Repair, TestSupport.Says("Project file was not found"));

            // Deleted rows leave free pages, which the repair (a rebuild) drops.
            using (var connection = new SqliteConnection("Data Source=" + path))
            {
                connection.Open();
                // zeroblob(100000) fills about 100000 bytes of pages and deleting the row leaves
                // them free, so a repair must make the file smaller than size.
                new SqliteCommand("CREATE TABLE t(x); INSERT INTO t VALUES(zeroblob(100000)); DELETE FROM t", connection).ExecuteNonQuery();
            }
            var size = new FileInfo(path).Length;
            TestSupport.Answering(Projects.Repair, TestSupport.Says("Repair was completed"));
            Assert.True(new FileInfo(path).Length < size);

            using (var module = new ProjectModule())
            {
                // A module registered under the path counts as an open project, so Repair is
                // refused; the using block disposes the module afterwards.
                ModuleRepository.Register(path, module);
                TestSupport.Answering(Projects.Repair, TestSupport.Says("make sure the project is closed"));
            }
        }
    }
}
