using System;
using System.Data;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Sdk.Data.CompanyEmployee;
using Prirorio.Office.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    /// <summary>
    /// 
    /// The interface that provides basic retrieval and search methods on the main PRIRORIO company.
    /// The lookup is provided in various manners depending on which search method is used.
    /// 
    /// </summary>
    /// 
    [Sql]
    public sealed class PrirorioCompanyView : PrirorioBaseMasterView, IPrirorioCompanyView
    {
       
        /// <summary>
        /// Builds a view over the company table of the given accounting instance; every company row
        /// is cast to PrirorioCompany.
        /// </summary>
        internal PrirorioCompanyView(ISmallBusinessInstanceV2 sbaInstance) : base(sbaInstance, typeof(PrirorioCompany)) { 
        }

        internal PrirorioCompanyView(IPrirorioPayrollInstance payrollInstance) : base(payrollInstance, typeof(PrirorioCompany)) {
        }

        internal PrirorioCompanyView() { 
        }

        #region IPrirorioCompanyView Members

        /// <summary>
        /// Returns null when the row does not map to an IPrirorioCompany, because of the "as" cast.
        /// </summary>
        public IPrirorioCompany GetCompany(DataRow row) { 
            return GetByDataRow(row) as IPrirorioCompany;
        }

        public IPrirorioCompany GetCompany(int primaryKey) { 
            return GetByPrimaryKey(primaryKey) as IPrirorioCompany;           
        }

        /// <summary>
        /// Looks up by synchronization guid, not by primary key; returns null when no row carries
        /// that guid.
        /// </summary>
        public IPrirorioCompany GetCompany(Guid guid) {
            return GetCompanyBySyncGuid(guid);
        }
        #endregion

        #region IPrirorioSynchronizationLoader Members

        public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance)
        {
            // The casts throw InvalidCastException unless the caller passes CompanyEmployees data
            // and a PayrollInstanceInternal.
            this.Load((CompanyEmployees)data, factory, (PayrollInstanceInternal)payrollInstance);
        }

        /// <summary>
        /// Converts the information from the web service to SBA entities. This also updates any companies that already exists.
        /// </summary>
        private void Load(CompanyEmployees data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance)
        {
            // a payroll company does not exist.
            Company dataComp = data.Company;

            if (dataComp == null)
            { return; }

            // A company without a legal name is skipped entirely, so no entity is ever created
            // with a null Name.
            if (data.Company.LegalName == null)
            { return; }
            
            // Throws FormatException when the service ID is not a guid string, before any entity
            // is created or changed.
            Guid compGuid = new Guid(dataComp.ID);

            // query for the company to see if we need to create it or update it.
            PrirorioCompany company = (PrirorioCompany)GetCompanyBySyncGuid(compGuid);

            // create a new company if the one doesn't already exist.
            if (company == null)
            { 
                company = (PrirorioCompany)factory.CreateMiscellaneousEntity(typeof(PrirorioCompany), null);
                // The guid is set only on creation; it is the key later downloads use to find and
                // update this same record.
                company.CompanyGuid = compGuid;
            }

            // update any company information and save
            company.Name = dataComp.LegalName;

            if (dataComp.ServiceLevel != null)
            {
                // Enum.Parse is case-sensitive and throws ArgumentException for a tier name the
                // enum does not define.
                company.PayrollServiceTier = (PrirorioPayrollServiceTier)Enum.Parse(typeof(PrirorioPayrollServiceTier), dataComp.ServiceLevel);
            }
                
            else
            {
                company.PayrollServiceTier = PrirorioPayrollServiceTier.Unknown;
            }

            // A single Save covers both a new and an existing company.
            company.Save();

        }

        #endregion

        /// <summary>
        /// Finds the company whose synchronization guid matches the specified guid.
        /// </summary>
        internal IPrirorioCompany GetCompanyBySyncGuid(Guid guid)
        {
            // The guid is formatted as text inside quotes to match the DataTable expression
            // syntax.
            string filter = string.Format("CompanyGuid = '{0}'", guid);
            DataRow[] rows = DataTable.Select(filter);

            if (rows.Length == 0)
            { return null; }

            // When several rows share the guid, only the first is used.
            return (IPrirorioCompany)base.GetByPrimaryKey((int)rows[0][_PrimaryKeyFieldName]);
        }
    }
}
