using System.Collections.Generic;
using System.ComponentModel;
using QuabeRa.Model.Models;
using QuabeRa.Model.ToolBox;
using QuabeRa.Model.Visuals;

namespace QuabeRa.Model.Interfaces
{
    /// <summary>A form box of the designer: the editors (fields) it shows.</summary>
    public interface IFormModel
    {
        List<EditorModel> Items { get; }

        void AddItem(EditorModel item);
    }

    /// <summary>What the diagram (ModelControl) draws and the actions its clicks and drops run.</summary>
    public interface ISchemaViewModel : INotifyPropertyChanged
    {
        List<FormShape> Shapes { get; }
        List<RelationModel> Relations { get; }
        IFormModel SelectedForm { get; }
        EditorModel SelectedEditor { get; }
        bool IsPanning { get; }
        double Zoom { get; }
        double OffsetX { get; }
        double OffsetY { get; }

        void SelectForm(IFormModel model);
        void SelectEditor(IFormModel model, EditorModel editor);
        void PanBy(double dx, double dy);
        IFormModel AddToolboxItem(FormToolboxItem item, double x, double y);
    }

    /// <summary>The form library's gallery: its items can be removed and renamed.</summary>
    public interface ILibraryGallery
    {
        void RemoveItem(LibraryToolboxItem item);

        void RenameItem(LibraryToolboxItem item);
    }
}
