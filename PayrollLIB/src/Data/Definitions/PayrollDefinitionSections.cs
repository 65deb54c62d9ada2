using System;
using System.Xml.Serialization;

namespace Prirorio.Sdk.Data.Definitions
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class CompanyDeductions : IPrirorioSynchronizationData
    {
        private CompanyDeduction[] companyDeductionListField;

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public CompanyDeduction[] CompanyDeductionList
        {
            get
            {
                return this.companyDeductionListField;
            }
            set
            {
                this.companyDeductionListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class CompanyDeduction : IPrirorioSynchronizationData
    {
        private string deductionCodeField;
        private string descriptionField;
        private string categoryDescriptionField;
        private string dedTaxabCodeField;
        private string classCodeField;
        private System.DateTime startDateField;
        private bool startDateFieldSpecified;
        private System.DateTime endDateField;
        private bool endDateFieldSpecified;

        public string DeductionCode
        {
            get
            {
                return this.deductionCodeField;
            }
            set
            {
                this.deductionCodeField = value;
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

        public string CategoryDescription
        {
            get
            {
                return this.categoryDescriptionField;
            }
            set
            {
                this.categoryDescriptionField = value;
            }
        }

        public string DedTaxabCode
        {
            get
            {
                return this.dedTaxabCodeField;
            }
            set
            {
                this.dedTaxabCodeField = value;
            }
        }

        public string ClassCode
        {
            get
            {
                return this.classCodeField;
            }
            set
            {
                this.classCodeField = value;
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
    public class Earnings : IPrirorioSynchronizationData
    {
        private Earning[] earningListField;

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public Earning[] EarningList
        {
            get
            {
                return this.earningListField;
            }
            set
            {
                this.earningListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class Earning : IPrirorioSynchronizationData
    {
        private string earningCodeField;
        private string descriptionField;
        private string categoryDescriptionField;
        private string earnTaxabCodeField;
        private string classCodeField;
        private System.DateTime startDateField;
        private bool startDateFieldSpecified;
        private System.DateTime endDateField;
        private bool endDateFieldSpecified;

        public string EarningCode
        {
            get
            {
                return this.earningCodeField;
            }
            set
            {
                this.earningCodeField = value;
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

        public string CategoryDescription
        {
            get
            {
                return this.categoryDescriptionField;
            }
            set
            {
                this.categoryDescriptionField = value;
            }
        }

        public string EarnTaxabCode
        {
            get
            {
                return this.earnTaxabCodeField;
            }
            set
            {
                this.earnTaxabCodeField = value;
            }
        }

        public string ClassCode
        {
            get
            {
                return this.classCodeField;
            }
            set
            {
                this.classCodeField = value;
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
    public class EarningTaxabilitys : IPrirorioSynchronizationData
    {
        private EarningTaxability[] earningTaxabilityListField;

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public EarningTaxability[] EarningTaxabilityList
        {
            get
            {
                return this.earningTaxabilityListField;
            }
            set
            {
                this.earningTaxabilityListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class EarningTaxability : IPrirorioSynchronizationData
    {
        private string earningTaxabilityCodeField;
        private string descriptionField;
        private bool cafeteriaPlanField;
        private bool fringeBenefitField;

        public string EarningTaxabilityCode
        {
            get
            {
                return this.earningTaxabilityCodeField;
            }
            set
            {
                this.earningTaxabilityCodeField = value;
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

        public bool CafeteriaPlan
        {
            get
            {
                return this.cafeteriaPlanField;
            }
            set
            {
                this.cafeteriaPlanField = value;
            }
        }

        public bool FringeBenefit
        {
            get
            {
                return this.fringeBenefitField;
            }
            set
            {
                this.fringeBenefitField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class EarningReportabilitys : IPrirorioSynchronizationData
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class DeductionTaxabilitys : IPrirorioSynchronizationData
    {
        private DeductionTaxability[] deductionTaxabilityListField;

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public DeductionTaxability[] DeductionTaxabilityList
        {
            get
            {
                return this.deductionTaxabilityListField;
            }
            set
            {
                this.deductionTaxabilityListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class DeductionTaxability : IPrirorioSynchronizationData
    {
        private string deductionTaxabilityCodeField;
        private string descriptionField;
        private bool cafeteriaPlanField;
        private bool deferredCompField;

        public string DeductionTaxabilityCode
        {
            get
            {
                return this.deductionTaxabilityCodeField;
            }
            set
            {
                this.deductionTaxabilityCodeField = value;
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

        public bool CafeteriaPlan
        {
            get
            {
                return this.cafeteriaPlanField;
            }
            set
            {
                this.cafeteriaPlanField = value;
            }
        }

        public bool DeferredComp
        {
            get
            {
                return this.deferredCompField;
            }
            set
            {
                this.deferredCompField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class DeductionTaxabilityTypes : IPrirorioSynchronizationData
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class CompanyBankAccounts : IPrirorioSynchronizationData
    {
        private CompanyBankAccount[] companyBankAccountListField;

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public CompanyBankAccount[] CompanyBankAccountList
        {
            get
            {
                return this.companyBankAccountListField;
            }
            set
            {
                this.companyBankAccountListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class CompanyBankAccount : IPrirorioSynchronizationData
    {
        private string bankCodeField;
        private string bankNameField;
        private string accountNoField;
        private string transitNoField;
        private System.DateTime effectiveFromDateField;
        private System.DateTime effectiveToDateField;
        private bool effectiveToDateFieldSpecified;

        public string BankCode
        {
            get
            {
                return this.bankCodeField;
            }
            set
            {
                this.bankCodeField = value;
            }
        }

        public string BankName
        {
            get
            {
                return this.bankNameField;
            }
            set
            {
                this.bankNameField = value;
            }
        }

        public string AccountNo
        {
            get
            {
                return this.accountNoField;
            }
            set
            {
                this.accountNoField = value;
            }
        }

        public string TransitNo
        {
            get
            {
                return this.transitNoField;
            }
            set
            {
                this.transitNoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime EffectiveFromDate
        {
            get
            {
                return this.effectiveFromDateField;
            }
            set
            {
                this.effectiveFromDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime EffectiveToDate
        {
            get
            {
                return this.effectiveToDateField;
            }
            set
            {
                this.effectiveToDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EffectiveToDateSpecified
        {
            get
            {
                return this.effectiveToDateFieldSpecified;
            }
            set
            {
                this.effectiveToDateFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class EmployeeItems : IPrirorioSynchronizationData
    {
        private Employee[] employeeListField;

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public Employee[] EmployeeList
        {
            get
            {
                return this.employeeListField;
            }
            set
            {
                this.employeeListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class Employee : IPrirorioSynchronizationData
    {
        private string employeeGuidField;
        private EmployeeDeduction[] deductionListField;
        private EmployeeJurisdiction[] jurisdictionListField;

        public string EmployeeGuid
        {
            get
            {
                return this.employeeGuidField;
            }
            set
            {
                this.employeeGuidField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public EmployeeDeduction[] DeductionList
        {
            get
            {
                return this.deductionListField;
            }
            set
            {
                this.deductionListField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public EmployeeJurisdiction[] JurisdictionList
        {
            get
            {
                return this.jurisdictionListField;
            }
            set
            {
                this.jurisdictionListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class EmployeeDeduction : IPrirorioSynchronizationData
    {
        private string deductionCodeField;
        private decimal amountField;
        private decimal deductionLimitField;
        private decimal employee401kMatchField;
        private decimal employer401kMatchField;
        private decimal goalAmountField;
        private bool goalAmountResetsAnnuallyField;
        private System.DateTime startDateField;
        private bool startDateFieldSpecified;
        private System.DateTime endDateField;
        private bool endDateFieldSpecified;

        public string DeductionCode
        {
            get
            {
                return this.deductionCodeField;
            }
            set
            {
                this.deductionCodeField = value;
            }
        }

        public decimal Amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }

        public decimal DeductionLimit
        {
            get
            {
                return this.deductionLimitField;
            }
            set
            {
                this.deductionLimitField = value;
            }
        }

        public decimal Employee401kMatch
        {
            get
            {
                return this.employee401kMatchField;
            }
            set
            {
                this.employee401kMatchField = value;
            }
        }

        public decimal Employer401kMatch
        {
            get
            {
                return this.employer401kMatchField;
            }
            set
            {
                this.employer401kMatchField = value;
            }
        }

        public decimal GoalAmount
        {
            get
            {
                return this.goalAmountField;
            }
            set
            {
                this.goalAmountField = value;
            }
        }

        public bool GoalAmountResetsAnnually
        {
            get
            {
                return this.goalAmountResetsAnnuallyField;
            }
            set
            {
                this.goalAmountResetsAnnuallyField = value;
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
    public class EmployeeJurisdiction : IPrirorioSynchronizationData
    {
        private string jurisdictionCodeField;
        private string filingStatusCodeField;
        private int residencyCodeField;
        private bool sUIStateField;
        private bool sDIStateField;
        private string totalAllowancesField;
        private decimal additionalWitheldAmountField;
        private decimal personalExemptAmountField;
        private System.DateTime effectiveFromDateField;
        private bool effectiveFromDateFieldSpecified;
        private System.DateTime effectiveToDateField;
        private bool effectiveToDateFieldSpecified;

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

        public int ResidencyCode
        {
            get
            {
                return this.residencyCodeField;
            }
            set
            {
                this.residencyCodeField = value;
            }
        }

        public bool SUIState
        {
            get
            {
                return this.sUIStateField;
            }
            set
            {
                this.sUIStateField = value;
            }
        }

        public bool SDIState
        {
            get
            {
                return this.sDIStateField;
            }
            set
            {
                this.sDIStateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "nonNegativeInteger")]
        public string TotalAllowances
        {
            get
            {
                return this.totalAllowancesField;
            }
            set
            {
                this.totalAllowancesField = value;
            }
        }

        public decimal AdditionalWitheldAmount
        {
            get
            {
                return this.additionalWitheldAmountField;
            }
            set
            {
                this.additionalWitheldAmountField = value;
            }
        }

        public decimal PersonalExemptAmount
        {
            get
            {
                return this.personalExemptAmountField;
            }
            set
            {
                this.personalExemptAmountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime EffectiveFromDate
        {
            get
            {
                return this.effectiveFromDateField;
            }
            set
            {
                this.effectiveFromDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EffectiveFromDateSpecified
        {
            get
            {
                return this.effectiveFromDateFieldSpecified;
            }
            set
            {
                this.effectiveFromDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime EffectiveToDate
        {
            get
            {
                return this.effectiveToDateField;
            }
            set
            {
                this.effectiveToDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EffectiveToDateSpecified
        {
            get
            {
                return this.effectiveToDateFieldSpecified;
            }
            set
            {
                this.effectiveToDateFieldSpecified = value;
            }
        }
    }
}
