// Stand-in for the accounting host's SDK, written from the project's callers: the in-memory
// storage behind the add-in's entities. One store per entity type per open company holds a
// DataTable (the key columns, one typed column per [Field] property, and a column for any other
// value when it is first saved) and the entities by key; each entity's shell keeps its values by
// column name and converts them on reading.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Globalization;
using System.Reflection;

namespace Microsoft.BusinessSolutions.SmallBusinessAccounting
{
    internal sealed class EntityStore
    {
        internal const string MasterKeyColumn = "ExternalEntityID";
        internal const string ChildKeyColumn = "ExternalChildEntityID";
        internal const string OwnerKeyColumn = "ExternalOwnerEntityID";

        private readonly Dictionary<int, EntityShell> _byKey = new Dictionary<int, EntityShell>();
        private readonly List<EntityShell> _shells = new List<EntityShell>();

        internal EntityStore(SmallBusinessInstance instance, Type entityType)
        {
            Instance = instance;
            EntityType = entityType;
            IsChild = typeof(ExternalChildEntityBase).IsAssignableFrom(entityType);
            KeyColumn = IsChild ? ChildKeyColumn : MasterKeyColumn;
            Table = new DataTable(entityType.Name);
            DataColumn key = Table.Columns.Add(KeyColumn, typeof(int));
            key.AllowDBNull = false;
            Table.PrimaryKey = new DataColumn[] { key };
            if (IsChild)
                Table.Columns.Add(OwnerKeyColumn, typeof(int)).AllowDBNull = false;
            for (Type type = entityType; type != typeof(ExternalMasterEntityBase) && type != typeof(ExternalChildEntityBase) && type != null; type = type.BaseType)
            {
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!property.IsDefined(typeof(FieldAttribute), true))
                        continue;
                    Type valueType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    Type columnType = ColumnTypeOf(valueType);
                    string name = property.Name;
                    if (columnType == null)
                    {
                        // A reference to another entity: its key, under Name + "ID".
                        name += "ID";
                        columnType = typeof(int);
                        ReferenceColumns[name] = valueType;
                    }
                    if (!Table.Columns.Contains(name))
                        Table.Columns.Add(name, columnType);
                }
            }
        }

        internal SmallBusinessInstance Instance { get; private set; }
        internal Type EntityType { get; private set; }
        internal bool IsChild { get; private set; }
        internal string KeyColumn { get; private set; }
        internal DataTable Table { get; private set; }
        /// <summary>The columns that hold a referenced entity's key, with the referenced type.</summary>
        internal Dictionary<string, Type> ReferenceColumns { get; } = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Raised on every change of the table, so that owner-scoped views refresh.</summary>
        internal int Version { get; private set; }
        /// <summary>All entities of this store, saved or not yet saved.</summary>
        internal IEnumerable<EntityShell> Shells => _shells;

        internal EntityShell Find(int key)
        {
            EntityShell shell;
            return _byKey.TryGetValue(key, out shell) ? shell : null;
        }

        internal EntityShell FindByGuid(Guid guid)
        {
            foreach (EntityShell shell in _byKey.Values)
                if (shell.Guid == guid)
                    return shell;
            return null;
        }

        internal void Attach(EntityShell shell)
        {
            shell.Store = this;
            _shells.Add(shell);
        }

        /// <summary>Gives a further entity object the values of the stored entity with the key.</summary>
        internal void Load(EntityShell shell, int key)
        {
            EntityShell existing = Find(key);
            if (existing == null)
                throw new ArgumentException("No " + EntityType.Name + " has the key " + key);
            shell.Store = this;
            shell.Key = key;
            shell.Guid = existing.Guid;
            shell.Owner = existing.Owner;
            shell.IsNew = false;
            foreach (KeyValuePair<string, object> value in existing.Values)
                shell.SetPropertyValue(value.Key, value.Value);
        }

        /// <summary>Writes an entity's row, giving it a key (and a Guid) when it is new.</summary>
        internal void Write(EntityShell shell)
        {
            if (shell.IsNew)
            {
                shell.Key = Instance.NextKey();
                if (shell.Guid == Guid.Empty)
                    shell.Guid = Guid.NewGuid();
                shell.IsNew = false;
                _byKey[shell.Key] = shell;
            }
            DataRow row = Table.Rows.Find(shell.Key);
            bool added = row == null;
            if (added)
            {
                row = Table.NewRow();
                row[KeyColumn] = shell.Key;
            }
            if (IsChild)
                row[OwnerKeyColumn] = shell.Owner == null ? 0 : shell.Owner.Key;
            foreach (KeyValuePair<string, object> value in shell.Values)
            {
                DataColumn column = Table.Columns[value.Key] ?? Table.Columns.Add(value.Key, value.Value == null || value.Value == DBNull.Value ? typeof(object)
                    : ColumnTypeOf(value.Value.GetType()) ?? (EntityShell.Of(value.Value) != null ? typeof(int) : typeof(object)));
                try
                {
                    row[column] = ToCell(value.Value, column.DataType);
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException(string.Format("{0}.{1} cannot hold the value {2}", EntityType.Name, value.Key, value.Value), e);
                }
            }
            if (added)
                Table.Rows.Add(row);
            Version++;
        }

        internal void Remove(EntityShell shell)
        {
            _shells.Remove(shell);
            DataRow row = shell.IsNew ? null : Table.Rows.Find(shell.Key);
            if (row != null)
                Table.Rows.Remove(row);
            _byKey.Remove(shell.Key);
            Version++;
        }

        /// <summary>The column type of a [Field] value type; null for a reference to an entity.</summary>
        private static Type ColumnTypeOf(Type valueType)
        {
            if (valueType == typeof(SqlDateTime) || valueType == typeof(DateTime))
                return typeof(DateTime);
            if (valueType.IsEnum)
                return Enum.GetUnderlyingType(valueType);
            if (valueType.IsPrimitive || valueType == typeof(string) || valueType == typeof(decimal) || valueType == typeof(Guid))
                return valueType;
            return null;
        }

        /// <summary>A shell value as a cell: an entity as its key, SqlDateTime as DateTime, SqlDateTime.Null as DBNull.</summary>
        private static object ToCell(object value, Type columnType)
        {
            if (value == null || value == DBNull.Value)
                return DBNull.Value;
            EntityShell referenced = EntityShell.Of(value);
            if (referenced != null)
                return referenced.IsNew ? (object)DBNull.Value : referenced.Key;
            if (value is SqlDateTime)
                return ((SqlDateTime)value).IsNull ? (object)DBNull.Value : ((SqlDateTime)value).Value;
            if (columnType == typeof(object) || columnType.IsInstanceOfType(value))
                return value;
            if (value is Enum)
                value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
            return Convert.ChangeType(value, columnType, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The host side of one entity: its key, its owner, its values by column name.</summary>
    internal sealed class EntityShell : IExternalEntityShellV2
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal EntityShell(object entity) { Entity = entity; }

        internal object Entity { get; private set; }
        internal EntityStore Store { get; set; }
        /// <summary>The owner's shell, for a child entity.</summary>
        internal EntityShell Owner { get; set; }
        internal int Key { get; set; }
        internal Guid Guid { get; set; }
        internal bool IsNew { get; set; } = true;
        internal bool IsDirty { get; private set; }
        internal bool IsDeleted { get; private set; }
        internal int ChangeCount { get; private set; }
        internal IEnumerable<KeyValuePair<string, object>> Values => _values;
        internal SmallBusinessInstance Instance => Store == null ? null : Store.Instance;

        /// <summary>The shell of an entity object of the stand-in's base classes; null for anything else.</summary>
        internal static EntityShell Of(object entity)
        {
            if (entity is ExternalMasterEntityBase)
                return ((ExternalMasterEntityBase)entity).HostShell;
            return entity is ExternalChildEntityBase ? ((ExternalChildEntityBase)entity).HostShell : null;
        }

        private static readonly HashSet<string> KeyNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            EntityStore.MasterKeyColumn, EntityStore.ChildKeyColumn, EntityStore.OwnerKeyColumn
        };

        /// <summary>A stored value as the requested type; the host's key columns read as ints.</summary>
        public object GetPropertyValue(string name, Type type)
        {
            object raw;
            if (string.Equals(name, EntityStore.OwnerKeyColumn, StringComparison.OrdinalIgnoreCase))
                raw = Owner == null ? 0 : Owner.Key;
            else if (KeyNames.Contains(name))
                raw = Key;
            else if (!_values.TryGetValue(name, out raw))
                raw = null;
            return Read(raw, type);
        }

        /// <summary>Stores the value as given. The host's key columns are its own and are not written.</summary>
        public void SetPropertyValue(string name, object value)
        {
            if (KeyNames.Contains(name) || IsDeleted)
                return;
            _values[name] = value;
            IsDirty = true;
        }

        /// <summary>Creates the add-in's view of this entity's children, through its (owner) or (owner, childType) constructor.</summary>
        public object CreateChildView(Type viewType)
        {
            if (Instance == null)
                throw new InvalidOperationException("The entity is not attached to a company.");
            object view = Reflect.Find(viewType, Entity) != null ? Reflect.Create(viewType, Entity) : null;
            ExternalChildViewBase childView = view as ExternalChildViewBase;
            if (childView == null || !childView.IsBound)
            {
                Type childType = SmallBusinessInstance.EntityTypeOfView(viewType);
                if (childType == null)
                    throw new ArgumentException("No entity type has the view " + viewType.FullName, "viewType");
                view = view ?? Reflect.Create(viewType, Entity, childType);
                childView = view as ExternalChildViewBase;
                if (childView != null && !childView.IsBound)
                    childView.Bind(Instance.StoreFor(childType), this);
            }
            return view;
        }

        private object Read(object raw, Type type)
        {
            if (type == null || type == typeof(object))
                return raw ?? DBNull.Value;
            if (raw == null || raw == DBNull.Value)
                return type == typeof(SqlDateTime) ? SqlDateTime.Null : type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(raw))
                return raw;
            EntityShell referenced = Of(raw);
            if (referenced != null)
                return type == typeof(int) ? (object)referenced.Key : null;
            if (type == typeof(SqlDateTime))
                return raw is DateTime ? new SqlDateTime((DateTime)raw) : SqlDateTime.Null;
            if (raw is SqlDateTime && type == typeof(DateTime))
                return ((SqlDateTime)raw).IsNull ? default(DateTime) : ((SqlDateTime)raw).Value;
            if (type.IsEnum)
                return Enum.ToObject(type, Convert.ToInt64(raw, CultureInfo.InvariantCulture));
            if (type == typeof(Guid) && raw is string)
                return new Guid((string)raw);
            if (raw is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                return Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>Saves the entity, then every new or changed entity of its child views, recursively.</summary>
        internal void SaveTree() => Save(new HashSet<EntityShell>());

        private void Save(HashSet<EntityShell> visited)
        {
            // A child whose owner has no key yet is saved with its owner.
            if (IsDeleted || Store == null || !visited.Add(this) || (Owner != null && Owner.IsNew))
                return;
            if (IsNew || IsDirty)
            {
                Store.Write(this);
                IsDirty = false;
                ChangeCount++;
            }
            foreach (ExternalChildViewBase view in ChildViews())
                foreach (EntityShell child in view.Members())
                    child.Save(visited);
        }

        /// <summary>Deletes the entity's row and, first, those of the entities it owns.</summary>
        internal void DeleteTree() => Delete(new HashSet<EntityShell>());

        private void Delete(HashSet<EntityShell> visited)
        {
            if (IsDeleted || Store == null || !visited.Add(this))
                return;
            foreach (ExternalChildViewBase view in ChildViews())
                foreach (EntityShell child in view.Members())
                    if (child.Owner == this)
                        child.Delete(visited);
            Store.Remove(this);
            IsDeleted = true;
        }

        private List<ExternalChildViewBase> ChildViews()
        {
            IList<IExternalChildViewV2> views = Entity is ExternalMasterEntityBase
                ? ((ExternalMasterEntityBase)Entity).GetChildViews()
                : ((ExternalChildEntityBase)Entity).GetChildViews();
            List<ExternalChildViewBase> result = new List<ExternalChildViewBase>();
            foreach (IExternalChildViewV2 view in views ?? new IExternalChildViewV2[0])
                if (view is ExternalChildViewBase && ((ExternalChildViewBase)view).IsBound)
                    result.Add((ExternalChildViewBase)view);
            return result;
        }
    }
}
