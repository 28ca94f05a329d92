// Stand-in for DevExpress XPO (see README.md): a Session keeps persistent objects in one SQLite
// file through Mono.Data.Sqlite.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using Mono.Data.Sqlite;

namespace DevExpress.Xpo
{
    public interface IDataLayer
    {
        IDbConnection Connection { get; }
    }

    /// <summary>
    /// Table XPObject (Oid, Type) lists the stored objects, XPValue (Oid, Name, Value) their
    /// persisted property values: references as the Oid, owned lists as comma-separated Oids,
    /// images as PNG, enums as numbers. An object is loaded once per session, when first asked
    /// for. CommitTransaction writes in one transaction the deleted objects and the pending ones: a
    /// unit of work's new and changed objects; a session's changed stored objects and the objects
    /// given to Save, with the new objects these reach through references and owned lists.
    /// </summary>
    public class Session : IDataLayer, IDisposable
    {
        private static readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type>();
        private static readonly ConcurrentDictionary<Type, PropertyInfo[]> members = new ConcurrentDictionary<Type, PropertyInfo[]>();
        private readonly Dictionary<Guid, PersistentBase> loaded = new Dictionary<Guid, PersistentBase>();
        private readonly List<PersistentBase> news = new List<PersistentBase>();
        private readonly List<PersistentBase> changed = new List<PersistentBase>();
        private readonly List<PersistentBase> deleted = new List<PersistentBase>();
        private readonly List<PersistentBase> saved = new List<PersistentBase>();
        private SqliteConnection connection;
        private bool materializing;

        /// <summary>Opens (and creates, with its folder and tables) the file at path; backslashes count as separators.</summary>
        public Session(string path)
        {
            Path = System.IO.Path.GetFullPath(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            Execute("CREATE TABLE IF NOT EXISTS XPObject (Oid TEXT PRIMARY KEY, Type TEXT NOT NULL);" +
                "CREATE TABLE IF NOT EXISTS XPValue (Oid TEXT NOT NULL, Name TEXT NOT NULL, Value, PRIMARY KEY (Oid, Name))");
        }

        /// <summary>The full path of the file.</summary>
        public string Path { get; }

        /// <summary>
        /// Only stored here, and no commit ever reads it. In XPO, optimistic locking makes a commit
        /// fail on a record changed elsewhere since it was loaded.
        /// </summary>
        public LockingOption LockingOption { get; set; }

        /// <summary>The open connection to the file; one that a caller closed is replaced by a new one.</summary>
        public IDbConnection Connection
        {
            get { return Db(); }
        }

        public IDataLayer DataLayer
        {
            get { return this; }
        }

        /// <summary>The first object of T (with criteria: whose property equals the value), or null.</summary>
        public T FindObject<T>(CriteriaOperator criteria)
        {
            return Query(typeof(T), criteria, false).OfType<T>().FirstOrDefault();
        }

        public T GetObjectByKey<T>(Guid oid)
        {
            return Load(oid) is T obj ? obj : default(T);
        }

        public XPClassInfo GetClassInfo(Type classType)
        {
            // A new XPClassInfo holding only the type is made on every call, whereas XPO returns
            // the class's shared metadata from its dictionary.
            return new XPClassInfo(classType);
        }

        /// <summary>
        /// The force argument is ignored in this stub, so already-loaded objects keep their
        /// in-memory values. In XPO, force set to true reloads the objects from the data store.
        /// </summary>
        public ICollection GetObjects(XPClassInfo classInfo, CriteriaOperator criteria, SortingCollection sorting, int topSelectedRecords, bool selectDeleted, bool force)
        {
            IEnumerable<PersistentBase> result = Query(classInfo.ClassType, criteria, selectDeleted);
            IOrderedEnumerable<PersistentBase> sorted = null;
            foreach (var sort in sorting ?? new SortingCollection())
            {
                Func<PersistentBase, object> key = o => o.GetType().GetProperty(sort.PropertyName)?.GetValue(o);
                bool down = sort.Direction == SortingDirection.Descending;
                sorted = sorted == null ? (down ? result.OrderByDescending(key) : result.OrderBy(key))
                    : (down ? sorted.ThenByDescending(key) : sorted.ThenBy(key));
            }
            result = sorted ?? result;
            return (topSelectedRecords > 0 ? result.Take(topSelectedRecords) : result).ToList();
        }

        /// <summary>Marks the object to be written by the next commit.</summary>
        public void Save(object obj)
        {
            // Only marks the object, so nothing reaches the file until CommitTransaction. A plain
            // XPO Session, outside an explicit transaction, writes a saved object to the data
            // store at once.
            MarkChanged((PersistentBase)obj);
            saved.Add((PersistentBase)obj);
        }

        public void Save(ICollection objects)
        {
            foreach (var obj in objects)
            {
                Save(obj);
            }
        }

        /// <summary>Marks the object deleted; the commit removes it from the file.</summary>
        public void Delete(object obj)
        {
            // Likewise deferred to the commit, whereas a plain XPO Session outside a transaction
            // deletes at once.
            var item = (PersistentBase)obj;
            if (!deleted.Contains(item))
            {
                deleted.Add(item);
            }
            item.IsDeleted = true;
        }

        /// <summary>Whether the object is deleted: marked in this transaction, or its deletion committed.</summary>
        public bool IsObjectToDelete(object obj)
        {
            return (obj as PersistentBase)?.IsDeleted == true;
        }

        /// <summary>The new, changed and deleted objects not yet committed.</summary>
        public ICollection GetObjectsToSave()
        {
            return Pending().Concat(deleted).Distinct().ToList();
        }

        private List<PersistentBase> Pending()
        {
            if (this is UnitOfWork)
            {
                return news.Concat(changed).Except(deleted).Distinct().ToList();
            }
            var result = new List<PersistentBase>();
            var stack = new Stack<PersistentBase>(changed.Concat(saved));
            while (stack.Count > 0)
            {
                var obj = stack.Pop();
                if (result.Contains(obj) || deleted.Contains(obj))
                {
                    continue;
                }
                result.Add(obj);
                foreach (var value in Members(obj.GetType()).Select(p => p.GetValue(obj)))
                {
                    foreach (var item in value is IXPList ? ((IEnumerable)value).Cast<PersistentBase>() : new[] { value as PersistentBase })
                    {
                        if (item != null && news.Contains(item))
                        {
                            stack.Push(item);
                        }
                    }
                }
            }
            return result;
        }

        public void CommitTransaction()
        {
            var pending = Pending();
            Execute("BEGIN");
            try
            {
                foreach (var obj in pending)
                {
                    Write(obj);
                }
                foreach (var obj in deleted)
                {
                    Execute("DELETE FROM XPObject WHERE Oid = @p0; DELETE FROM XPValue WHERE Oid = @p0", obj.oid.ToString());
                    loaded.Remove(obj.oid);
                }
                Execute("COMMIT");
            }
            catch
            {
                Execute("ROLLBACK");
                throw;
            }
            news.RemoveAll(pending.Contains);
            changed.Clear();
            saved.Clear();
            deleted.Clear();
        }

        public void CommitChanges()
        {
            CommitTransaction();
        }

        /// <summary>Drops the new objects; changed and deleted ones get back their stored values.</summary>
        public void RollbackTransaction()
        {
            foreach (var obj in news)
            {
                loaded.Remove(obj.oid);
            }
            var restore = changed.Concat(deleted).Except(news).Distinct().ToList();
            news.Clear();
            changed.Clear();
            saved.Clear();
            deleted.Clear();
            foreach (var obj in restore)
            {
                obj.IsDeleted = false;
                Fill(obj);
            }
        }

        /// <summary>Gives the object back its stored values; it is no longer changed.</summary>
        public void Reload(object obj)
        {
            changed.Remove((PersistentBase)obj);
            Fill((PersistentBase)obj);
        }

        public void Dispose()
        {
            connection?.Dispose();
        }

        /// <summary>Called by the PersistentBase constructor: true when the session is loading the object.</summary>
        internal bool Register(PersistentBase obj)
        {
            if (materializing)
            {
                materializing = false;
                return true;
            }
            loaded[obj.oid] = obj;
            news.Add(obj);
            return false;
        }

        internal void MarkChanged(PersistentBase obj)
        {
            if (!news.Contains(obj) && !changed.Contains(obj))
            {
                changed.Add(obj);
            }
        }

        /// <summary>The objects of type (and its subclasses): stored ones in file order, then new ones.</summary>
        internal List<PersistentBase> Query(Type type, CriteriaOperator criteria, bool selectDeleted)
        {
            // Only a BinaryOperator is understood, and it is matched by equality of its property
            // and value. Any other criteria leaves the objects unfiltered, unlike XPO, which
            // applies the whole criteria.
            var op = criteria as BinaryOperator;
            IEnumerable<PersistentBase> all;
            if (op != null && op.PropertyName == "Oid")
            {
                all = new[] { Load(op.Value is Guid ? (Guid)op.Value : Guid.Parse(op.Value.ToString())) };
            }
            else
            {
                all = Read("SELECT Oid, Type FROM XPObject ORDER BY rowid")
                    .Where(r => type.IsAssignableFrom(Resolve((string)r[1]) ?? typeof(void)))
                    .Select(r => Load(Guid.Parse((string)r[0]), (string)r[1])).Concat(news);
            }
            return all.Where(o => type.IsInstanceOfType(o) && (selectDeleted || !deleted.Contains(o)) && (op == null || Matches(o, op)))
                .Distinct().ToList();
        }

        private static bool Matches(object obj, BinaryOperator op)
        {
            var value = obj.GetType().GetProperty(op.PropertyName)?.GetValue(obj);
            return Equals(value, op.Value) || value != null && op.Value != null && value.ToString() == op.Value.ToString();
        }

        private PersistentBase Load(Guid oid, string typeName = null)
        {
            PersistentBase obj;
            if (loaded.TryGetValue(oid, out obj))
            {
                return obj;
            }
            typeName = typeName ?? Read("SELECT Type FROM XPObject WHERE Oid = @p0", oid.ToString()).Select(r => (string)r[0]).FirstOrDefault();
            var type = typeName == null ? null : Resolve(typeName);
            if (type == null)
            {
                return null;
            }
            materializing = true;
            try
            {
                obj = (PersistentBase)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
            }
            finally
            {
                materializing = false;
            }
            obj.oid = oid;
            loaded[oid] = obj;
            Fill(obj);
            return obj;
        }

        /// <summary>Sets the object's persisted properties to the stored values.</summary>
        private void Fill(PersistentBase obj)
        {
            var values = Read("SELECT Name, Value FROM XPValue WHERE Oid = @p0", obj.oid.ToString()).ToDictionary(r => (string)r[0], r => r[1]);
            obj.loading = true;
            try
            {
                foreach (var p in Members(obj.GetType()))
                {
                    object value;
                    if (!values.TryGetValue(p.Name, out value))
                    {
                        continue;
                    }
                    if (IsList(p.PropertyType))
                    {
                        var oids = (value as string ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        ((IXPList)p.GetValue(obj)).Fill(oids.Select(o => Load(Guid.Parse(o))).Where(o => o != null));
                    }
                    else
                    {
                        p.SetValue(obj, FromDb(value, p.PropertyType));
                    }
                }
            }
            finally
            {
                obj.loading = false;
            }
        }

        private void Write(PersistentBase obj)
        {
            var oid = obj.oid.ToString();
            var type = obj.GetType();
            Execute("INSERT OR IGNORE INTO XPObject (Oid, Type) VALUES (@p0, @p1); DELETE FROM XPValue WHERE Oid = @p0",
                oid, type.FullName + ", " + type.Assembly.GetName().Name);
            foreach (var p in Members(type))
            {
                Execute("INSERT OR REPLACE INTO XPValue (Oid, Name, Value) VALUES (@p0, @p1, @p2)", oid, p.Name, ToDb(p.GetValue(obj)));
            }
        }

        private static object ToDb(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is Enum)
            {
                return Convert.ToInt64(value);
            }
            if (value is bool)
            {
                return (bool)value ? 1L : 0L;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToBinary();
            }
            if (value is Guid || value is decimal)
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (value is PersistentBase)
            {
                return ((PersistentBase)value).oid.ToString();
            }
            if (value is IXPList)
            {
                return string.Join(",", ((IEnumerable)value).Cast<PersistentBase>().Select(o => o.oid));
            }
            var image = value as Image;
            if (image != null)
            {
                using (var stream = new MemoryStream())
                {
                    image.Save(stream, ImageFormat.Png);
                    return stream.ToArray();
                }
            }
            return value;
        }

        private object FromDb(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum)
            {
                return Enum.ToObject(type, Convert.ToInt64(value));
            }
            if (type == typeof(bool))
            {
                return Convert.ToInt64(value) != 0;
            }
            if (type == typeof(DateTime))
            {
                return DateTime.FromBinary(Convert.ToInt64(value));
            }
            if (type == typeof(Guid))
            {
                return Guid.Parse((string)value);
            }
            if (type == typeof(byte[]))
            {
                return value;
            }
            if (typeof(Image).IsAssignableFrom(type))
            {
                return new Bitmap(new MemoryStream((byte[])value));
            }
            if (typeof(PersistentBase).IsAssignableFrom(type))
            {
                var obj = Load(Guid.Parse((string)value));
                return type.IsInstanceOfType(obj) ? obj : null;
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>The persisted properties of a type.</summary>
        private static PropertyInfo[] Members(Type type)
        {
            return members.GetOrAdd(type, t => t.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null
                    && (IsList(p.PropertyType) || p.GetSetMethod() != null && IsValue(p.PropertyType))).ToArray());
        }

        private static bool IsList(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(XPCollection<>);
        }

        private static bool IsValue(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(Guid) || type == typeof(byte[]) || typeof(Image).IsAssignableFrom(type) || typeof(PersistentBase).IsAssignableFrom(type);
        }

        /// <summary>A stored type name ("Namespace.Type, Assembly") as a type of a loaded assembly.</summary>
        private static Type Resolve(string name)
        {
            Type type;
            if (!types.TryGetValue(name, out type))
            {
                var fullName = name.Split(',')[0];
                type = Type.GetType(name, false) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
                if (type != null)
                {
                    types[name] = type;
                }
            }
            return type;
        }

        private SqliteConnection Db()
        {
            if (connection == null || connection.State != ConnectionState.Open)
            {
                connection = new SqliteConnection("Data Source=" + Path + ";Version=3");
                connection.Open();
            }
            return connection;
        }

        private void Execute(string sql, params object[] args)
        {
            using (var command = Command(sql, args))
            {
                command.ExecuteNonQuery();
            }
        }

        private List<object[]> Read(string sql, params object[] args)
        {
            var rows = new List<object[]>();
            using (var command = Command(sql, args))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            }
            return rows;
        }

        private SqliteCommand Command(string sql, object[] args)
        {
            var command = Db().CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < args.Length; i++)
            {
                command.Parameters.Add(new SqliteParameter("@p" + i, args[i]));
            }
            return command;
        }
    }

    public class UnitOfWork : Session
    {
        /// <summary>
        /// Only the path constructor is added. What differs from Session is in Pending: a
        /// UnitOfWork commits all of its new objects, while a plain Session commits only the new
        /// objects reachable from saved or changed ones.
        /// </summary>
        public UnitOfWork(string path) : base(path)
        {
        }
    }
}
