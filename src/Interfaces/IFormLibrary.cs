using System;
using DevExpress.Xpo;
using QuabeRa.Core.BusinessObjects;

namespace Esb.UI.Interfaces
{
    /// <summary>
    /// The shared library of reusable forms, kept in the program's own data file.
    /// </summary>
    public interface IFormLibrary
    {
        event EventHandler LibraryItemsChangedEvent;

        XPCollection<FormObject> LibraryItems { get; }

        void AddForm(FormObject form);

        void RemoveForm(string id);

        void RenameForm(string id);

        /// <summary>
        /// A copy of the library form with that id in the given session, or null.
        /// </summary>
        FormObject Clone(string id, Session session);

        /// <summary>
        /// A copy of a project's form in the library's session, not yet added.
        /// </summary>
        FormObject CreateLibraryItem(FormObject form);
    }
}
