/*
 * Keeps one toolbox gallery's items in an observable collection, which reports each addition and
 * removal.
 */
using System.Collections.ObjectModel;
using QuabeRa.Model.ToolBox;

namespace QuabeRa.Model.ViewModels
{
    /// <summary>The items of one toolbox gallery.</summary>
    public class GalleryViewModelBase
    {
        /// <summary>
        /// Get-only: callers change its contents, and the collection itself cannot be replaced.
        /// </summary>
        public ObservableCollection<FormToolboxItem> GalleryItems { get; } = new ObservableCollection<FormToolboxItem>();
    }
}
