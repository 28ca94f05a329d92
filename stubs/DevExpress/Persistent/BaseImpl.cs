// Stand-in for DevExpress.Persistent.BaseImpl (see README.md): the persistent base class with a
// Guid key, and the stored layout differences of an application model.
using System;
using DevExpress.Xpo;

namespace DevExpress.Persistent.BaseImpl
{
    public class BaseObject : PersistentBase
    {
        public BaseObject(Session session) : base(session)
        {
        }

        /// <summary>The key: a new Guid on creation, the stored one when loaded.</summary>
        public Guid Oid
        {
            get { return oid; }
        }
    }

    public class ModelDifference : BaseObject
    {
        public ModelDifference(Session session) : base(session)
        {
        }

        private string contextId;
        public string ContextId
        {
            get { return contextId; }
            set { SetPropertyValue(nameof(ContextId), ref contextId, value); }
        }

        public XPCollection<ModelDifferenceAspect> Aspects
        {
            get { return GetCollection<ModelDifferenceAspect>(nameof(Aspects)); }
        }
    }

    public class ModelDifferenceAspect : BaseObject
    {
        public ModelDifferenceAspect(Session session) : base(session)
        {
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { SetPropertyValue(nameof(Name), ref name, value); }
        }

        private string xml;
        public string Xml
        {
            get { return xml; }
            set { SetPropertyValue(nameof(Xml), ref xml, value); }
        }
    }
}
