using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.XtraEditors;
using QuabeRa.Utils.Events;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.Utils;

namespace QuabeRa.Xaf.ModuleBase.ViewModels
{
    /// <summary>
    /// The view model of the main window: shows one module at a time and keeps the modules that
    /// were shown until they close. Every event has the module's control as sender.
    /// </summary>
    public class MainViewModelBase : ViewModelBase, IMainViewModel, IEventListener<DeletingObjectEvent>
    {
        private readonly IMainForm mainForm;

        private readonly List<IModule> modules = new List<IModule>();

        private IModule currentModule;

        /// <summary>
        /// Raised each time a module becomes the shown one (the host attaches its control).
        /// </summary>
        public event EventHandler ModuleAdded;

        /// <summary>
        /// Raised for the module that was shown before, when another one is shown.
        /// </summary>
        public event EventHandler ModuleRemoved;

        public event EventHandler ModuleClosed;

        public event EventHandler ModuleTransitionCompleted;

        public MainViewModelBase(IMainForm mainForm)
        {
            this.mainForm = mainForm;
            WindowRepository.Register(mainForm);
            RegisterServices(mainForm);
        }

        protected virtual void RegisterServices(IMainForm mainForm)
        {
        }

        /// <summary>
        /// The module ShowMainModule shows.
        /// </summary>
        public IModule DefaultModule { get; set; }

        /// <summary>
        /// Inside the main form's transition (when it supports one): ModuleRemoved for the module
        /// shown before, ModuleAdded for this one; then ModuleTransitionCompleted. Showing the
        /// module that is already shown does nothing.
        /// </summary>
        public void ShowModule(IModule module)
        {
            if (module == null || module == currentModule)
            {
                return;
            }

            var transitions = mainForm as ISupportTransitions;
            if (transitions != null)
            {
                transitions.StartTransition();
            }

            var previous = currentModule;
            currentModule = module;
            if (!modules.Contains(module))
            {
                modules.Add(module);
            }

            if (previous != null)
            {
                Raise(ModuleRemoved, previous);
            }
            Raise(ModuleAdded, module);

            if (transitions != null)
            {
                transitions.EndTransition();
            }

            Raise(ModuleTransitionCompleted, module);
        }

        public void ShowMainModule()
        {
            ShowModule(DefaultModule);
        }

        /// <summary>
        /// Called by a closing module before it is disposed: forgets it and raises ModuleClosed.
        /// </summary>
        internal void OnModuleClosed(IModule module)
        {
            modules.Remove(module);
            if (currentModule == module)
            {
                currentModule = null;
            }

            Raise(ModuleClosed, module);
        }

        /// <summary>
        /// True when an open module has unsaved changes and the user answers Yes (asked once).
        /// </summary>
        public bool CheckSave()
        {
            if (!GetModuleViewModels().Any(c => c.NeedSave))
            {
                return false;
            }

            return XtraMessageBox.Show("Would you like to save changes?", "Confirmation", MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        /// <summary>
        /// Saves every open module whose view model needs it.
        /// </summary>
        public void Save()
        {
            foreach (var viewModel in GetModuleViewModels().Where(c => c.NeedSave))
            {
                viewModel.Save();
            }
        }

        public virtual DialogResult ShowMessage(UserControl control)
        {
            return DialogResult.None;
        }

        public virtual void CloseMessage()
        {
        }

        /// <summary>
        /// Closes the open module whose view model shows the object being deleted.
        /// </summary>
        public void OnEvent(DeletingObjectEvent e)
        {
            var module = modules.FirstOrDefault(c => c.ViewModel is IModuleViewModel && ((IModuleViewModel)c.ViewModel).ViewModelObject == e.Object);
            if (module != null)
            {
                module.Close();
            }
        }

        private List<IModuleViewModel> GetModuleViewModels()
        {
            return modules.Select(c => c.ViewModel).OfType<IModuleViewModel>().ToList();
        }

        private static void Raise(EventHandler handler, IModule module)
        {
            if (handler != null)
            {
                handler(module, EventArgs.Empty);
            }
        }
    }
}
