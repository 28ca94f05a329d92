/*
 * A static link on a form holds a caption and an address, both plain strings. Both are
 * change-tracked through SetPropertyValue.
 */
using DevExpress.Xpo;
using QuabeRa.Core.Base;

namespace QuabeRa.Core.BusinessObjects
{
    public class StaticHyperlinkObject : BusinessObjectBase
    {
        public StaticHyperlinkObject(Session session) : base(session) { }

        private string hyperlinkCaption;
        public string HyperlinkCaption { get { return hyperlinkCaption; } set { SetPropertyValue(nameof(HyperlinkCaption), ref hyperlinkCaption, value); } }

        private string hyperlinkURL;
        public string HyperlinkURL { get { return hyperlinkURL; } set { SetPropertyValue(nameof(HyperlinkURL), ref hyperlinkURL, value); } }
    }
}
