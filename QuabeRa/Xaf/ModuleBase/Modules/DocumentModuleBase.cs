using System.Windows.Forms;
using DevExpress.Mvvm;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.ViewModels;

namespace QuabeRa.Xaf.ModuleBase.Modules
{
    /// <summary>
    /// A module that is its own control. The constructor builds the controls (InitializeModule)
    /// and then attaches the view model (OnViewModelAttached).
    /// </summary>
    public class DocumentModuleBase : UserControl, IModule
    {
        private readonly object viewModel;

        private bool disposed;

        protected DocumentModuleBase(object viewModel)
        {
            InitializeModule();

            this.viewModel = viewModel;
            OnViewModelAttached();
        }

        public object ViewModel
        {
            get { return viewModel; }
        }

        public string Caption { get; set; }

        protected virtual void InitializeModule()
        {
        }

        protected virtual void OnViewModelAttached()
        {
        }

        /// <summary>
        /// Runs once the view model has its parent view model (ViewModelHelper.EnsureModuleViewModel).
        /// </summary>
        protected virtual void OnParentViewModelAttached()
        {
        }

        void IModule.OnParentViewModelAttached()
        {
            OnParentViewModelAttached();
        }

        /// <summary>
        /// Runs once, when the module is disposed.
        /// </summary>
        protected virtual void OnDisposing()
        {
        }

        /// <summary>
        /// The main view model (the view model's parent) raises ModuleClosed with this control,
        /// then the module is disposed.
        /// </summary>
        public void Close()
        {
            var parent = viewModel as ISupportParentViewModel;
            var main = parent == null ? null : parent.ParentViewModel as MainViewModelBase;
            if (main != null)
            {
                main.OnModuleClosed(this);
            }

            Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !disposed)
            {
                disposed = true;
                OnDisposing();
            }
            base.Dispose(disposing);
        }
    }
}
