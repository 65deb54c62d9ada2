using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;

namespace Prirorio.Sdk.Data.CompanyEmployee {
	[Serializable()]
	[DebuggerStepThrough()]
	[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://payroll.example/schemas/v1/synchronization")]
	[XmlRoot("CompanyEmployeeData", Namespace="http://payroll.example/schemas/v1/synchronization", IsNullable=false)]
	public class CompanyEmployees : IPrirorioSynchronizationData {
		
		private Company companyField;
		
		private Employee[] employeeListField;
		
		private string generationNoField;
		
		private System.DateTime synchronizeDateField;
		
		public Company Company {
			get {
				return this.companyField;
			}
			set {
				this.companyField = value;
			}
		}
		
		[XmlArrayItemAttribute(IsNullable=false)]
		public Employee[] EmployeeList {
			get {
				return this.employeeListField;
			}
			set {
				this.employeeListField = value;
			}
		}
		
		[XmlAttributeAttribute(DataType="integer")]
		public string GenerationNo {
			get {
				return this.generationNoField;
			}
			set {
				this.generationNoField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public System.DateTime SynchronizeDate {
			get {
				return this.synchronizeDateField;
			}
			set {
				this.synchronizeDateField = value;
			}
		}
	}
	
	[Serializable()]
	[DebuggerStepThrough()]
	[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://payroll.example/schemas/v1/synchronization")]
	public class Company : IPrirorioSynchronizationData {
		
		private string idField;
		
		private string legalNameField;
		
		private Address legalAddressField;
		
		private string businessNameField;
		
		private Address businessAddressField;
		
		private string phoneNoField;
		
		private string faxNoField;
		
		private string emailField;
		
		private string eINField;
		
		private bool showInactiveField;
		
		private bool showInactiveFieldSpecified;
		
		private string chartOfAccountIDField;
		
		private string serviceLevelField;
		
		private System.DateTime updateTimeField;
		
		public string ID {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		public string LegalName {
			get {
				return this.legalNameField;
			}
			set {
				this.legalNameField = value;
			}
		}
		
		public Address LegalAddress {
			get {
				return this.legalAddressField;
			}
			set {
				this.legalAddressField = value;
			}
		}
		
		public string BusinessName {
			get {
				return this.businessNameField;
			}
			set {
				this.businessNameField = value;
			}
		}
		
		public Address BusinessAddress {
			get {
				return this.businessAddressField;
			}
			set {
				this.businessAddressField = value;
			}
		}
		
		public string PhoneNo {
			get {
				return this.phoneNoField;
			}
			set {
				this.phoneNoField = value;
			}
		}
		
		public string FaxNo {
			get {
				return this.faxNoField;
			}
			set {
				this.faxNoField = value;
			}
		}
		
		public string Email {
			get {
				return this.emailField;
			}
			set {
				this.emailField = value;
			}
		}
		
		public string EIN {
			get {
				return this.eINField;
			}
			set {
				this.eINField = value;
			}
		}
		
		public bool ShowInactive {
			get {
				return this.showInactiveField;
			}
			set {
				this.showInactiveField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool ShowInactiveSpecified {
			get {
				return this.showInactiveFieldSpecified;
			}
			set {
				this.showInactiveFieldSpecified = value;
			}
		}
		
		[XmlElementAttribute(DataType="nonNegativeInteger")]
		public string ChartOfAccountID {
			get {
				return this.chartOfAccountIDField;
			}
			set {
				this.chartOfAccountIDField = value;
			}
		}
		
		[XmlElementAttribute(DataType="nonNegativeInteger")]
		public string ServiceLevel {
			get {
				return this.serviceLevelField;
			}
			set {
				this.serviceLevelField = value;
			}
		}
		
		public System.DateTime UpdateTime {
			get {
				return this.updateTimeField;
			}
			set {
				this.updateTimeField = value;
			}
		}
	}
	
	[Serializable()]
	[DebuggerStepThrough()]
	[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://payroll.example/schemas/v1/synchronization")]
	public class Address : IPrirorioSynchronizationData {
		
		private string line1Field;
		
		private string line2Field;
		
		private string cityField;
		
		private string stateField;
		
		private string zipField;
		
		private string countryField;
		
		public string Line1 {
			get {
				return this.line1Field;
			}
			set {
				this.line1Field = value;
			}
		}
		
		public string Line2 {
			get {
				return this.line2Field;
			}
			set {
				this.line2Field = value;
			}
		}
		
		public string City {
			get {
				return this.cityField;
			}
			set {
				this.cityField = value;
			}
		}
		
		public string State {
			get {
				return this.stateField;
			}
			set {
				this.stateField = value;
			}
		}
		
		public string Zip {
			get {
				return this.zipField;
			}
			set {
				this.zipField = value;
			}
		}
		
		public string Country {
			get {
				return this.countryField;
			}
			set {
				this.countryField = value;
			}
		}
	}
	
	[Serializable()]
	[DebuggerStepThrough()]
	[GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://payroll.example/schemas/v1/synchronization")]
	public class Employee : IPrirorioSynchronizationData {
		
		private string idField;
		
		private string firstNameField;
		
		private string middleNameField;
		
		private string lastNameField;
		
		private Address addressField;
		
		private string ssnField;
		
		private string phoneNoField;
		
		private string emailField;
		
		private System.DateTime startDateField;
		
		private bool startDateFieldSpecified;
		
		private System.DateTime birthDateField;
		
		private bool birthDateFieldSpecified;
		
		private bool employeeStatusField;
		
		private bool employeeStatusFieldSpecified;
		
		private string genderField;
		
		private bool statutoryEmployeeField;
		
		private bool statutoryEmployeeFieldSpecified;
		
		private bool pensionPlanField;
		
		private bool pensionPlanFieldSpecified;
		
		private System.DateTime terminatedField;
		
		private bool terminatedFieldSpecified;
		
		private System.DateTime updateTimeField;
		
		public string ID {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		public string FirstName {
			get {
				return this.firstNameField;
			}
			set {
				this.firstNameField = value;
			}
		}
		
		public string MiddleName {
			get {
				return this.middleNameField;
			}
			set {
				this.middleNameField = value;
			}
		}
		
		public string LastName {
			get {
				return this.lastNameField;
			}
			set {
				this.lastNameField = value;
			}
		}
		
		public Address Address {
			get {
				return this.addressField;
			}
			set {
				this.addressField = value;
			}
		}
		
		public string Ssn {
			get {
				return this.ssnField;
			}
			set {
				this.ssnField = value;
			}
		}
		
		public string PhoneNo {
			get {
				return this.phoneNoField;
			}
			set {
				this.phoneNoField = value;
			}
		}
		
		public string Email {
			get {
				return this.emailField;
			}
			set {
				this.emailField = value;
			}
		}
		
		[XmlElementAttribute(DataType="date")]
		public System.DateTime StartDate {
			get {
				return this.startDateField;
			}
			set {
				this.startDateField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool StartDateSpecified {
			get {
				return this.startDateFieldSpecified;
			}
			set {
				this.startDateFieldSpecified = value;
			}
		}
		
		[XmlElementAttribute(DataType="date")]
		public System.DateTime BirthDate {
			get {
				return this.birthDateField;
			}
			set {
				this.birthDateField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool BirthDateSpecified {
			get {
				return this.birthDateFieldSpecified;
			}
			set {
				this.birthDateFieldSpecified = value;
			}
		}
		
		public bool EmployeeStatus {
			get {
				return this.employeeStatusField;
			}
			set {
				this.employeeStatusField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool EmployeeStatusSpecified {
			get {
				return this.employeeStatusFieldSpecified;
			}
			set {
				this.employeeStatusFieldSpecified = value;
			}
		}
		
		public string Gender {
			get {
				return this.genderField;
			}
			set {
				this.genderField = value;
			}
		}
		
		public bool StatutoryEmployee {
			get {
				return this.statutoryEmployeeField;
			}
			set {
				this.statutoryEmployeeField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool StatutoryEmployeeSpecified {
			get {
				return this.statutoryEmployeeFieldSpecified;
			}
			set {
				this.statutoryEmployeeFieldSpecified = value;
			}
		}
		
		public bool PensionPlan {
			get {
				return this.pensionPlanField;
			}
			set {
				this.pensionPlanField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool PensionPlanSpecified {
			get {
				return this.pensionPlanFieldSpecified;
			}
			set {
				this.pensionPlanFieldSpecified = value;
			}
		}
		
		[XmlElementAttribute(DataType="date")]
		public System.DateTime Terminated {
			get {
				return this.terminatedField;
			}
			set {
				this.terminatedField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool TerminatedSpecified {
			get {
				return this.terminatedFieldSpecified;
			}
			set {
				this.terminatedFieldSpecified = value;
			}
		}
		
		public System.DateTime UpdateTime {
			get {
				return this.updateTimeField;
			}
			set {
				this.updateTimeField = value;
			}
		}
	}
}
