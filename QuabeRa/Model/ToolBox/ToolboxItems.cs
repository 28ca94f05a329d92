namespace QuabeRa.Model.ToolBox
{
    /// <summary>A toolbox entry; FormType is a FormObjectType name, Geometry its icon as path markup.</summary>
    public class FormToolboxItem
    {
        public string FormType { get; set; }
        public string Caption { get; set; }
        public string Geometry { get; set; }
    }

    /// <summary>A form of the form library; dropping it clones that form.</summary>
    public class LibraryToolboxItem : FormToolboxItem
    {
        public string LibraryId { get; set; }
    }
}
