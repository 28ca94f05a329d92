// Stand-in for DevExpress XPO (see README.md): the base of persistent objects. Session stores
// every public read/write property of a simple type or of a persistent type, and every
// XPCollection<T> property (an owned list); no attributes are needed.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.Xpo
{
    public abstract class PersistentBase : INotifyPropertyChanged
    {
        internal Guid oid = Guid.NewGuid();
        internal bool loading;
        private readonly Dictionary<string, object> collections = new Dictionary<string, object>();

        /// <summary>Registers the object as new in the session (unless the session is loading it).</summary>
        protected PersistentBase(Session session)
        {
            Session = session;
            loading = session.Register(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Session Session { get; }

        /// <summary>True once Delete is called (until a rollback).</summary>
        public bool IsDeleted { get; internal set; }

        public void Save()
        {
            Session.Save(this);
        }

        public void Delete()
        {
            Session.Delete(this);
        }

        public void Reload()
        {
            Session.Reload(this);
        }

        /// <summary>Sets the field; when the value differs, marks the object changed and raises PropertyChanged.</summary>
        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            if (EqualityComparer<T>.Default.Equals(propertyValueHolder, newValue))
            {
                return false;
            }
            propertyValueHolder = newValue;
            Changed();
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }

        /// <summary>The owned list behind an XPCollection property, one per property name.</summary>
        protected XPCollection<T> GetCollection<T>(string propertyName)
        {
            object list;
            if (!collections.TryGetValue(propertyName, out list))
            {
                collections[propertyName] = list = new XPCollection<T>(Session, this);
            }
            return (XPCollection<T>)list;
        }

        internal void Changed()
        {
            if (!loading)
            {
                Session.MarkChanged(this);
            }
        }
    }
}
