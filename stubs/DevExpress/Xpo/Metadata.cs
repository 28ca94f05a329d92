// Stand-in for DevExpress XPO (see README.md): class info and sorting for Session.GetObjects.
using System;
using System.Collections.Generic;
using DevExpress.Xpo.DB;

namespace DevExpress.Xpo.DB
{
    public enum SortingDirection
    {
        Ascending,
        Descending
    }
}

namespace DevExpress.Xpo.Metadata
{
    public class XPClassInfo
    {
        internal XPClassInfo(Type classType)
        {
            ClassType = classType;
        }

        internal Type ClassType { get; }
    }
}

namespace DevExpress.Xpo
{
    public enum LockingOption
    {
        None,
        Optimistic
    }

    public class SortingCollection : List<SortProperty>
    {
    }

    public class SortProperty
    {
        public SortProperty(string propertyName, SortingDirection direction)
        {
            PropertyName = propertyName;
            Direction = direction;
        }

        internal string PropertyName { get; }

        internal SortingDirection Direction { get; }
    }
}
