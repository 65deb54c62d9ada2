/*
 * Reads payroll data from XML nodes, turns each node into a typed object with XmlSerializer, and
 * passes it to entity views that load the records. The views come from the small-business
 * instance's miscellaneous entity factory. Each public Load method pairs one deserializer with one
 * save step. Saving definitions runs in layers: global definition views first, then company-level
 * collections followed by a company save, then per-employee collections with one save per
 * employee. A separate method creates a database schema from SQL held in embedded resources.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

using Microsoft.BusinessSolutions.SmallBusinessAccounting;

using Prirorio.Sdk;
using Prirorio.Sdk.Data;
using Prirorio.Sdk.Data.CompanyEmployee;
using Prirorio.Sdk.Data.Payrun;
using Prirorio.Sdk.Data.Definitions;
using Prirorio.Office.SmallBusinessAccounting;

namespace Prirorio.Sdk.Synchronization
{
    /// <summary>
    /// Holds only references fixed in the constructor; every save step shares the same factory and
    /// payroll instance.
    /// </summary>
    internal class SynchronizationManager
    {
        private PayrollInstanceInternal    _payrollInstance        = null;
        /// <summary>
        /// Set by casting the payroll instance's SmallBusinessInstance, so the cast throws
        /// InvalidCastException if that object does not implement the V2 interface.
        /// </summary>
        private ISmallBusinessInstanceV2   _sbaInstance            = null;
        private IMiscellaneousEntityFactoryV2 _entityFactory       = null; 

        // Payroll data
        private CompanyEmployees     _companyEmployeeData  = null;
        private Payruns              _payrunData           = null;
        private PayrollDefinitions   _payrollDefinitions   = null;

        /// <summary>
        /// The factory is read through the cast instance, so the cast must succeed before the
        /// factory can be cached.
        /// </summary>
        public SynchronizationManager(PayrollInstanceInternal instance)
		{
			_payrollInstance = instance;
            _sbaInstance     = (ISmallBusinessInstanceV2)instance.SmallBusinessInstance;
            _entityFactory   = _sbaInstance.MiscellaneousEntityFactory;
        }

        /// <summary>
        /// Deserializes the node into the company-employee payload, then loads companies and
        /// employees from that one object.
        /// </summary>
        public void LoadCompanyEmployee( XmlNode source )
        {
            CompanyEmployees companyEmployeeData = DeserializeCompanyEmployeeData( source );
            SaveCompanyEmployeeData( companyEmployeeData );
        }

        /// <summary>
        /// Deserializes the node into run data and passes it to the run view loader.
        /// </summary>
        public void LoadPayruns( XmlNode source )
        {
            Payruns payrunData = DeserializePayruns( source );
            SavePayrunData( payrunData ); 
        }

        /// <summary>
        /// Deserializes the node into definitions and then loads them in the layered order
        /// described in SavePayrollDefinitions.
        /// </summary>
        public void LoadPayrollDefinitions( XmlNode source )
        { 
            PayrollDefinitions payrolldefinitionData = DeserializePayrollDefinitions( source );
            SavePayrollDefinitions( payrolldefinitionData ); 
        }

        private Payruns DeserializePayruns( XmlNode source )
        {
            Payruns payruns = null;

            XmlSerializer serializer = new XmlSerializer(typeof(Payruns));

            // OuterXml includes the node's own element, so the serializer sees the expected root;
            // a root that does not match the target type makes Deserialize throw
            // InvalidOperationException.
            using(StringReader reader = new StringReader( source.OuterXml ))
            {

                // Deserialize the result from the payroll service call
                payruns = (Payruns)serializer.Deserialize( reader );
                reader.Close();
            }

            return payruns;
        }

        private CompanyEmployees DeserializeCompanyEmployeeData( XmlNode source )
        {
            CompanyEmployees companyEmployeeData = null;

            XmlSerializer serializer = new XmlSerializer(typeof(CompanyEmployees));

            using(StringReader reader = new StringReader( source.OuterXml ))
            {

                // Deserialize the result from the payroll service call
                companyEmployeeData = (CompanyEmployees)serializer.Deserialize( reader );
                reader.Close();
            }

            return companyEmployeeData;
        }
        /// <summary>
        /// Follows the same OuterXml-to-StringReader pattern as the other two deserializers, with
        /// the definitions type as the root.
        /// </summary>
        public PayrollDefinitions DeserializePayrollDefinitions( XmlNode source )
        {
            PayrollDefinitions payrollDefinitions = null;

            XmlSerializer serializer = new XmlSerializer(typeof(PayrollDefinitions));

            using(StringReader reader = new StringReader( source.OuterXml ))
            {

                // Deserialize the result from the payroll service call
                payrollDefinitions = (PayrollDefinitions)serializer.Deserialize( reader );
                reader.Close();
            }

            return payrollDefinitions;
        }

        private void SaveCompanyEmployeeData( CompanyEmployees data )
        {
            // Both casts assume the factory returns these concrete view classes for the given
            // entity types.
            PrirorioCompanyView     companyView   = (PrirorioCompanyView) _entityFactory.GetTypeView(typeof(PrirorioCompany));
            PrirorioEmployeeView    employeeView  = (PrirorioEmployeeView)_entityFactory.GetTypeView(typeof(PrirorioEmployee));

            // Companies are loaded before employees, and both loads read the same payload object.
            companyView.Load( data, _entityFactory, _payrollInstance );
            employeeView.Load( data, _entityFactory, _payrollInstance );
        }

        private void SavePayrunData( Payruns data )
        {
            PrirorioPayrunView  payrunView = (PrirorioPayrunView)_entityFactory.GetTypeView(typeof(PrirorioPayrun));

            payrunView.Load( data, _entityFactory, _payrollInstance );
        }

        private void SavePayrollDefinitions( PayrollDefinitions data )
        {

            // Jurisdiction and tax-type views receive the whole payload, while the two taxability
            // views receive only their own sub-collections.
            PrirorioJurisdictionView           jurisdictionView           = (PrirorioJurisdictionView)_entityFactory.GetTypeView(typeof(PrirorioJurisdiction));
            PrirorioTaxTypeView                taxTypeView                = (PrirorioTaxTypeView)     _entityFactory.GetTypeView(typeof(PrirorioTaxType));
            PrirorioDeductionTaxabilityView    deductionTaxabilityView    = (PrirorioDeductionTaxabilityView)_entityFactory.GetTypeView(typeof(PrirorioDeductionTaxability));
            PrirorioEarningsTaxabilityView     earningTaxabilityView      = (PrirorioEarningsTaxabilityView)_entityFactory.GetTypeView(typeof(PrirorioEarningsTaxability));

            jurisdictionView.Load( data, _entityFactory, _payrollInstance );
            taxTypeView.Load( data, _entityFactory, _payrollInstance );

            deductionTaxabilityView.Load( data.DeductionTaxabilitys, _entityFactory, _payrollInstance );
            earningTaxabilityView.Load( data.EarningTaxabilitys, _entityFactory, _payrollInstance );

            // Organization level definition sets
            PrirorioCompany company = (PrirorioCompany)_payrollInstance.Company;

            // These casts assume the company exposes the Prirorio view types; a different
            // collection type throws InvalidCastException here.
            PrirorioCompanyBankAccountView     bankAccountView  = (PrirorioCompanyBankAccountView)company.BankAccounts;
            PrirorioCompanyDeductionView       deductionView    = (PrirorioCompanyDeductionView)company.Deductions;
            PrirorioCompanyEarningView         earningView      = (PrirorioCompanyEarningView)company.Earnings;
            PrirorioCompanyTaxView             taxView          = (PrirorioCompanyTaxView)company.Taxes;
            

            // Each company-level view gets its matching sub-collection plus the owning company.
            bankAccountView.Load( data.CompanyBankAccounts, _entityFactory, _payrollInstance, company );
            deductionView.Load( data.Deductions, _entityFactory, _payrollInstance, company );
            earningView.Load( data.Earnings, _entityFactory, _payrollInstance, company );
            taxView.Load( data.Taxes, _entityFactory, _payrollInstance, company );

            // The company is saved once, after all four company-level collections are loaded.
            company.Save();

            // Employee level sets 
            if( data.EmployeeItems != null )
            {
                // This block is skipped entirely when the payload has no EmployeeItems; each entry
                // is matched to an existing employee by its sync GUID.
                foreach( Prirorio.Sdk.Data.Definitions.Employee employeedata in data.EmployeeItems.EmployeeList )
                {
                    // new Guid throws FormatException for a malformed EmployeeGuid string; if the
                    // lookup yields null, the following property access throws
                    // NullReferenceException.
                    PrirorioEmployee employee = (PrirorioEmployee)((PrirorioEmployeeView)_payrollInstance.Employees).GetEmployeeBySyncGuid( new Guid(employeedata.EmployeeGuid ) );
                    PrirorioEmployeeDeductionView      employeeDeductionView      = (PrirorioEmployeeDeductionView)employee.Deductions;
                    PrirorioEmployeeJurisdictionView   employeeJurisdictionView   = (PrirorioEmployeeJurisdictionView)employee.Jurisdictions;

                    // Deductions and jurisdictions both receive the full employee entry together
                    // with the matched employee.
                    employeeDeductionView.Load( employeedata, _entityFactory, _payrollInstance, employee );
                    employeeJurisdictionView.Load( employeedata, _entityFactory, _payrollInstance, employee );

                    // Each employee is saved right after its own two loads, giving one save per
                    // listed employee.
                    employee.Save();

                }
            }
        }

        public void DeploySchema()
        {
            IDbUtilityV2 dbUtility = _sbaInstance.GetDbUtility();
            // GetCallingAssembly resolves the resource base name against the assembly that called
            // DeploySchema, not necessarily the one defining this class.
            ResourceManager resourceManager = new ResourceManager("Prirorio.Sdk.PayrollSdkSql", System.Reflection.Assembly.GetCallingAssembly());

            // The schema is created for the instance's current company and server names, with the
            // SQL read through the resource manager.
            dbUtility.CreateExternalComponentSchema( _sbaInstance.CompanyName, _sbaInstance.ServerName, resourceManager );
        }
    }
}
