using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace QuabeRa.Data.Helper
{
    /// <summary>Copies persistent objects into a session.</summary>
    public class CloneHelper
    {
        private readonly Session session;
        private Dictionary<object, object> clones;
        private List<Action> references;

        public CloneHelper(Session session)
        {
            this.session = session;
        }

        /// <summary>
        /// A new object in this helper's session with the persisted values of source. With deep,
        /// the items of its owned lists are copied too (recursively). A reference to another object
        /// points at the copy when that object was copied in this call; otherwise it is copied
        /// with cloneReferences, else kept: the same object, or the one with its key in this
        /// session (null when this session has none).
        /// </summary>
        public object Clone(object source, bool cloneReferences, bool deep)
        {
            clones = new Dictionary<object, object>();
            references = new List<Action>();
            var copy = Copy((PersistentBase)source, cloneReferences, deep);
            for (int i = 0; i < references.Count; i++)
                references[i]();
            return copy;
        }

        private PersistentBase Copy(PersistentBase source, bool cloneReferences, bool deep)
        {
            var copy = (PersistentBase)Activator.CreateInstance(source.GetType(), session);
            clones[source] = copy;
            foreach (var p in source.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (p.GetIndexParameters().Length > 0 || p.GetGetMethod() == null)
                    continue;

                var type = p.PropertyType;
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(XPCollection<>))
                {
                    if (!deep)
                        continue;
                    var list = (IList)p.GetValue(copy);
                    foreach (PersistentBase item in ((IEnumerable)p.GetValue(source)).Cast<PersistentBase>().ToList())
                        list.Add(Copy(item, cloneReferences, deep));
                }
                else if (p.GetSetMethod() != null && typeof(PersistentBase).IsAssignableFrom(type))
                {
                    var value = (PersistentBase)p.GetValue(source);
                    if (value != null)
                        references.Add(() => p.SetValue(copy, Reference(value, cloneReferences, deep)));
                }
                else if (p.GetSetMethod() != null)
                {
                    p.SetValue(copy, p.GetValue(source));
                }
            }
            return copy;
        }

        private object Reference(PersistentBase value, bool cloneReferences, bool deep)
        {
            object copy;
            if (clones.TryGetValue(value, out copy))
                return copy;
            if (cloneReferences)
                return Copy(value, true, deep);
            if (value.Session == session)
                return value;
            var key = value as BaseObject;
            return key == null ? null : session.GetObjectByKey<PersistentBase>(key.Oid);
        }
    }
}
