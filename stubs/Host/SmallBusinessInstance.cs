// Stand-in for the accounting host's SDK, written from the project's callers: one open company
// file (company name, server name, payroll provisioning id, diagnostic-log flag), its employee
// and financial accounts, its entity factory and its extensions, and the records that outlive a run: registered add-in installers
// and the component schemas installed in a company, kept in the registry under
// HKLM\SOFTWARE\HostStandIn (AddInInstallers\{guid}, Companies\server|company\Components\{guid}).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Microsoft.Win32;

namespace Microsoft.BusinessSolutions.SmallBusinessAccounting
{
    /// <summary>One open company file. Its entities live in memory, one store per entity type.</summary>
    public sealed class SmallBusinessInstance : ISmallBusinessInstanceV2, IMiscellaneousEntityFactoryV2, IInstanceExtensions,
        IExternalComponentInfoViewV2, IDbUtilityV2, IAddInInstallerManagerV2
    {
        private const string RootPath = @"SOFTWARE\HostStandIn";
        private const string InstallersPath = RootPath + @"\AddInInstallers";
        /// <summary>The payroll component, whose schema the payroll add-in's scripts create.</summary>
        private static readonly Guid PayrollComponentGuid = new Guid("D1C5B10A-59C9-4fbb-B008-412B81FE670D");
        private const int PayrollComponentSchemaVersion = 1;

        private readonly CompanyAccount _account;
        private readonly AccountView _companies = new AccountView("CompanyName", "ServerName", "PayrollProvisioningID", "EnableDiagnosticLog");
        private readonly AccountView _employeeAccounts = new AccountView("Name", "PayrollID");
        private readonly AccountView _financialAccounts = new AccountView("Name");
        private readonly Dictionary<Type, EntityStore> _stores = new Dictionary<Type, EntityStore>();
        private readonly Dictionary<Type, object> _typeViews = new Dictionary<Type, object>();
        private List<object> _extensions;
        private int _lastKey;

        /// <summary>Opens the company file of a company on a server.</summary>
        /// <param name="payrollProvisioningId">The company's payroll provisioning id, a GUID string.</param>
        public SmallBusinessInstance(string companyName, string serverName, string payrollProvisioningId)
        {
            if (companyName == null) throw new ArgumentNullException("companyName");
            if (serverName == null) throw new ArgumentNullException("serverName");
            CompanyName = companyName;
            ServerName = serverName;
            _account = new CompanyAccount { PayrollProvisioningID = payrollProvisioningId };
            _companies.Add(_account, companyName, serverName, payrollProvisioningId, false);
        }

        public string CompanyName { get; private set; }
        public string ServerName { get; private set; }

        /// <summary>The company's diagnostic-log setting, which its company account answers.</summary>
        public bool EnableDiagnosticLog
        {
            get { return _account.EnableDiagnosticLog; }
            set { _account.EnableDiagnosticLog = value; _companies.DataView.Table.Rows[0]["EnableDiagnosticLog"] = value; }
        }

        public ICompanyAccountView Companies => _companies;
        public IEmployeeAccountView EmployeeAccounts => _employeeAccounts;
        public IFinancialAccountView FinancialAccounts => _financialAccounts;
        public IMiscellaneousEntityFactoryV2 MiscellaneousEntityFactory => this;
        public IInstanceExtensions InstanceExtensions => this;
        public IExternalComponentInfoViewV2 ExternalComponentInfos => this;
        public IAddInInstallerManagerV2 GetAddInInstallerManager() => this;
        public IDbUtilityV2 GetDbUtility() => this;

        #region Entity factory

        /// <summary>The view of an entity type: one object of its [Entity(ViewType=...)] per company.</summary>
        public object GetTypeView(Type entityType)
        {
            object view;
            if (_typeViews.TryGetValue(entityType, out view))
                return view;
            Type viewType = ViewTypeOf(entityType);
            if (viewType == null)
                throw new ArgumentException("No [Entity(ViewType=...)] on " + entityType.FullName, "entityType");
            if (typeof(ExternalMasterViewBase).IsAssignableFrom(viewType))
            {
                view = Reflect.Create(viewType, this);
            }
            else
            {
                ExternalChildViewBase childView = (ExternalChildViewBase)Reflect.Create(viewType);
                childView.Bind(StoreFor(entityType), null);
                view = childView;
            }
            return _typeViews[entityType] = view;
        }

        /// <summary>A new, unsaved entity of the type, attached to the type's view.</summary>
        public object CreateMiscellaneousEntity(Type entityType, object data)
        {
            object view = GetTypeView(entityType);
            ExternalChildViewBase childView = view as ExternalChildViewBase;
            return childView != null ? childView.CreateChildEntity() : Reflect.Create(entityType, view);
        }

        internal EntityStore StoreFor(Type entityType)
        {
            EntityStore store;
            if (!_stores.TryGetValue(entityType, out store))
                _stores.Add(entityType, store = new EntityStore(this, entityType));
            return store;
        }

        /// <summary>Keys are unique across all entity types of the company, so an owner key names one entity.</summary>
        internal int NextKey() => ++_lastKey;

        internal static Type ViewTypeOf(Type entityType)
        {
            EntityAttribute entity = (EntityAttribute)Attribute.GetCustomAttribute(entityType, typeof(EntityAttribute), false);
            return entity == null ? null : entity.ViewType;
        }

        /// <summary>The entity type whose [Entity].ViewType is the view type.</summary>
        internal static Type EntityTypeOfView(Type viewType)
        {
            lock (EntityTypesOfViews)
            {
                Type found;
                if (!EntityTypesOfViews.TryGetValue(viewType, out found))
                    EntityTypesOfViews[viewType] = found = Array.Find(Reflect.TypesOf(viewType.Assembly), type => ViewTypeOf(type) == viewType);
                return found;
            }
        }

        private static readonly Dictionary<Type, Type> EntityTypesOfViews = new Dictionary<Type, Type>();

        #endregion

        #region Extensions

        /// <summary>
        /// The object of the [Extension(ExtendingType = typeof(ISmallBusinessInstanceV2))] class,
        /// created once for this company, if it is of the requested type; null otherwise.
        /// </summary>
        public object GetExtensionByType(Type type)
        {
            if (_extensions == null)
            {
                List<object> created = new List<object>();
                foreach (Type extensionType in FindExtensionTypes())
                    created.Add(Reflect.Create(extensionType, this));
                _extensions = created;
            }
            return _extensions.Find(type.IsInstanceOfType);
        }

        /// <summary>The extension classes in the assemblies that use the host: those loaded, and those in the application folder.</summary>
        private static List<Type> FindExtensionTypes()
        {
            Dictionary<string, Assembly> addIns = new Dictionary<string, Assembly>(StringComparer.OrdinalIgnoreCase);
            HashSet<string> loaded = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                loaded.Add(assembly.GetName().Name);
                if (UsesHost(assembly))
                    addIns[assembly.GetName().Name] = assembly;
            }
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(folder, "*.dll").Concat(Directory.GetFiles(folder, "*.exe")))
            {
                try
                {
                    string name = AssemblyName.GetAssemblyName(file).Name;
                    if (!loaded.Contains(name) && UsesHost(Assembly.ReflectionOnlyLoadFrom(file)))
                        addIns[name] = Assembly.LoadFrom(file);
                }
                catch (Exception)
                {
                    // Not a managed assembly, or one that cannot be read: not an add-in.
                }
            }
            List<Type> found = new List<Type>();
            foreach (Assembly assembly in addIns.Values)
                foreach (Type type in Reflect.TypesOf(assembly))
                {
                    ExtensionAttribute extension = (ExtensionAttribute)Attribute.GetCustomAttribute(type, typeof(ExtensionAttribute), false);
                    if (extension != null && extension.ExtendingType == typeof(ISmallBusinessInstanceV2) && !type.IsAbstract)
                        found.Add(type);
                }
            return found;
        }

        private static bool UsesHost(Assembly assembly)
        {
            string hostName = typeof(SmallBusinessInstance).Assembly.GetName().Name;
            try
            {
                return assembly.GetReferencedAssemblies().Any(reference => reference.Name == hostName);
            }
            catch (Exception)
            {
                return false; // A dynamic assembly, which has no references to read.
            }
        }

        #endregion

        #region Accounts

        /// <summary>Adds an employee account; payrollID is the payroll employee's GUID in "B" format. Keys run 1, 2, ...</summary>
        public void AddEmployeeAccount(string name, string payrollID)
        {
            _employeeAccounts.Add(new EmployeeAccount { Name = name, PayrollID = payrollID }, name, payrollID);
        }

        /// <summary>Adds a financial account, the next key of the company's accounts (1, 2, ...).</summary>
        public void AddFinancialAccount(string name)
        {
            _financialAccounts.Add(new FinancialAccount { Name = name }, name);
        }

        private sealed class CompanyAccount : ICompanyAccountV2, IBaseEntity
        {
            public string PayrollProvisioningID { get; internal set; }
            public bool EnableDiagnosticLog { get; internal set; }
        }

        private sealed class EmployeeAccount : IEmployeeAccount, IBaseEntity
        {
            public string Name { get; internal set; }
            internal string PayrollID;
        }

        private sealed class FinancialAccount : IFinancialAccount, IBaseEntity
        {
            public string Name { get; internal set; }
        }

        /// <summary>A host list of accounts: a table with an "ID" column, and the accounts by ID.</summary>
        private sealed class AccountView : ICompanyAccountView, IEmployeeAccountView, IFinancialAccountView
        {
            private readonly DataTable _table = new DataTable("Accounts");
            private readonly List<IBaseEntity> _accounts = new List<IBaseEntity>();

            internal AccountView(params string[] columns)
            {
                _table.Columns.Add("ID", typeof(int));
                foreach (string column in columns)
                    _table.Columns.Add(column, column == "EnableDiagnosticLog" ? typeof(bool) : typeof(string));
                DataView = new DataView(_table);
            }

            internal void Add(IBaseEntity account, params object[] values)
            {
                _accounts.Add(account);
                object[] row = new object[values.Length + 1];
                row[0] = _accounts.Count;
                values.CopyTo(row, 1);
                _table.Rows.Add(row);
            }

            public DataView DataView { get; private set; }
            public int Count => DataView.Count;
            public IBaseEntity GetByPrimaryKey(int primaryKey) => primaryKey > 0 && primaryKey <= _accounts.Count ? _accounts[primaryKey - 1] : null;
            public IBaseEntity GetByDataRow(DataRow row) => GetByPrimaryKey((int)row["ID"]);
            public IEmployeeAccount GetByPayrollID(string payrollID) =>
                (IEmployeeAccount)_accounts.Find(a => a is EmployeeAccount && string.Equals(((EmployeeAccount)a).PayrollID, payrollID, StringComparison.OrdinalIgnoreCase));
        }

        #endregion

        #region Component schemas

        private static string ComponentKeyPath(string companyName, string serverName, Guid componentGuid)
        {
            return RootPath + @"\Companies\" + (serverName + "|" + companyName).Replace('\\', '/') + @"\Components\" + componentGuid.ToString("B");
        }

        private sealed class ComponentInfo : IExternalComponentInfoV2
        {
            public int ComponentSchemaVersion { get; internal set; }
        }

        /// <summary>What this company has installed of the component, or null.</summary>
        public IExternalComponentInfoV2 GetExternalComponentByComponentGuid(Guid componentGuid)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ComponentKeyPath(CompanyName, ServerName, componentGuid)))
                return key == null ? null : new ComponentInfo { ComponentSchemaVersion = Convert.ToInt32(key.GetValue("SchemaVersion", 0)) };
        }

        /// <summary>
        /// Runs the scripts of an add-in's schema resource against a company. There is no database:
        /// the scripts (each string entry of the resource set) are read, and the payroll component
        /// is recorded as installed in that company, with its schema version and the script names.
        /// </summary>
        public void CreateExternalComponentSchema(string companyName, string serverName, ResourceManager resourceManager)
        {
            if (resourceManager == null) throw new ArgumentNullException("resourceManager");
            ResourceSet scripts = resourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true);
            SortedDictionary<string, string> byName = new SortedDictionary<string, string>(StringComparer.Ordinal);
            IDictionaryEnumerator entries = scripts.GetEnumerator();
            while (entries.MoveNext())
                if (entries.Value is string && ((string)entries.Value).Trim().Length > 0)
                    byName[(string)entries.Key] = (string)entries.Value;
            if (byName.Count == 0)
                throw new InvalidOperationException("The resource " + resourceManager.BaseName + " holds no scripts.");
            // Whichever add-in's resource is passed, this stub records the payroll component's
            // GUID with a fixed schema version of 1 and executes none of the script text, unlike
            // the host's own method, which runs the scripts against the company's database.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ComponentKeyPath(companyName, serverName, PayrollComponentGuid)))
            {
                key.SetValue("SchemaVersion", PayrollComponentSchemaVersion, RegistryValueKind.DWord);
                key.SetValue("Scripts", new List<string>(byName.Keys).ToArray(), RegistryValueKind.MultiString);
            }
        }

        #endregion

        #region Add-in installers

        private sealed class Registration : IAddInInstallerInformationV2
        {
            public AssemblyName InstallerLoaderAssemblyName { get; internal set; }
            public Guid AddInInstallerGuid { get; internal set; }
            public Version MinimumAccountingVersionSupported { get; internal set; }
            public string InvokeType { get; internal set; }
            public string AddInInstallerDescription { get; internal set; }
            public string AddInInstallerName { get; internal set; }
        }

        /// <summary>Registers (or replaces) an add-in installer on this machine.</summary>
        public void RegisterAddInInstaller(IAddInInstallerInformationV2 information)
        {
            if (information == null) throw new ArgumentNullException("information");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallersPath + @"\" + information.AddInInstallerGuid.ToString("B")))
            {
                key.SetValue("AssemblyName", information.InstallerLoaderAssemblyName == null ? "" : information.InstallerLoaderAssemblyName.FullName);
                key.SetValue("InvokeType", information.InvokeType ?? "");
                key.SetValue("Name", information.AddInInstallerName ?? "");
                key.SetValue("Description", information.AddInInstallerDescription ?? "");
                key.SetValue("MinimumVersion", information.MinimumAccountingVersionSupported == null ? "" : information.MinimumAccountingVersionSupported.ToString());
            }
        }

        public void RemoveAddInInstaller(Guid addInInstallerGuid)
        {
            using (RegistryKey installers = Registry.LocalMachine.OpenSubKey(InstallersPath, true))
                if (installers != null)
                    installers.DeleteSubKeyTree(addInInstallerGuid.ToString("B"), false);
        }

        /// <summary>The add-in installers registered on this machine (by this or an earlier run).</summary>
        public IList<IAddInInstallerInformationV2> ListAddInInstallers()
        {
            List<IAddInInstallerInformationV2> list = new List<IAddInInstallerInformationV2>();
            using (RegistryKey installers = Registry.LocalMachine.OpenSubKey(InstallersPath))
            {
                foreach (string name in installers == null ? new string[0] : installers.GetSubKeyNames())
                    using (RegistryKey key = installers.OpenSubKey(name))
                    {
                        string assemblyName = (string)key.GetValue("AssemblyName", "");
                        string version = (string)key.GetValue("MinimumVersion", "");
                        list.Add(new Registration
                        {
                            AddInInstallerGuid = new Guid(name),
                            InstallerLoaderAssemblyName = assemblyName.Length == 0 ? null : new AssemblyName(assemblyName),
                            InvokeType = (string)key.GetValue("InvokeType", ""),
                            AddInInstallerName = (string)key.GetValue("Name", ""),
                            AddInInstallerDescription = (string)key.GetValue("Description", ""),
                            MinimumAccountingVersionSupported = version.Length == 0 ? null : new Version(version)
                        });
                    }
            }
            return list;
        }

        #endregion
    }

    /// <summary>Reflection helpers: the add-in's classes have non-public constructors.</summary>
    internal static class Reflect
    {
        /// <summary>Creates an object through the constructor whose parameters take the arguments.</summary>
        internal static object Create(Type type, params object[] args)
        {
            ConstructorInfo constructor = Find(type, args);
            if (constructor == null)
                throw new MissingMethodException("No constructor of " + type.FullName + " takes " + args.Length + " such argument(s).");
            try
            {
                return constructor.Invoke(args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static ConstructorInfo Find(Type type, params object[] args)
        {
            foreach (ConstructorInfo constructor in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ParameterInfo[] parameters = constructor.GetParameters();
                bool fits = parameters.Length == args.Length;
                for (int i = 0; i < args.Length && fits; i++)
                    fits = args[i] == null ? !parameters[i].ParameterType.IsValueType : parameters[i].ParameterType.IsInstanceOfType(args[i]);
                if (fits)
                    return constructor;
            }
            return null;
        }

        internal static Type[] TypesOf(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return Array.FindAll(e.Types, t => t != null);
            }
        }
    }
}
