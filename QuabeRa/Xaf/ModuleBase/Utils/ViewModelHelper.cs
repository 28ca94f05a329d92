using DevExpress.Mvvm;
using QuabeRa.Xaf.ModuleBase.Interfaces;

namespace QuabeRa.Xaf.ModuleBase.Utils
{
    public static class ViewModelHelper
    {
        /// <summary>
        /// Gives the module's view model its parent view model and its parameter (its
        /// OnParameterChanged runs), then lets the module know (OnParentViewModelAttached).
        /// </summary>
        public static void EnsureModuleViewModel(IModule module, object parentViewModel, object parameter)
        {
            var child = module.ViewModel as ISupportParentViewModel;
            if (child != null)
            {
                child.ParentViewModel = parentViewModel;
            }

            var target = module.ViewModel as ISupportParameter;
            if (target != null)
            {
                target.Parameter = parameter;
            }

            module.OnParentViewModelAttached();
        }
    }
}
