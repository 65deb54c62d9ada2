// Stand-in for the accounting host's SDK, written from the project's callers: the four base
// classes of an add-in's entities and views. Entities keep their values in the host's shell;
// views show the rows of their entity type (a child view only those of its owner).
using System;
using System.Collections.Generic;
using System.Data;

namespace Microsoft.BusinessSolutions.SmallBusinessAccounting
{
    /// <summary>Base of an add-in's top-level entity.</summary>
    public abstract class ExternalMasterEntityBase : IExternalMasterEntityV2, IBaseEntityV2, IBaseEntity
    {
        internal readonly EntityShell HostShell;

        /// <summary>An entity not yet attached to a company; the host attaches it.</summary>
        protected ExternalMasterEntityBase() { HostShell = new EntityShell(this); }

        /// <summary>A new entity of the view's company, unsaved until Save.</summary>
        protected ExternalMasterEntityBase(IExternalMasterViewV2 view) : this() { StoreOf(view).Attach(HostShell); }

        /// <summary>The stored entity with this key.</summary>
        protected ExternalMasterEntityBase(IExternalMasterViewV2 view, int entityId) : this() { StoreOf(view).Load(HostShell, entityId); }

        /// <summary>The stored entity with this Guid, or a new one that will carry it.</summary>
        protected ExternalMasterEntityBase(IExternalMasterViewV2 view, Guid guid) : this()
        {
            EntityShell existing = StoreOf(view).FindByGuid(guid);
            if (existing != null)
                StoreOf(view).Load(HostShell, existing.Key);
            else
                StoreOf(view).Attach(HostShell);
            HostShell.Guid = guid;
        }

        private static EntityStore StoreOf(IExternalMasterViewV2 view)
        {
            ExternalMasterViewBase masterView = view as ExternalMasterViewBase;
            if (masterView == null || masterView.HostStore == null)
                throw new ArgumentException("The view is not a view of an open company.", "view");
            return masterView.HostStore;
        }

        protected IExternalEntityShellV2 Shell => HostShell;
        public ISmallBusinessInstance SmallBusinessInstance => HostShell.Instance;
        public int PrimaryKey() => HostShell.Key;
        public bool IsNew => HostShell.IsNew;
        public bool IsDirty => HostShell.IsDirty;
        public bool HasBeenDeleted => HostShell.IsDeleted;
        public int ChangeCount => HostShell.ChangeCount;
        public Guid Guid => HostShell.Guid;

        /// <summary>Writes the entity (a new one gets its key and Guid), then the new or changed entities of its child views.</summary>
        public void Save() => HostShell.SaveTree();

        /// <summary>Removes the entity and the entities it owns.</summary>
        public void Delete() => HostShell.DeleteTree();

        public virtual IList<IExternalChildViewV2> GetChildViews() => new List<IExternalChildViewV2>();
        public virtual IList<Type> GetChildTypes() => new List<Type>();
    }

    /// <summary>Base of an add-in's entity owned by another entity; it is saved with its owner.</summary>
    public abstract class ExternalChildEntityBase : IExternalChildEntityV2, IBaseEntityV2, IBaseEntity
    {
        internal readonly EntityShell HostShell;
        private ExternalChildViewBase _childView;

        /// <summary>An entity not yet attached to a view; the host attaches it.</summary>
        protected ExternalChildEntityBase() { HostShell = new EntityShell(this); }

        /// <summary>A new entity of the view's owner, unsaved until the owner is saved.</summary>
        protected ExternalChildEntityBase(ExternalChildViewBase childView) : this() { AttachTo(childView); }

        internal void AttachTo(ExternalChildViewBase childView)
        {
            if (childView == null || !childView.IsBound)
                throw new ArgumentException("The view is not a view of an open company.", "childView");
            _childView = childView;
            HostShell.Owner = childView.Owner;
            childView.Store.Attach(HostShell);
        }

        protected IExternalEntityShellV2 Shell => HostShell;
        /// <summary>The view this entity was created in; its OwnerEntity is the entity's owner.</summary>
        protected ExternalChildViewBase ChildView => _childView;
        public ISmallBusinessInstance SmallBusinessInstance => HostShell.Instance;
        public int PrimaryKey() => HostShell.Key;
        public bool IsNew => HostShell.IsNew;
        public bool IsDirty => HostShell.IsDirty;
        public bool HasBeenDeleted => HostShell.IsDeleted;
        public int ChangeCount => HostShell.ChangeCount;

        public virtual IList<IExternalChildViewV2> GetChildViews() => new List<IExternalChildViewV2>();
        public virtual IList<Type> GetChildTypes() => new List<Type>();
    }

    /// <summary>Base of the view of an add-in's top-level entity type: all its saved rows.</summary>
    public abstract class ExternalMasterViewBase : IExternalMasterViewV2, IBaseMasterViewV2, IBaseMasterView, IBaseViewV2, IBaseView
    {
        internal readonly EntityStore HostStore;
        private DataView _view;

        protected ExternalMasterViewBase() { }

        protected ExternalMasterViewBase(ISmallBusinessInstanceV2 instance, Type entityType)
        {
            if (instance == null) throw new ArgumentNullException("instance");
            if (entityType == null) throw new ArgumentNullException("entityType");
            SmallBusinessInstance company = instance as SmallBusinessInstance;
            if (company == null)
                throw new ArgumentException("Not a company opened in this host.", "instance");
            HostStore = company.StoreFor(entityType);
        }

        protected ISmallBusinessInstance InstanceObject => HostStore == null ? null : HostStore.Instance;

        /// <summary>One row per saved entity: ExternalEntityID, then a column per field.</summary>
        public DataView DataView => _view ?? (_view = new DataView(HostStore == null ? new DataTable() : HostStore.Table));
        public int Count => DataView.Count;
        public IBaseEntity GetByPrimaryKey(int primaryKey) => EntityOf(HostStore == null ? null : HostStore.Find(primaryKey));
        /// <summary>The saved entity with this host Guid, or null.</summary>
        public IBaseEntity GetByGuid(Guid guid) => EntityOf(HostStore == null ? null : HostStore.FindByGuid(guid));

        internal static IBaseEntity EntityOf(EntityShell shell) => shell == null ? null : (IBaseEntity)shell.Entity;
    }

    /// <summary>
    /// Base of a view of child entities: those of one owner, or all of the type when the view is
    /// the one handed out for the type itself (GetTypeView).
    /// </summary>
    public abstract class ExternalChildViewBase : IExternalChildViewV2, IBaseChildViewV2, IBaseChildView, IBaseViewV2, IBaseView
    {
        private readonly List<string> _scopeColumns = new List<string>();
        private DataTable _scoped;
        private DataView _view;
        private int _seenVersion = -1;
        private int _seenOwnerKey = -1;

        protected ExternalChildViewBase() { }

        protected ExternalChildViewBase(IBaseEntity ownerEntity, Type childEntityType)
        {
            if (ownerEntity == null) throw new ArgumentNullException("ownerEntity");
            if (childEntityType == null) throw new ArgumentNullException("childEntityType");
            EntityShell owner = EntityShell.Of(ownerEntity);
            if (owner == null || owner.Instance == null)
                throw new ArgumentException("The owner is not an entity of an open company.", "ownerEntity");
            Bind(owner.Instance.StoreFor(childEntityType), owner);
        }

        internal EntityStore Store { get; private set; }
        internal EntityShell Owner { get; private set; }
        internal bool IsBound => Store != null;

        /// <summary>
        /// Binds the view to the store of its child type and to its owner (null: all rows). An
        /// owner's rows are those it owns, and those owned by another kind of entity that refer to
        /// it (an employee's pay-run summaries, which the pay runs own).
        /// </summary>
        internal void Bind(EntityStore store, EntityShell owner)
        {
            Store = store;
            Owner = owner;
            _scopeColumns.Clear();
            if (owner != null)
                foreach (KeyValuePair<string, Type> column in store.ReferenceColumns)
                    if (column.Value.IsInstanceOfType(owner.Entity))
                        _scopeColumns.Add(column.Key);
        }

        protected ISmallBusinessInstance InstanceObject => Store == null ? null : Store.Instance;
        public object OwnerEntity => Owner == null ? null : Owner.Entity;
        public int Count => DataView.Count;
        public IBaseEntity GetByPrimaryKey(int primaryKey) => ExternalMasterViewBase.EntityOf(Store == null ? null : Store.Find(primaryKey));

        /// <summary>One row per saved entity of the view: ExternalChildEntityID, ExternalOwnerEntityID, then a column per field.</summary>
        public DataView DataView
        {
            get
            {
                if (Store == null || Owner == null)
                    return _view ?? (_view = new DataView(Store == null ? new DataTable() : Store.Table));
                if (_scoped == null)
                    _view = new DataView(_scoped = Store.Table.Clone());
                if (_seenVersion != Store.Version || _seenOwnerKey != Owner.Key || _scoped.Columns.Count != Store.Table.Columns.Count)
                    Refresh();
                return _view;
            }
        }

        /// <summary>A new, unsaved entity of the view's child type, owned by the view's owner.</summary>
        public IBaseEntity CreateChildEntity()
        {
            if (Store == null)
                throw new InvalidOperationException("The view is not a view of an open company.");
            if (Reflect.Find(Store.EntityType, this) != null)
                return (IBaseEntity)Reflect.Create(Store.EntityType, this);
            ExternalChildEntityBase entity = (ExternalChildEntityBase)Reflect.Create(Store.EntityType);
            entity.AttachTo(this);
            return (IBaseEntity)entity;
        }

        /// <summary>The entities of this view, saved or not.</summary>
        internal List<EntityShell> Members()
        {
            List<EntityShell> members = new List<EntityShell>();
            if (Store != null)
                foreach (EntityShell shell in Store.Shells)
                    if (Owner == null || shell.Owner == Owner || ReferencesOwner(shell))
                        members.Add(shell);
            return members;
        }

        private bool ReferencesOwner(EntityShell shell)
        {
            if (shell.Owner == null || shell.Owner.Entity.GetType() == Owner.Entity.GetType())
                return false;
            foreach (string column in _scopeColumns)
            {
                object value = shell.GetPropertyValue(column, typeof(object));
                if (EntityShell.Of(value) == Owner || (value is int && !Owner.IsNew && (int)value == Owner.Key))
                    return true;
            }
            return false;
        }

        private void Refresh()
        {
            DataTable source = Store.Table;
            foreach (DataColumn column in source.Columns)
                if (!_scoped.Columns.Contains(column.ColumnName))
                    _scoped.Columns.Add(column.ColumnName, column.DataType);
            HashSet<int> keys = new HashSet<int>();
            foreach (EntityShell shell in Members())
                if (!shell.IsNew)
                    keys.Add(shell.Key);
            _scoped.BeginLoadData();
            _scoped.Rows.Clear();
            foreach (DataRow row in source.Rows)
                if (keys.Contains((int)row[Store.KeyColumn]))
                    _scoped.ImportRow(row);
            _scoped.EndLoadData();
            _seenVersion = Store.Version;
            _seenOwnerKey = Owner.Key;
        }
    }
}
