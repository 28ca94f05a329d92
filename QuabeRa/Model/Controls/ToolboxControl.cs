/*
 * Stacks a caption and a list box for each gallery assigned, in the order the properties are set.
 * Each list shows its items through a template built in code. Mouse input on a list becomes either
 * a drag carrying a FormToolboxItem, which the diagram's drop handler reads by that type, or an
 * ItemClicked event on button release. The library gallery also gets a context menu, but only when
 * it implements ILibraryGallery.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using QuabeRa.Model.Interfaces;
using QuabeRa.Model.ToolBox;
using QuabeRa.Model.ViewModels;

namespace QuabeRa.Model.Controls
{
    /// <summary>
    /// The toolbox (WPF): the form, document and library galleries. An item is clicked or dragged
    /// onto the diagram; a library item's menu removes or renames it through ILibraryGallery.
    /// </summary>
    public class ToolboxControl : StackPanel
    {
        private GalleryViewModelBase formGallery, documentGallery, libraryGallery;
        /// <summary>
        /// Press position relative to the toolbox, used for the drag threshold.
        /// </summary>
        private Point down;

        public ToolboxControl()
        {
            Width = 180;
        }

        /// <summary>Raised when an item is clicked (not dragged).</summary>
        public event Action<FormToolboxItem> ItemClicked;

        public GalleryViewModelBase FormGallery
        {
            get { return formGallery; }
            // Setting a gallery adds its list to the panel; the getter only returns the stored
            // view model.
            set { formGallery = value; AddGallery("Forms", value); }
        }

        public GalleryViewModelBase DocumentGallery
        {
            get { return documentGallery; }
            set { documentGallery = value; AddGallery("Documents", value); }
        }

        public GalleryViewModelBase LibraryGallery
        {
            get { return libraryGallery; }
            set
            {
                libraryGallery = value;
                var list = AddGallery("Library", value);
                var gallery = value as ILibraryGallery;
                if (gallery != null)
                {
                    var remove = new MenuItem { Header = "Remove" };
                    // The selected item is cast to LibraryToolboxItem. With nothing selected, the
                    // menu item does nothing.
                    remove.Click += (s, e) => { if (list.SelectedItem != null) gallery.RemoveItem((LibraryToolboxItem)list.SelectedItem); };
                    var rename = new MenuItem { Header = "Rename" };
                    rename.Click += (s, e) => { if (list.SelectedItem != null) gallery.RenameItem((LibraryToolboxItem)list.SelectedItem); };
                    list.ContextMenu = new ContextMenu { ItemsSource = new[] { remove, rename } };
                }
            }
        }

        private ListBox AddGallery(string caption, GalleryViewModelBase gallery)
        {
            // Each item shows its icon (the path markup becomes a Geometry through the binding) and caption.
            var item = new FrameworkElementFactory(typeof(StackPanel));
            item.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            var icon = new FrameworkElementFactory(typeof(Path));
            icon.SetBinding(Path.DataProperty, new Binding("Geometry"));
            icon.SetValue(Shape.StrokeProperty, Brushes.SteelBlue);
            icon.SetValue(FrameworkElement.MarginProperty, new Thickness(2, 2, 6, 2));
            item.AppendChild(icon);
            var text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding("Caption"));
            item.AppendChild(text);
            var list = new ListBox { ItemsSource = gallery.GalleryItems, ItemTemplate = new DataTemplate { VisualTree = item } };
            // Preview events see the press before the list box's own selection handling does.
            list.PreviewMouseLeftButtonDown += (s, e) => down = e.GetPosition(this);
            list.PreviewMouseMove += (s, e) =>
            {
                var dragged = (e.OriginalSource as FrameworkElement)?.DataContext as FormToolboxItem;
                var moved = e.GetPosition(this) - down;
                // A drag starts only after the mouse moves more than 4 units with the button held:
                // a move of (3,3) is about 4.24 and starts one, (2,3) is about 3.6 and doesn't.
                // The data is keyed by the FormToolboxItem type that the diagram's Drop handler
                // asks for.
                if (dragged != null && e.LeftButton == MouseButtonState.Pressed && moved.Length > 4)
                    DragDrop.DoDragDrop(list, new DataObject(typeof(FormToolboxItem), dragged), DragDropEffects.Copy);
            };
            list.PreviewMouseLeftButtonUp += (s, e) =>
            {
                // The item comes from the data context of the element under the mouse. A release
                // outside any item gives null and raises no event.
                var clicked = (e.OriginalSource as FrameworkElement)?.DataContext as FormToolboxItem;
                if (clicked != null)
                    ItemClicked?.Invoke(clicked);
            };
            Children.Add(new TextBlock { Text = caption, FontWeight = FontWeights.Bold, Margin = new Thickness(4) });
            Children.Add(list);
            return list;
        }
    }
}
