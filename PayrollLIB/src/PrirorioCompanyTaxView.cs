/*
 * Holds a company's tax rows as a child view of an owner entity and maps them to company tax
 * entities. Lookups go by data row, by primary key, or by a jurisdiction and tax type pair; the
 * federal, state and local getters return null when the entity is not of that kind. For each
 * synchronized company tax item, Load reuses the matching entity or creates a child entity. It
 * then copies the item's fields and loads its experience rates with that entity as their parent.
 */
namespace Prirorio.Sdk
{
    using System.Data;
    using System;

    using Microsoft.BusinessSolutions.SmallBusinessAccounting;
    using Prirorio.Office.SmallBusinessAccounting;
    using Prirorio.Sdk.Data.Definitions;

    [SqlAttribute()]
    public sealed class PrirorioCompanyTaxView : PrirorioBaseChildView, IPrirorioCompanyTaxView
    {
        internal PrirorioCompanyTaxView(){
        }

        internal PrirorioCompanyTaxView(IPrirorioBaseEntity ownerEntity) : base(ownerEntity, typeof(PrirorioCompanyTax)){
        }

        /// <summary>
        /// Lets a caller choose the child entity type; the one-argument constructor uses
        /// PrirorioCompanyTax.
        /// </summary>
        internal PrirorioCompanyTaxView(IPrirorioBaseEntity ownerEntity, Type childEntityType) : base(ownerEntity, childEntityType){
        }

        /// <summary>
        /// Returns the first row that matches the jurisdiction and tax type pair, or null when none
        /// does or either is missing; if several rows match, only the first is used.
        /// </summary>
        internal IPrirorioCompanyTax GetCompanyTax(IPrirorioJurisdiction jurisdiction, IPrirorioTaxType taxType){
            if(jurisdiction == null || taxType == null){
                return null;
            }
            // Builds a DataTable.Select filter from both primary keys; for keys 3 and 7 the filter
            // reads "JurisdictionID = 3 And TaxTypeID = 7".
            string filter = string.Format("JurisdictionID = {0} And TaxTypeID = {1}", jurisdiction.PrimaryKey(), taxType.PrimaryKey());
            DataRow[] rows = DataTable.Select(filter);

            if(rows.Length == 0){
                return null;
            }

            // Reads the first row's key column as an int and resolves it to the entity through
            // GetByPrimaryKey.
            return (IPrirorioCompanyTax) GetByPrimaryKey((int) rows[0][_PrimaryKeyFieldName]);
        }

        /// <summary>
        /// Uses an as cast, so a row whose entity is not a federal tax yields null instead of an
        /// exception; the state and local getters work the same way.
        /// </summary>
        public IPrirorioCompanyFederalTax GetFederalTax(DataRow row)
        {
            return GetCompanyTax(row) as IPrirorioCompanyFederalTax;
        }

        public IPrirorioCompanyFederalTax GetFederalTax(int primaryKey)
        {
            return GetCompanyTax(primaryKey) as IPrirorioCompanyFederalTax;
        }

        public IPrirorioCompanyStateTax GetStateTax(DataRow row)
        {
            return GetCompanyTax(row) as IPrirorioCompanyStateTax;
        }

        public IPrirorioCompanyStateTax GetStateTax(int primaryKey)
        {
            return GetCompanyTax(primaryKey) as IPrirorioCompanyStateTax;
        }

        public IPrirorioCompanyLocalTax GetLocalTax(DataRow row)
        {
            return GetCompanyTax(row) as IPrirorioCompanyLocalTax;
        }

        public IPrirorioCompanyLocalTax GetLocalTax(int primaryKey)
        {
            return GetCompanyTax(primaryKey) as IPrirorioCompanyLocalTax;
        }

        public IPrirorioCompanyTax GetCompanyTax(DataRow row)
        {
            return GetByDataRow(row) as IPrirorioCompanyTax;
        }

        public IPrirorioCompanyTax GetCompanyTax(int primaryKey)
        {
            return GetByPrimaryKey(primaryKey) as IPrirorioCompanyTax;
        }

        public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, 
            IPrirorioPayrollInstance payrollInstance, IPrirorioBaseEntity parent){
                
            // Casts to the concrete types, so passing any other data or payroll instance type
            // throws InvalidCastException.
            this.Load((CompanyTaxes) data, factory, (PayrollInstanceInternal) payrollInstance, parent);
        }

        private void Load(CompanyTaxes data, IMiscellaneousEntityFactoryV2 factory, 
            PayrollInstanceInternal payrollInstance, IPrirorioBaseEntity parent){
                
            IPrirorioJurisdiction jurisdiction;
            IPrirorioTaxType taxType;
            PrirorioCompanyTax companyTax;
            PrirorioExperienceRateView experienceRates;

            // Each item is matched by its jurisdiction and tax type codes, which the payroll
            // instance's views resolve to entities.
            foreach(CompanyTax companyTaxData in data.CompanyTaxList){
                jurisdiction = ((PrirorioJurisdictionView) payrollInstance.Jurisdictions)
                    .GetByCode(companyTaxData.JurisdictionCode);
                    
                taxType = ((PrirorioTaxTypeView) payrollInstance.TaxTypes)
                    .GetByCode(companyTaxData.TaxTypeCode);  

                // If the jurisdiction or tax type is not found, this returns null, and the item is
                // then stored as a new child entity.
                companyTax = (PrirorioCompanyTax) GetCompanyTax(jurisdiction, taxType);

                if(companyTax == null){
                    companyTax = (PrirorioCompanyTax) CreateChildEntity();
                }

                companyTax.DepositFrequency = EnumerationFactory
                    .CreateTaxDepositFrequencyEnum(companyTaxData.DepositFrequency);
                    
                companyTax.IdentificationNumber = companyTaxData.Ein;

                // A null check code is stored as an empty string.
                if(companyTaxData.EinCheckCode == null){
                    companyTax.IdentificationNumberCheckDigit = string.Empty;
                }
                else {
                    companyTax.IdentificationNumberCheckDigit = companyTaxData.EinCheckCode;
                }

                companyTax.Jurisdiction = ((PrirorioJurisdictionView) payrollInstance.Jurisdictions)
                    .GetJurisdiction(companyTaxData.JurisdictionCode);

                companyTax.TaxType = ((PrirorioTaxTypeView) payrollInstance.TaxTypes)
                    .GetTaxType(companyTaxData.TaxTypeCode);

                // Experience rates are loaded after the tax's own fields are set, with the tax as
                // their parent entity.
                experienceRates = (PrirorioExperienceRateView) companyTax.ExperienceRates;
                experienceRates.Load(companyTaxData.ExperienceRates, factory, payrollInstance, companyTax);
            }
        }
    }
}
