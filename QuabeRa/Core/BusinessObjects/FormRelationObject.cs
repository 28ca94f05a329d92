/*
 * A link between two forms of a project holds the parent form, the child form and the kind of join
 * between them. All three values are change-tracked through SetPropertyValue.
 */
using DevExpress.Xpo;
using QuabeRa.Core.Base;
using QuabeRa.Core.Enums;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>A relation between two forms of a project.</summary>
    public class FormRelationObject : BusinessObjectBase
    {
        public FormRelationObject(Session session) : base(session) { }

        /// <summary>
        /// Parent and child point at FormObject rows; nothing here stops both from naming the same
        /// form.
        /// </summary>
        private FormObject parentForm;
        public FormObject ParentForm { get { return parentForm; } set { SetPropertyValue(nameof(ParentForm), ref parentForm, value); } }

        private FormObject childForm;
        public FormObject ChildForm { get { return childForm; } set { SetPropertyValue(nameof(ChildForm), ref childForm, value); } }

        /// <summary>
        /// RelationalType defaults to Inner, which is described as "One to One".
        /// </summary>
        private RelationTypes relationalType;
        public RelationTypes RelationalType { get { return relationalType; } set { SetPropertyValue(nameof(RelationalType), ref relationalType, value); } }
    }
}
