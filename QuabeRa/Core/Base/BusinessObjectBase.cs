using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace QuabeRa.Core.Base
{
    /// <summary>
    /// Base of the maker's persistent objects; Id is the Oid as a string (the key the galleries,
    /// the library and the module repository use).
    /// </summary>
    public abstract class BusinessObjectBase : BaseObject
    {
        protected BusinessObjectBase(Session session) : base(session) { }

        public string Id { get { return Oid.ToString(); } }
    }
}
