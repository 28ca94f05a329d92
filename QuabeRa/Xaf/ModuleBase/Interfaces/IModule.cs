using System;

namespace QuabeRa.Xaf.ModuleBase.Interfaces
{
    /// <summary>
    /// A screen shown by the main view model. The module itself is the control that is shown.
    /// </summary>
    public interface IModule : IDisposable
    {
        object ViewModel { get; }

        string Caption { get; set; }

        /// <summary>
        /// Raises ModuleClosed on the main view model and disposes the module.
        /// </summary>
        void Close();

        void OnParentViewModelAttached();
    }
}
