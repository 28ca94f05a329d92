// Stand-in for DevExpress XPO (see README.md): a list of persistent objects.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.Xpo
{
    internal interface IXPList
    {
        void Fill(IEnumerable<PersistentBase> items);
    }

    /// <summary>
    /// Either all objects of T in a session (the stored ones plus the ones created in it so far),
    /// or an object's owned list (GetCollection), where Add, Remove, Clear and set mark the owner
    /// changed. An object is held once: adding one already in the list does nothing.
    /// </summary>
    public class XPCollection<T> : BindingList<T>, IXPList
    {
        private readonly PersistentBase owner;
        private bool filling;

        public XPCollection(Session session) : this(session, true)
        {
        }

        public XPCollection(Session session, bool loadingEnabled)
        {
            Session = session;
            ((IXPList)this).Fill(session.Query(typeof(T), null, false));
        }

        internal XPCollection(Session session, PersistentBase owner)
        {
            Session = session;
            this.owner = owner;
        }

        public Session Session { get; }

        void IXPList.Fill(IEnumerable<PersistentBase> items)
        {
            filling = true;
            try
            {
                Clear();
                foreach (var item in items.OfType<T>())
                {
                    Add(item);
                }
            }
            finally
            {
                filling = false;
            }
        }

        protected override void InsertItem(int index, T item)
        {
            if (!Contains(item))
            {
                base.InsertItem(index, item);
                Changed();
            }
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }

        private void Changed()
        {
            if (!filling && owner != null)
            {
                owner.Changed();
            }
        }
    }
}
