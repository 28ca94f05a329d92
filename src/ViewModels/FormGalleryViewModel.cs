/*
 * Builds toolbox galleries of the form types that the current version allows. The constructor
 * calls the virtual InitializeGallery, so each subclass picks its own set of types. The base class
 * checks Detail, Grid, ListDetail, Modal and Report, and DocumentGalleryViewModel checks Export,
 * Import, Line, Polygon, Rectangle and Triangle. Each permitted type is built by GetToolboxItem,
 * and AddItemsToGallery appends the list to the shared GalleryItems, sorted by caption.
 */
using System.Collections.Generic;
using System.Linq;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Enums;
using QuabeRa.Core.Interfaces;
using QuabeRa.Model.Helper;
using QuabeRa.Model.Interfaces;
using QuabeRa.Model.ToolBox;
using QuabeRa.Model.ViewModels;
using QuabeRa.Utils;

namespace Esb.UI.ViewModels
{
    public class FormGalleryViewModel : GalleryViewModelBase
    {
        public FormGalleryViewModel()
        {
            // Because the call is virtual, an override runs here before any derived constructor
            // body, so it cannot rely on state that a subclass sets in its own constructor.
            InitializeGallery();
        }

        #region Protected Methods

        protected virtual void InitializeGallery()
        {
            // A type the version denies is simply left out, with no placeholder in the gallery.
            var version = TypeRepository.GetItem<IVersion>();

            var items = new List<FormToolboxItem>();
            if (version.HasAccess(FormObjectType.Detail))
                items.Add(GetToolboxItem(FormObjectType.Detail));
            if (version.HasAccess(FormObjectType.Grid))
                items.Add(GetToolboxItem(FormObjectType.Grid));
            if (version.HasAccess(FormObjectType.ListDetail))
                items.Add(GetToolboxItem(FormObjectType.ListDetail));
            if (version.HasAccess(FormObjectType.Modal))
                items.Add(GetToolboxItem(FormObjectType.Modal));
            if (version.HasAccess(FormObjectType.Report))
                items.Add(GetToolboxItem(FormObjectType.Report));

            AddItemsToGallery(items);
        }

        protected FormToolboxItem GetToolboxItem(FormObjectType form)
        {
            // FormType keeps the enum name as text, while Caption and Geometry come from helpers
            // keyed on the same value, so all three describe one form type.
            var item = new FormToolboxItem()
            {
                FormType = form.ToString(),
                Caption = form.GetDescription(),
                Geometry = GalleryHelper.GetFormGeometry(form),
            };

            return item;
        }

        protected void AddItemsToGallery(List<FormToolboxItem> items)
        {
            // Display order follows the captions, not the order of the access checks. Items
            // already in the gallery are kept, and the new ones follow them.
            foreach (var item in items.OrderBy(c => c.Caption))
            {
                GalleryItems.Add(item);
            }
        }

        #endregion
    }

    /// <summary>
    /// The base constructor runs InitializeGallery through the virtual call, so the gallery is
    /// filled once.
    /// </summary>
    public class ExpressGalleryViewModel : FormGalleryViewModel
    {
        public ExpressGalleryViewModel()
        {
        }

        #region Protected Methods

        protected override void InitializeGallery()
        {
            base.InitializeGallery();
        }

        #endregion
    }

    public class DocumentGalleryViewModel : FormGalleryViewModel
    {
        #region Protected Methods

        /// <summary>
        /// This replaces the base list entirely, so a document gallery shows none of the Detail,
        /// Grid, ListDetail, Modal or Report types.
        /// </summary>
        protected override void InitializeGallery()
        {
            var version = TypeRepository.GetItem<IVersion>();

            var items = new List<FormToolboxItem>();
            if (version.HasAccess(FormObjectType.Export))
                items.Add(GetToolboxItem(FormObjectType.Export));
            if (version.HasAccess(FormObjectType.Import))
                items.Add(GetToolboxItem(FormObjectType.Import));
            if (version.HasAccess(FormObjectType.Line))
                items.Add(GetToolboxItem(FormObjectType.Line));
            if (version.HasAccess(FormObjectType.Polygon))
                items.Add(GetToolboxItem(FormObjectType.Polygon));
            if (version.HasAccess(FormObjectType.Rectangle))
                items.Add(GetToolboxItem(FormObjectType.Rectangle));
            if (version.HasAccess(FormObjectType.Triangle))
                items.Add(GetToolboxItem(FormObjectType.Triangle));

            AddItemsToGallery(items);
        }

        #endregion

    }

}
