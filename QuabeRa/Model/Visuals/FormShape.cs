using QuabeRa.Core.BusinessObjects;
using QuabeRa.Model.Interfaces;

namespace QuabeRa.Model.Visuals
{
    /// <summary>
    /// The box of one form on the diagram: its model, its FormObject, its place (diagram units) and,
    /// for a form dropped from the library, the library form's Id.
    /// </summary>
    public class FormShape
    {
        public IFormModel Model { get; set; }
        public FormObject Form { get; set; }
        public string LibraryId { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
    }
}
