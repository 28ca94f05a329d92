/*
 * An entry in the project list holds a name, a description, a category and the file location of
 * the project. Every setter goes through SetPropertyValue.
 */
using DevExpress.Xpo;
using QuabeRa.Core.Base;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>An entry of the project list: Location is the project file.</summary>
    public class ProjectObject : BusinessObjectBase
    {
        public ProjectObject(Session session) : base(session) { }

        private string name;
        public string Name { get { return name; } set { SetPropertyValue(nameof(Name), ref name, value); } }

        private string description;
        public string Description { get { return description; } set { SetPropertyValue(nameof(Description), ref description, value); } }

        private string category;
        public string Category { get { return category; } set { SetPropertyValue(nameof(Category), ref category, value); } }

        /// <summary>
        /// Location is stored as given, and nothing here checks that the file exists.
        /// </summary>
        private string location;
        public string Location { get { return location; } set { SetPropertyValue(nameof(Location), ref location, value); } }
    }
}
