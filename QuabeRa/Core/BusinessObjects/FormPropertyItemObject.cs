/*
 * One entry of a field's dropdown or flags list is held here. Caption and ItemValue are separate
 * strings, so the text and the stored value can differ, and both are change-tracked through
 * SetPropertyValue.
 */
using DevExpress.Xpo;
using QuabeRa.Core.Base;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>An entry of a dropdown field.</summary>
    public class FormPropertyItemObject : BusinessObjectBase
    {
        public FormPropertyItemObject(Session session) : base(session) { }

        private string caption;
        public string Caption { get { return caption; } set { SetPropertyValue(nameof(Caption), ref caption, value); } }

        private string itemValue;
        public string ItemValue { get { return itemValue; } set { SetPropertyValue(nameof(ItemValue), ref itemValue, value); } }
    }
}
