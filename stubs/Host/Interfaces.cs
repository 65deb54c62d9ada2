// Stand-in for the accounting host's SDK, written from the project's callers: the interfaces of
// an open company, of its entities and views, of add-in installation, and the host's payroll
// client. Only members that the add-in calls or implements are declared.
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Resources;

namespace Microsoft.BusinessSolutions.SmallBusinessAccounting
{
    // Entities and views.
    public interface IBaseEntity { }
    public interface IBaseEntityV2 { }
    public interface IBaseViewV2 { }
    public interface IBaseMasterView { }
    public interface IBaseMasterViewV2 { }
    public interface IBaseChildView { }
    public interface IBaseChildViewV2 { }
    public interface IExternalMasterViewV2 { }
    public interface IExternalChildViewV2 { }

    /// <summary>A list of rows of one kind, with their entities.</summary>
    public interface IBaseView
    {
        DataView DataView { get; }
        IBaseEntity GetByPrimaryKey(int primaryKey);
        int Count { get; }
    }

    /// <summary>An add-in's top-level entity; its child views are saved with it.</summary>
    public interface IExternalMasterEntityV2
    {
        IList<IExternalChildViewV2> GetChildViews();
        IList<Type> GetChildTypes();
    }

    /// <summary>An add-in's entity owned by another entity.</summary>
    public interface IExternalChildEntityV2
    {
        IList<IExternalChildViewV2> GetChildViews();
        IList<Type> GetChildTypes();
    }

    /// <summary>The host-side storage of one add-in entity: its values by column name.</summary>
    public interface IExternalEntityShellV2
    {
        object GetPropertyValue(string name, Type type);
        void SetPropertyValue(string name, object value);
        object CreateChildView(Type viewType);
    }

    // The open company.
    public interface ISmallBusinessInstance
    {
        ICompanyAccountView Companies { get; }
        string CompanyName { get; }
        string ServerName { get; }
        IEmployeeAccountView EmployeeAccounts { get; }
        IFinancialAccountView FinancialAccounts { get; }
    }

    public interface ISmallBusinessInstanceV2 : ISmallBusinessInstance
    {
        IMiscellaneousEntityFactoryV2 MiscellaneousEntityFactory { get; }
        IInstanceExtensions InstanceExtensions { get; }
        IExternalComponentInfoViewV2 ExternalComponentInfos { get; }
        IAddInInstallerManagerV2 GetAddInInstallerManager();
        IDbUtilityV2 GetDbUtility();
    }

    /// <summary>Creates add-in entities and hands out the view of an entity type.</summary>
    public interface IMiscellaneousEntityFactoryV2
    {
        object GetTypeView(Type entityType);
        object CreateMiscellaneousEntity(Type entityType, object data);
    }

    /// <summary>The objects that extend an open company.</summary>
    public interface IInstanceExtensions { object GetExtensionByType(Type type); }

    /// <summary>The company rows of an open company file (one row).</summary>
    public interface ICompanyAccountView : IBaseView { IBaseEntity GetByDataRow(DataRow row); }
    public interface IEmployeeAccountView : IBaseView { IEmployeeAccount GetByPayrollID(string payrollID); }
    public interface IFinancialAccountView : IBaseView { }
    public interface IEmployeeAccount { string Name { get; } }
    public interface IFinancialAccount { string Name { get; } }
    public interface ICompanyAccount { string PayrollProvisioningID { get; } }
    public interface ICompanyAccountV2 : ICompanyAccount { bool EnableDiagnosticLog { get; } }

    /// <summary>What the company file records about an add-in component's schema.</summary>
    public interface IExternalComponentInfoV2 { int ComponentSchemaVersion { get; } }
    public interface IExternalComponentInfoViewV2 { IExternalComponentInfoV2 GetExternalComponentByComponentGuid(Guid componentGuid); }
    public interface IDbUtilityV2 { void CreateExternalComponentSchema(string companyName, string serverName, ResourceManager resourceManager); }

    // Add-in installation.
    public interface IAddInInstallerManagerV2
    {
        void RegisterAddInInstaller(IAddInInstallerInformationV2 information);
        void RemoveAddInInstaller(Guid addInInstallerGuid);
    }

    public interface IAddInInstallerInformationV2
    {
        AssemblyName InstallerLoaderAssemblyName { get; }
        Guid AddInInstallerGuid { get; }
        Version MinimumAccountingVersionSupported { get; }
        string InvokeType { get; }
        string AddInInstallerDescription { get; }
        string AddInInstallerName { get; }
    }

    /// <summary>The class named by InvokeType: it hands out the installer for a company.</summary>
    public interface IAddInInstallerLoaderV2 { object GetMatchingInstallerInstance(ISmallBusinessInstanceV2 instance); }

    public interface IAddInInstallerV2
    {
        void Setup(ISmallBusinessInstanceV2 instance);
        bool NeedToSetup(ISmallBusinessInstanceV2 instance);
        void Uninstall(ISmallBusinessInstanceV2 instance);
        IList<IDriverInfoV2> ListOfAddIns();
        AssemblyName InstallerLoaderAssemblyName { get; }
        string Name { get; }
        string Description { get; }
        string InvokeType { get; }
        Guid AddInInstallerGuid { get; }
    }

    public interface IDriverInfoV2 { }

    // The host's payroll client.
    public interface ISbaPayrollV2
    {
        bool DownloadGL(string webUrl, object data);
        void Initialize(ISmallBusinessInstance smallBusinessInstance, object authInfo, object data);
        bool PromptForTimesheet { get; set; }
        bool SendAllGLAccounts { get; set; }
        void SyncOnLogin(string syncUrl, object data);
        void SyncOnLogout(string syncUrl, object data);
        Uri Uri { get; set; }
        bool FirstTimeThrough { get; set; }
    }

    /// <summary>The host's own payroll client, a plain stand-in: its members do nothing, and DownloadGL answers true.</summary>
    public class SbaPayrollV2 : ISbaPayrollV2
    {
        public bool PromptForTimesheet { get; set; }
        public bool SendAllGLAccounts { get; set; }
        public Uri Uri { get; set; }
        public bool FirstTimeThrough { get; set; }

        public bool DownloadGL(string webUrl, object data) => true;
        public void SyncOnLogin(string syncUrl, object data) { }
        public void SyncOnLogout(string syncUrl, object data) { }
        public void Initialize(ISmallBusinessInstance smallBusinessInstance, object authInfo, object data) { }
    }
}
