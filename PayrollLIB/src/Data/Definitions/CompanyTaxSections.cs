using System;
using System.Xml.Serialization;

namespace Prirorio.Sdk.Data.Definitions
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class ExperienceRates : IPrirorioSynchronizationData
    {
        private ExperienceRate[] experienceRatesListField;

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public ExperienceRate[] ExperienceRatesList
        {
            get
            {
                return this.experienceRatesListField;
            }
            set
            {
                this.experienceRatesListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://payroll-service.example/schemas/v1/sdk")]
    public class ExperienceRate : IPrirorioSynchronizationData
    {
        private decimal experienceRate1Field;
        private System.DateTime startDateField;
        private bool startDateFieldSpecified;
        private System.DateTime endDateField;
        private bool endDateFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("ExperienceRate")]
        public decimal ExperienceRate1
        {
            get
            {
                return this.experienceRate1Field;
            }
            set
            {
                this.experienceRate1Field = value;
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
    public class FilingStatusCodes : IPrirorioSynchronizationData
    {
    }
}
