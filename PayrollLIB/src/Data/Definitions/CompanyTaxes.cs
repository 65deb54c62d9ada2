/*
 * Groups CompanyTax records so they serialize together under one element in the same XML
 * namespace.
 */
namespace Prirorio.Sdk.Data.Definitions
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    [XmlType(Namespace="http://payroll-service.example/schemas/v1/sdk"), Serializable, DesignerCategory("code"), DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.42")]
    public class CompanyTaxes : IPrirorioSynchronizationData
    {
        private CompanyTax[] companyTaxListField;

        /// <summary>
        /// Written as a CompanyTaxList wrapper with one CompanyTax element per entry. Null entries
        /// are skipped rather than written as nil, and a null array leaves the wrapper out.
        /// </summary>
        [XmlArrayItem(IsNullable=false)]
        public CompanyTax[] CompanyTaxList
        {
            get
            {
                return this.companyTaxListField;
            }
            set
            {
                this.companyTaxListField = value;
            }
        }
    }
}
