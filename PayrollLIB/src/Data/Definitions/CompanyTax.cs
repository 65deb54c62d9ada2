/*
 * Holds one company-level tax registration as a plain mutable record that XmlSerializer reads and
 * writes. Each property only stores and returns its private backing field, with no checks, so any
 * string, including null or empty, is accepted. How the record looks in XML comes only from the
 * attributes: they set the namespace, write the effective date without its time, and let a flag
 * decide whether that date appears at all.
 */
namespace Prirorio.Sdk.Data.Definitions
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    /// <summary>
    /// Elements of this type are placed in the XML namespace given here, and DebuggerStepThrough
    /// makes the debugger step over these accessors instead of into them.
    /// </summary>
    [DesignerCategory("code"), Serializable, XmlType(Namespace="http://payroll-service.example/schemas/v1/sdk"), DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.42")]
    public class CompanyTax : IPrirorioSynchronizationData
    {
        private string jurisdictionCodeField;
        private string jurisdictionTypeField;
        private string jurisdictionDescriptionField;
        private string taxTypeCodeField;
        private string descriptionField;
        private string taxTypeField;
        private string einField;
        private string einCheckCodeField;
        private string depositFrequencyField;
        /// <summary>
        /// These reference other definition types, and when either is null XmlSerializer leaves its
        /// element out of the output.
        /// </summary>
        private ExperienceRates experienceRatesField;
        /// <summary>
        /// If never set, the date stays DateTime.MinValue, but the Specified flag, not this value,
        /// decides whether the element is written.
        /// </summary>
        private DateTime effectiveDateField;
        private bool effectiveDateFieldSpecified;
        private FilingStatusCodes filingStatusCodesField;
        private bool employerPaidField;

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

        public string JurisdictionType
        {
            get
            {
                return this.jurisdictionTypeField;
            }
            set
            {
                this.jurisdictionTypeField = value;
            }
        }

        public string JurisdictionDescription
        {
            get
            {
                return this.jurisdictionDescriptionField;
            }
            set
            {
                this.jurisdictionDescriptionField = value;
            }
        }

        public string TaxTypeCode
        {
            get
            {
                return this.taxTypeCodeField;
            }
            set
            {
                this.taxTypeCodeField = value;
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

        public string TaxType
        {
            get
            {
                return this.taxTypeField;
            }
            set
            {
                this.taxTypeField = value;
            }
        }

        /// <summary>
        /// Ein and EinCheckCode are stored exactly as given; nothing here checks their format or
        /// compares the check code against the number.
        /// </summary>
        public string Ein
        {
            get
            {
                return this.einField;
            }
            set
            {
                this.einField = value;
            }
        }

        public string EinCheckCode
        {
            get
            {
                return this.einCheckCodeField;
            }
            set
            {
                this.einCheckCodeField = value;
            }
        }

        public string DepositFrequency
        {
            get
            {
                return this.depositFrequencyField;
            }
            set
            {
                this.depositFrequencyField = value;
            }
        }

        public ExperienceRates ExperienceRates
        {
            get
            {
                return this.experienceRatesField;
            }
            set
            {
                this.experienceRatesField = value;
            }
        }

        /// <summary>
        /// DataType date writes the value as an xs:date, so any time of day is dropped, and reading
        /// it back gives midnight of that day.
        /// </summary>
        [XmlElement(DataType="date")]
        public DateTime EffectiveDate
        {
            get
            {
                return this.effectiveDateField;
            }
            set
            {
                this.effectiveDateField = value;
            }
        }

        /// <summary>
        /// XmlSerializer pairs this flag with EffectiveDate by name. While it is false the date is
        /// skipped on write, and on read it becomes true only when the element is present. Callers
        /// that set EffectiveDate must also set this to true, or the date is silently left out.
        /// </summary>
        [XmlIgnore]
        public bool EffectiveDateSpecified
        {
            get
            {
                return this.effectiveDateFieldSpecified;
            }
            set
            {
                this.effectiveDateFieldSpecified = value;
            }
        }

        public FilingStatusCodes FilingStatusCodes
        {
            get
            {
                return this.filingStatusCodesField;
            }
            set
            {
                this.filingStatusCodesField = value;
            }
        }

        /// <summary>
        /// Unlike EffectiveDate this has no Specified flag, so it is always written, and a missing
        /// element reads back as false.
        /// </summary>
        public bool EmployerPaid
        {
            get
            {
                return this.employerPaidField;
            }
            set
            {
                this.employerPaidField = value;
            }
        }
    }
}
