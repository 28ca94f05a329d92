/*
 * A single field of a form is held here: its names, which editor it uses, its calculation settings
 * and where it is visible. It owns its list entries (FormPropertyItemObject) and validation rules
 * (FormPropertyRuleObject). The model commands enable the entries dialog only for DropdownList or
 * Flags editors, and the formula dialog only for the Calculation editor. Every setter is
 * change-tracked through SetPropertyValue.
 */
using DevExpress.Xpo;
using QuabeRa.Core.Base;
using QuabeRa.Core.Enums;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>A field of a form.</summary>
    public class FormPropertyObject : BusinessObjectBase
    {
        public FormPropertyObject(Session session) : base(session) { }

        private string propertyName;
        public string PropertyName { get { return propertyName; } set { SetPropertyValue(nameof(PropertyName), ref propertyName, value); } }

        private string propertyCaption;
        public string PropertyCaption { get { return propertyCaption; } set { SetPropertyValue(nameof(PropertyCaption), ref propertyCaption, value); } }

        private string propertyDescription;
        public string PropertyDescription { get { return propertyDescription; } set { SetPropertyValue(nameof(PropertyDescription), ref propertyDescription, value); } }

        /// <summary>
        /// PropertyEditor defaults to Text, the first PropertyEditorType member. Its value decides
        /// which of the commands EditorItemsCommand and EditorFormulaCommand are enabled.
        /// </summary>
        private PropertyEditorType propertyEditor;
        public PropertyEditorType PropertyEditor { get { return propertyEditor; } set { SetPropertyValue(nameof(PropertyEditor), ref propertyEditor, value); } }

        /// <summary>
        /// PropertyType and CalcExpression describe a calculated field; EditorFormulaCommand is
        /// enabled only when PropertyEditor is Calculation.
        /// </summary>
        private CalcPropertyTypes propertyType;
        public CalcPropertyTypes PropertyType { get { return propertyType; } set { SetPropertyValue(nameof(PropertyType), ref propertyType, value); } }

        private string calcExpression;
        public string CalcExpression { get { return calcExpression; } set { SetPropertyValue(nameof(CalcExpression), ref calcExpression, value); } }

        /// <summary>
        /// The four flags are independent booleans, and all of them start false on a new field.
        /// </summary>
        private bool defaultProperty;
        public bool DefaultProperty { get { return defaultProperty; } set { SetPropertyValue(nameof(DefaultProperty), ref defaultProperty, value); } }

        private bool visibleInDetail;
        public bool VisibleInDetail { get { return visibleInDetail; } set { SetPropertyValue(nameof(VisibleInDetail), ref visibleInDetail, value); } }

        private bool visibleInList;
        public bool VisibleInList { get { return visibleInList; } set { SetPropertyValue(nameof(VisibleInList), ref visibleInList, value); } }

        private bool visibleInListLookup;
        public bool VisibleInListLookup { get { return visibleInListLookup; } set { SetPropertyValue(nameof(VisibleInListLookup), ref visibleInListLookup, value); } }

        /// <summary>
        /// PropertyItems matter for DropdownList and Flags fields, the two editors for which
        /// EditorItemsCommand is enabled.
        /// </summary>
        public XPCollection<FormPropertyItemObject> PropertyItems { get { return GetCollection<FormPropertyItemObject>(nameof(PropertyItems)); } }

        public XPCollection<FormPropertyRuleObject> Rules { get { return GetCollection<FormPropertyRuleObject>(nameof(Rules)); } }
    }
}
