/*
 * Main view model that supplies the flyout and form-library services and shows dialogs through the
 * flyout. It registers with EventPublisher when it is built and unregisters only in Dispose, so
 * Dispose must run for the listener to be released. LibraryService and LibraryItems resolve the
 * registered library on each access.
 */
using Esb.UI.Interfaces;
using System;
using System.Windows.Forms;
using QuabeRa.Data;
using QuabeRa.Utils.Events;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.Services;
using QuabeRa.Xaf.ModuleBase.ViewModels;

namespace Esb.UI.ViewModels
{
    /// <summary>
    /// Main View Model
    /// </summary>
    public class MainViewModel : MainViewModelBase, IDisposable
    {
        #region Cons
        public MainViewModel(IMainForm mainModule)
            : base(mainModule)
        {
            EventPublisher.RegisterListener(this);
        }
        #endregion

        #region Init Services

        protected override void RegisterServices(IMainForm mainModule)
        {
            ServiceContainer.RegisterService(new FlyoutService(mainModule), false);
            // The library gets this view model, so its rename dialog comes back through
            // ShowMessage and the flyout registered just above.
            ServiceContainer.RegisterService(new FormLibraryService(DefaultConnectionManager.Instance.GetSession(), this), false);
            base.RegisterServices(mainModule);
        }
        #endregion

        #region Public Methods

        public IFormLibrary LibraryService
        {
            get
            {
                return GetService<IFormLibrary>();
            }
        }

        public DevExpress.Xpo.XPCollection<QuabeRa.Core.BusinessObjects.FormObject> LibraryItems
        {
            get
            {
                return LibraryService.LibraryItems;
            }
        }

        public override DialogResult ShowMessage(UserControl control)
        {
            // The flyout service is looked up on each call, so both dialog methods use whichever
            // instance is registered at that moment.
            return GetService<IFlyoutService>().Show(control);
        }

        public override void CloseMessage()
        {
            GetService<IFlyoutService>().Close();
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            EventPublisher.UnregisterListener(this);
        }
        #endregion
    }
}
