/*
 * Shows the stored form library as gallery items and keeps them in step with it. The constructor
 * subscribes to the library's change event and then fills the gallery, and each later change
 * rebuilds the whole list. Remove and rename are handed to the library by id, and the library then
 * raises the event that triggers the rebuild.
 */
using Esb.UI.Interfaces;
using System;
using System.Collections.Generic;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Model.Helper;
using QuabeRa.Model.Interfaces;
using QuabeRa.Model.ToolBox;
using QuabeRa.Model.ViewModels;

namespace Esb.UI.ViewModels
{
    public class FormLibraryGalleryViewModel : GalleryViewModelBase, ILibraryGallery
    {
        #region Ctor
        private IFormLibrary library;

        public FormLibraryGalleryViewModel(IFormLibrary formLibrary)
        {
            library = formLibrary;
            library.LibraryItemsChangedEvent += library_LibraryItemsChangedEvent;
            InitializeGallery();
        }

        private void library_LibraryItemsChangedEvent(object sender, EventArgs e)
        {
            InitializeGallery();
        }
        #endregion
        
        private void InitializeGallery()
        {
            // Clearing first makes each rebuild a full copy of the library, so removed or renamed
            // forms do not linger in the gallery.
            GalleryItems.Clear();
            foreach (var item in library.LibraryItems)
            {
                GalleryItems.Add(new LibraryToolboxItem()
                {
                    LibraryId = item.Id,
                    Caption = item.Caption,
                    FormType = item.FormType.ToString(),
                    Geometry = GalleryHelper.GetFormGeometry(item.FormType),
                });
            }
        }

        public void RemoveItem(LibraryToolboxItem item)
        {
            library.RemoveForm(item.LibraryId);
        }

        public void RenameItem(LibraryToolboxItem item)
        {
            library.RenameForm(item.LibraryId);
        }
    }
}
