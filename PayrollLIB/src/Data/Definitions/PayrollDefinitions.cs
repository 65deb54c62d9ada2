using System;
using System.Xml.Serialization;

namespace Prirorio.Sdk.Data.Definitions
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    [System.Xml.Serialization.XmlRootAttribute("PayrollDefinitionsData", Namespace = "http://payroll-service.example/schemas/v1/sdk", IsNullable = false)]
    public class PayrollDefinitions : IPrirorioSynchronizationData
    {
        private PayGroups payGroupsField;

        private CompanyTaxes taxesField;

        private CompanyDeductions deductionsField;

        private Earnings earningsField;

        private EarningTaxabilitys earningTaxabilitysField;

        private EarningReportabilitys earningReportabilitysField;

        private DeductionTaxabilitys deductionTaxabilitysField;

        private DeductionTaxabilityTypes deductionTaxabilityTypesField;

        private CompanyBankAccounts companyBankAccountsField;

        private EmployeeItems employeeItemsField;

        private JurisdictionFilingStatuses jurisdictionFilingStatusesField;

        private string companyIDField;

        private System.DateTime synchronizeDateField;

        public PayGroups PayGroups
        {
            get
            {
                return this.payGroupsField;
            }
            set
            {
                this.payGroupsField = value;
            }
        }

        public CompanyTaxes Taxes
        {
            get
            {
                return this.taxesField;
            }
            set
            {
                this.taxesField = value;
            }
        }

        public CompanyDeductions Deductions
        {
            get
            {
                return this.deductionsField;
            }
            set
            {
                this.deductionsField = value;
            }
        }

        public Earnings Earnings
        {
            get
            {
                return this.earningsField;
            }
            set
            {
                this.earningsField = value;
            }
        }

        public EarningTaxabilitys EarningTaxabilitys
        {
            get
            {
                return this.earningTaxabilitysField;
            }
            set
            {
                this.earningTaxabilitysField = value;
            }
        }

        public EarningReportabilitys EarningReportabilitys
        {
            get
            {
                return this.earningReportabilitysField;
            }
            set
            {
                this.earningReportabilitysField = value;
            }
        }

        public DeductionTaxabilitys DeductionTaxabilitys
        {
            get
            {
                return this.deductionTaxabilitysField;
            }
            set
            {
                this.deductionTaxabilitysField = value;
            }
        }

        public DeductionTaxabilityTypes DeductionTaxabilityTypes
        {
            get
            {
                return this.deductionTaxabilityTypesField;
            }
            set
            {
                this.deductionTaxabilityTypesField = value;
            }
        }

        public CompanyBankAccounts CompanyBankAccounts
        {
            get
            {
                return this.companyBankAccountsField;
            }
            set
            {
                this.companyBankAccountsField = value;
            }
        }

        public EmployeeItems EmployeeItems
        {
            get
            {
                return this.employeeItemsField;
            }
            set
            {
                this.employeeItemsField = value;
            }
        }

        public JurisdictionFilingStatuses JurisdictionFilingStatuses
        {
            get
            {
                return this.jurisdictionFilingStatusesField;
            }
            set
            {
                this.jurisdictionFilingStatusesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CompanyID
        {
            get
            {
                return this.companyIDField;
            }
            set
            {
                this.companyIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime SynchronizeDate
        {
            get
            {
                return this.synchronizeDateField;
            }
            set
            {
                this.synchronizeDateField = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class PayGroups : IPrirorioSynchronizationData
    {
        private PayGroup[] payGroupListField;

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public PayGroup[] PayGroupList
        {
            get
            {
                return this.payGroupListField;
            }
            set
            {
                this.payGroupListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class PayGroup : IPrirorioSynchronizationData
    {

        private string payGroupCodeField;

        private string descriptionField;

        private System.DateTime startDateField;

        private bool startDateFieldSpecified;

        private System.DateTime endDateField;

        private bool endDateFieldSpecified;

        public string PayGroupCode
        {
            get
            {
                return this.payGroupCodeField;
            }
            set
            {
                this.payGroupCodeField = value;
            }
        }

        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime StartDate
        {
            get
            {
                return this.startDateField;
            }
            set
            {
                this.startDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartDateSpecified
        {
            get
            {
                return this.startDateFieldSpecified;
            }
            set
            {
                this.startDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime EndDate
        {
            get
            {
                return this.endDateField;
            }
            set
            {
                this.endDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndDateSpecified
        {
            get
            {
                return this.endDateFieldSpecified;
            }
            set
            {
                this.endDateFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class JurisdictionFilingStatus : IPrirorioSynchronizationData
    {

        private string jurisdictionCodeField;

        private string filingStatusCodeField;

        private string filingStatusDescriptionField;

        public string JurisdictionCode
        {
            get
            {
                return this.jurisdictionCodeField;
            }
            set
            {
                this.jurisdictionCodeField = value;
            }
        }

        public string FilingStatusCode
        {
            get
            {
                return this.filingStatusCodeField;
            }
            set
            {
                this.filingStatusCodeField = value;
            }
        }

        public string FilingStatusDescription
        {
            get
            {
                return this.filingStatusDescriptionField;
            }
            set
            {
                this.filingStatusDescriptionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class JurisdictionFilingStatuses : IPrirorioSynchronizationData
    {

        private JurisdictionFilingStatus[] jurisdictionFilingStatusListField;

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public JurisdictionFilingStatus[] JurisdictionFilingStatusList
        {
            get
            {
                return this.jurisdictionFilingStatusListField;
            }
            set
            {
                this.jurisdictionFilingStatusListField = value;
            }
        }
    }
}
