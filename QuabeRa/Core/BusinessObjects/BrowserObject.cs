/*
 * A browser pane on a form keeps only its address; setting URL goes through SetPropertyValue so
 * the change is tracked.
 */
using DevExpress.Xpo;
using QuabeRa.Core.Base;

namespace QuabeRa.Core.BusinessObjects
{
    public class BrowserObject : BusinessObjectBase
    {
        public BrowserObject(Session session) : base(session) { }

        private string url;
        public string URL { get { return url; } set { SetPropertyValue(nameof(URL), ref url, value); } }
    }
}
