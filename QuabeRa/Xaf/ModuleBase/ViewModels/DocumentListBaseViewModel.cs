using DevExpress.Mvvm;
using DevExpress.Xpo;
using QuabeRa.Data;

namespace QuabeRa.Xaf.ModuleBase.ViewModels
{
    /// <summary>
    /// A list of all objects of T in the program's own data session (DefaultConnectionManager).
    /// </summary>
    public class DocumentListBaseViewModel<T> : ViewModelBase
    {
        private readonly XPCollection<T> viewModelObjects;

        public DocumentListBaseViewModel()
        {
            viewModelObjects = new XPCollection<T>(DefaultConnectionManager.Instance.GetSession(), true);
        }

        /// <summary>
        /// The parent view model given through ISupportParentViewModel (the main view model).
        /// </summary>
        public object ParentViewModel
        {
            get { return ((ISupportParentViewModel)this).ParentViewModel; }
        }

        public XPCollection<T> ViewModelObjects
        {
            get { return viewModelObjects; }
        }

        /// <summary>
        /// True while the session holds changes that are not committed.
        /// </summary>
        public bool NeedSave
        {
            get { return viewModelObjects.Session.GetObjectsToSave().Count > 0; }
        }

        /// <summary>
        /// Saves the listed objects and commits: an object that never joined the list stays out.
        /// </summary>
        public void Save()
        {
            viewModelObjects.Session.Save(viewModelObjects);
            viewModelObjects.Session.CommitTransaction();
        }
    }
}
