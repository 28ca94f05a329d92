/*
 * Drives the main form's module handling: showing, switching and closing modules through the
 * navigation bar, the order in which ViewModelHelper.EnsureModuleViewModel prepares a module's
 * view model, when the build item is enabled, and the save prompt on closing. OpenProject builds
 * the ProjectModule the other tests use by giving its view model the main view model first and
 * then a project file path under Folder, the same parent-then-parameter order the probe test
 * checks. Form, Folder, List, Get, Store and SavedProjects come from MainFormTest, so every test
 * runs against that form and folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using Esb.UI;
using Esb.UI.Modules;
using Esb.UI.ViewModels;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Data.Helper;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.Modules;
using QuabeRa.Xaf.ModuleBase.Utils;
using Xunit;

namespace Esb.Tests
{
    /// <summary>Modules under MainForm; a ProjectModule skips the WPF diagram (OnParentViewModelAttached).</summary>
    public class ModuleTests : MainFormTest
    {
        private ProjectModule OpenProject()
        {
            // Parent is set before Parameter, the order the probe test below expects of
            // EnsureModuleViewModel; the module is returned without being shown.
            var module = new ProjectModule { Caption = "Shop" };
            ((ISupportParentViewModel)module.ViewModel).ParentViewModel = TestSupport.ViewModelOf(Form);
            ((ProjectViewModel)module.ViewModel).Parameter = Path.Combine(Folder, "shop.esb");
            return module;
        }

        [Fact]
        public void ShowingSwitchingAndClosingFollowTheNavigationBar()
        {
            var main = TestSupport.ViewModelOf(Form);
            var bar = Get<OfficeNavigationBar>(Form, "officeNavigation");
            var container = Get<Control>(Form, "moduleContainer");
            var log = new List<string>();
            // Each handler logs the event name with the sender's Caption, so every sender must be
            // an IModule; the list module logs as 'Projects'.
            EventHandler Log(string what) => (s, e) => log.Add(what + " " + ((IModule)s).Caption);
            main.ModuleAdded += Log("added");
            main.ModuleRemoved += Log("removed");
            main.ModuleTransitionCompleted += Log("shown");
            main.ModuleClosed += Log("closed");
            var project = OpenProject();

            main.ShowModule(project);
            // The bar's item for a module is found by its Tag, which holds the module itself, and
            // its text is the module's Caption.
            var item = bar.Items.Single(i => i.Tag == project);
            Assert.Equal("Shop", item.Text);
            // Clicking the first item switches to the Projects list and clicking Shop's item
            // switches back, each switch logging removed, added and shown.
            bar.Items[0].PerformClick();
            item.PerformClick();
            Assert.Same(container, project.Parent);
            // Closing drops Shop's item and shows the list again: the log gets 'added Projects',
            // 'shown Projects' and then 'closed Shop', with no 'removed Shop'.
            project.Close();

            Assert.DoesNotContain(bar.Items, i => i.Tag == project);
            Assert.Same(container, List.Parent);
            // MainForm's handler, added before the test's, shows the list inside ModuleClosed.
            Assert.Equal(new[] { "removed Projects", "added Shop", "shown Shop", "removed Shop", "added Projects", "shown Projects", "removed Projects", "added Shop", "shown Shop", "added Projects", "shown Projects", "closed Shop" }, log);
        }

        private class ProbeViewModel : ViewModelBase
        {
            public readonly List<string> Log = new List<string>();

            /// <summary>
            /// Each override records its hook in Log, so the test can read the order in which they
            /// were called.
            /// </summary>
            protected override void OnParentViewModelChanged(object parentViewModel) => Log.Add("parent");

            protected override void OnParameterChanged(object parameter) => Log.Add("parameter " + parameter);
        }

        private class ProbeModule : DocumentModuleBase
        {
            public ProbeModule() : base(new ProbeViewModel()) { }

            /// <summary>
            /// Writes to the probe view model's Log, so attaching is ordered against the view
            /// model's own hooks.
            /// </summary>
            protected override void OnParentViewModelAttached() => ((ProbeViewModel)ViewModel).Log.Add("attached");
        }

        [Fact]
        public void EnsureModuleViewModelSetsParentThenParameterThenAttaches()
        {
            var module = new ProbeModule();
            ViewModelHelper.EnsureModuleViewModel(module, TestSupport.ViewModelOf(Form), "shop.esb");
            Assert.Equal(new[] { "parent", "parameter shop.esb", "attached" }, ((ProbeViewModel)module.ViewModel).Log);
        }

        [Fact]
        public void BuildIsEnabledOnlyWithIconAndTitle()
        {
            using (var project = OpenProject())
            {
                var model = (ProjectViewModel)project.ViewModel;
                var software = (SoftwareObject)model.ViewModelObject;
                // The build item is looked up on the module and checked after each Save: the icon
                // alone leaves it disabled, the icon and the title enable it.
                var build = Get<BarItem>(project, "iBuildSetup");
                Assert.False(build.Enabled);
                software.IconPath = "shop.ico";
                model.Save();
                Assert.False(build.Enabled);
                software.SoftwareTitle = "Shop";
                model.Save();
                Assert.True(build.Enabled);
            }
        }

        [Fact]
        public void ClosingWithUnsavedChangesAsksAndYesSaves()
        {
            var path = Path.Combine(Folder, "shop.esb");
            var project = OpenProject();
            // Registering the module under its path lets disposing the form reach it with the
            // unsaved title; 'Yes' to the save prompt must write it, which a fresh session on the
            // file then reads.
            ModuleRepository.Register(path, project);
            ((SoftwareObject)((ProjectViewModel)project.ViewModel).ViewModelObject).SoftwareTitle = "Shop";
            TestSupport.Answering(Form.Dispose, TestSupport.Says("save changes", "Yes"));
            using (var uow = ConnectionHelper.GetSession(path))
                Assert.Equal("Shop", uow.FindObject<SoftwareObject>(null).SoftwareTitle);

            // The list's own changes are asked about too.
            Store(path).Name = "Unsaved";
            // Disposing a second MainForm with 'Yes' to the prompt must save the renamed list
            // entry, so SavedProjects returns it.
            TestSupport.Answering(new MainForm().Dispose, TestSupport.Says("save changes", "Yes"));
            Assert.Contains(SavedProjects(), p => p.Name == "Unsaved");
        }
    }
}
