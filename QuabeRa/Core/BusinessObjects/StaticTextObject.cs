/*
 * A static text block on a form holds a plain description and RTF markup. The two are stored as
 * separate strings.
 */
using DevExpress.Xpo;
using QuabeRa.Core.Base;

namespace QuabeRa.Core.BusinessObjects
{
    public class StaticTextObject : BusinessObjectBase
    {
        public StaticTextObject(Session session) : base(session) { }

        private string description;
        public string Description { get { return description; } set { SetPropertyValue(nameof(Description), ref description, value); } }

        private string rtf;
        public string RTF { get { return rtf; } set { SetPropertyValue(nameof(RTF), ref rtf, value); } }
    }
}
