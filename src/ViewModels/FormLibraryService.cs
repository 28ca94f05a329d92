/*
 * Keeps a library of reusable forms in one XPO session and commits each change at once. Add,
 * remove and a confirmed rename follow the same order: change the collection or the object, save
 * and commit through Save, then raise LibraryItemsChangedEvent so listeners read the committed
 * state. Forms are looked up by Id. The clone methods copy a stored form into a caller's session,
 * or copy a form into the library's own session as a new entry.
 */
using DevExpress.Xpo;
using Esb.UI.Controls;
using Esb.UI.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Data;
using QuabeRa.Data.Helper;
using QuabeRa.Xaf.ModuleBase.Interfaces;

namespace Esb.UI.ViewModels
{
    public class FormLibraryService : IFormLibrary
    {
        #region Ctor
        public event EventHandler LibraryItemsChangedEvent;

        private XPCollection<FormObject> items;
        private IMainViewModel main;
        /// <summary>
        /// The view model is kept only to show the rename dialog through ShowMessage.
        /// </summary>
        public FormLibraryService(Session session, IMainViewModel viewModel)
        {
            main = viewModel;
            items = new XPCollection<FormObject>(session, true);
        }
        #endregion
        #region IFormLibrary


        public XPCollection<FormObject> LibraryItems
        {
            get { return items; }
        }

        public void AddForm(FormObject form)
        {
            items.Add(form);
            Save();
            RaiseChangedEvent();
        }

        public void RemoveForm(string id)
        {
            // An unknown id does nothing and raises no event.
            var form = GetForm(id);
            if (form != null)
            {
                RemoveForm(form);
            }
        }

        public void RemoveForm(FormObject form)
        {
            items.Remove(form);
            // The object is taken out of the collection and also deleted, so the commit in Save
            // removes it from storage as well.
            form.Delete();
            Save();
            RaiseChangedEvent();
        }

        public void RenameForm(string id)
        {
            var form = GetForm(id);

            if (form != null)
            {
                var control = new LibraryCaptionControl();
                control.Initialize(form);
                // The caption is edited on the object itself. Only OK commits and notifies, and
                // Cancel gives the form back its stored caption.
                if (main.ShowMessage(control) == System.Windows.Forms.DialogResult.OK)
                {
                    Save();
                    RaiseChangedEvent();
                }
                else
                {
                    form.Reload();
                }
            }
        }

        public FormObject GetForm(string id)
        {
            // Returns the first form whose Id matches, or null when none does.
            return items.FirstOrDefault(c => c.Id == id);
        }

        public FormObject Clone(string id, Session session)
        {
            var form = GetForm(id);

            if (form != null)
            {
                return (FormObject)new CloneHelper(session).Clone(form, false, true);
            }

            return null;
        }

        public FormObject CreateLibraryItem(FormObject form)
        {

            if (form != null)
            {
                var clone = (FormObject)new CloneHelper(items.Session).Clone(form, false, true);
                // The copy lives in the library's session and starts with an empty Name. It is not
                // added to the collection here, so AddForm is still needed to store it.
                clone.Name = string.Empty;
                return clone;
            }

            return null;
        }
        #endregion

        #region Private methods

        private void Save()
        {
            items.Session.Save(items);
            items.Session.CommitTransaction();
        }

        private void RaiseChangedEvent()
        {
            // The null check covers the case where nothing has subscribed.
            if (LibraryItemsChangedEvent != null)
            {
                LibraryItemsChangedEvent(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
