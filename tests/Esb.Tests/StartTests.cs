/*
 * UI-level tests that build the real MainForm against the shared data session and drive its
 * toolbar buttons, the data update and the error dialog. MainFormTest gives each test a started
 * environment, a temporary folder and a new form. On Dispose it rolls back the shared session so
 * uncommitted changes do not leak into the next test. TestSupport.Answering answers dialogs with
 * scripted responses in the order the dialogs appear, and reflection reaches private fields and a
 * private static method. Tests that stage files in the program's data folder delete them
 * afterwards, because every test shares that folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using Esb.UI;
using Esb.UI.Helper;
using Esb.UI.Module.Helper;
using Esb.UI.Modules;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Enums;
using QuabeRa.Core.Singletons;
using QuabeRa.Data;
using QuabeRa.Data.Helper;
using Xunit;

namespace Esb.Tests
{
    /// <summary>A main form and a folder for each test; the shared data session is left without changes.</summary>
    public abstract class MainFormTest : IDisposable
    {
        /// <summary>
        /// A temporary folder for each instance, deleted recursively in Dispose.
        /// </summary>
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "esb " + Guid.NewGuid().ToString("N"));
        protected readonly MainForm Form;

        protected MainFormTest()
        {
            TestSupport.Start();
            Directory.CreateDirectory(Folder);
            Form = new MainForm();
        }

        protected ListModule List => Get<ListModule>(Form, "listModule");

        public void Dispose()
        {
            // Rolls back anything a test left uncommitted in the shared session before the form is
            // disposed.
            DefaultConnectionManager.Instance.GetSession().RollbackTransaction();
            Form.Dispose();
            Directory.Delete(Folder, true);
        }

        /// <summary>A private field of the program's object.</summary>
        public static T Get<T>(object owner, string field)
        {
            // GetField returns null for an unknown name, so a misspelt field ends in a
            // NullReferenceException.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>A project stored in the data file.</summary>
        protected static ProjectObject Store(string location)
        {
            var session = DefaultConnectionManager.Instance.GetSession();
            var project = new ProjectObject(session) { Name = "Shop", Location = location };
            // Committing at once makes the project visible to a separate session, such as the one
            // SavedProjects opens.
            project.Save();
            session.CommitTransaction();
            return project;
        }

        /// <summary>The projects stored in the data file, read in a session of their own.</summary>
        public static List<ProjectObject> SavedProjects()
        {
            // A session of its own reads what is committed on disk, not what the shared session
            // has cached.
            using (var uow = ConnectionHelper.GetSession(EsbDataHelper.DataFile))
                return new XPCollection<ProjectObject>(uow).ToList();
        }
    }

    public class StartTests : MainFormTest
    {
        [Fact]
        public void MainFormShowsTheProjectListAsTrial()
        {
            // The title shows the trial edition because no registration exists.
            Assert.Equal("ESB Trial", Form.Text);
            Assert.Same(List, TestSupport.ViewModelOf(Form).DefaultModule);
            // The list module must both be the default module and sit inside moduleContainer.
            Assert.Same(Get<Control>(Form, "moduleContainer"), List.Parent);
        }

        [Fact]
        public void DataUpdatesRestoreBeforeRepairAndKeepTheMarkerOfAFailedRepair()
        {
            // At the start the data file is not open yet.
            DefaultConnectionManager.Instance.Connection.Close();
            LicenseSingleton.Instance.License.Session.Connection.Close();
            var good = Path.Combine(Folder, "good.esbx");
            File.Copy(EsbDataHelper.DataFile, good);
            var marker = Path.Combine(EsbDataHelper.EsbFolder, "esb.fix");
            // An empty marker file asks the next data update to run a repair.
            File.WriteAllText(marker, "");
            // Text written over the data file makes that repair fail.
            File.WriteAllText(EsbDataHelper.DataFile, "plain text");

            // The single dialog is answered No, and the marker must still exist after the failed
            // attempt.
            TestSupport.Answering(new EsbDataHelper().RunDataUpdates, TestSupport.Press("No"));
            Assert.True(File.Exists(marker));

            // With a backup staged, the restore runs first and the repair then works on the
            // restored good file. Both messages must appear in that order, after which the marker
            // and the staged backup are gone.
            File.Copy(good, Path.Combine(EsbDataHelper.EsbFolder, "backup.esbx"));
            TestSupport.Answering(new EsbDataHelper().RunDataUpdates, TestSupport.Says("restore was completed"), TestSupport.Says("Repair was completed"));
            Assert.False(File.Exists(marker));
            Assert.False(File.Exists(Path.Combine(EsbDataHelper.EsbFolder, "backup.esbx")));
        }

        [Fact]
        public void BackupCopiesTheDataFile()
        {
            var target = Path.Combine(Folder, "saved.esbx");
            // ChooseFile answers the save dialog with target, and the copy must match the data
            // file byte for byte.
            TestSupport.Answering(Get<ToolStripItem>(Form, "navBtnBackup").PerformClick, TestSupport.ChooseFile(target));
            Assert.Equal(File.ReadAllBytes(EsbDataHelper.DataFile), File.ReadAllBytes(target));
        }

        [Fact]
        public void RestoreStagesTheChosenBackup()
        {
            var source = Path.Combine(Folder, "saved.esbx");
            File.WriteAllText(source, "backup");
            var staged = Path.Combine(EsbDataHelper.EsbFolder, "backup.esbx");
            // The dialogs come in this order: confirm with Yes, pick the source file, then a
            // message mentioning a restart.
            TestSupport.Answering(Get<ToolStripItem>(Form, "navBtnRestore").PerformClick, TestSupport.Press("Yes"), TestSupport.ChooseFile(source), TestSupport.Says("restart"));
            Assert.Equal("backup", File.ReadAllText(staged));
            // The staged file is deleted so that later tests sharing the data folder do not
            // restore it.
            File.Delete(staged);
        }

        [Fact]
        public void RepairStagesItsMarker()
        {
            var marker = Path.Combine(EsbDataHelper.EsbFolder, "esb.fix");
            // The repair button only writes the marker and asks for a restart.
            TestSupport.Answering(Get<ToolStripItem>(Form, "navBtnRepair").PerformClick, TestSupport.Says("restart"));
            Assert.True(File.Exists(marker));
            File.Delete(marker);
        }

        [Fact]
        public void ShowErrorSavesTheWholeException()
        {
            // The exception is thrown and caught so that its stack trace names this method, which
            // the saved text must contain.
            var error = Record.Exception((Action)(() => throw new IOException("disk full", new InvalidOperationException("inner cause"))));
            var path = Path.Combine(Folder, "error.txt");

            // The first dialog shows the message and is answered Yes to save it, then the save
            // dialog receives path.
            TestSupport.Answering(() => ExceptionHelper.Instance.ShowError(error), TestSupport.Says("disk full", "Yes"), TestSupport.ChooseFile(path));

            var text = File.ReadAllText(path);
            Assert.Contains("System.IO.IOException: disk full", text);
            Assert.Contains("System.InvalidOperationException: inner cause", text);
            Assert.Contains(nameof(ShowErrorSavesTheWholeException), text);
        }

        [Fact]
        public void RegistrationIsRefusedAndTheCopyStaysTrial()
        {
            // OfferRegistration is private and static in Esb.UI.Program, so reflection finds it by
            // name.
            var offer = typeof(MainForm).Assembly.GetType("Esb.UI.Program").GetMethod("OfferRegistration", BindingFlags.NonPublic | BindingFlags.Static);

            // A key is typed into the Register prompt, and a refusal message must follow.
            TestSupport.Answering(() => offer.Invoke(null, new object[] { TestSupport.Licence }), TestSupport.Typing("Register", "buyer@example.com"), TestSupport.Says("Registration failed"));

            Assert.False(TestSupport.Licence.IsRegistered);
            Assert.Equal(SoftwareVersion.Trial, TestSupport.Licence.SoftwareVersion);
        }
    }
}
