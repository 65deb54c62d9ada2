/*
 * Turns synchronization data into payroll entity collections and resolves message keys into
 * localized text. Each view's public Load casts the generic data and payroll instance to their
 * concrete types and passes them to a private Load. That private Load walks the incoming list,
 * looks up an existing entity in the view's DataTable, creates one if none fits, and copies the
 * incoming fields onto it. Every lookup works the same way: it builds a DataTable.Select filter,
 * takes the first matching row, and resolves that row's primary key through GetByPrimaryKey.
 * Messages resolves keys against the embedded "Prirorio.Sdk.MessagesResource" resource set.
 */
using System;
using System.Resources;
using System.Xml.XPath;
using System.Reflection;
using System.Text;

using System.Data;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using mshtml;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Prirorio.Sdk.Data.Definitions;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;



namespace Prirorio.Sdk
{
	/// <summary>
	/// Holds the resource-key constants and the lookup that turns a key plus arguments into display
	/// text.
	/// </summary>
	internal sealed class Messages
	{
		/// <summary>
		/// Returns the localized, formatted text for messageKey; an unknown key yields a diagnostic
		/// string instead of an exception.
		/// </summary>
		internal static string GetMessage(string messageKey, params object[] parameters)
		{
			ResourceManager rm;

			// A new ResourceManager is built on every call, and GetString(string) reads with the
			// current UI culture.
			rm = new ResourceManager("Prirorio.Sdk.MessagesResource", Assembly.GetAssembly(typeof(Messages)));

			string message = rm.GetString(messageKey);
			// GetString returns null when the key is not in the resource set. Every parameter must
			// be non-null here because ToString is called on each one.
			if (message == null)
			{
				string[] strResults = new string[parameters.Length];
				for (int index = 0; index < parameters.Length; index++)
				{
					strResults[index] = parameters[index].ToString();
				}
				// For example, GetMessage("Foo", 1, "a") returns Invalid MessageKey (Foo,
				// Parameters: 1", "a), since the join separator puts quotes between items only.
				message = string.Format("Invalid MessageKey ({0}, Parameters: {1})", messageKey, string.Join("\", \"", strResults));
			}
			else if (parameters.Length > 0)
			{
				// Formatting runs only when arguments are passed, so a message with braces comes
				// back unchanged without arguments. With arguments, a placeholder index past the
				// argument count throws FormatException.
				message = String.Format(message, parameters);
			}
			return message;
		}

		/// <summary>
		/// Each constant's value equals its own name and must match a resource name exactly, so
		/// callers write GetMessage(Messages.SynchDate, ...) rather than a literal.
		/// </summary>
		internal static readonly string AnErrorHasOccurred = "AnErrorHasOccurred";
		internal static readonly string GenerationNumberSet = "GenerationNumberSet";
		internal static readonly string DownloadingCompanyChanges = "DownloadingCompanyChanges";
		internal static readonly string BytesDownloaded = "BytesDownloaded";
		internal static readonly string CommittingDownloadedData = "CommittingDownloadedData";
		internal static readonly string SynchDate = "SynchDate";
		internal static readonly string UpdatingGenerationNumber = "UpdatingGenerationNumber";
		internal static readonly string InvalidSmallBusinessInstance = "InvalidSmallBusinessInstance";
		internal static readonly string LookingForPayrollConfig = "LookingForPayrollConfig";
		internal static readonly string UnableToReadPayrollConfig = "UnableToReadPayrollConfig";
		internal static readonly string ReadingLoginURL = "ReadingLoginURL";
		internal static readonly string ReadingSDKSynchURL = "ReadingSDKSynchURL";
		internal static readonly string UsingDefaultLoginURL = "UsingDefaultLoginURL";
		internal static readonly string UsingDefaultSynchURL = "UsingDefaultSynchURL";
		internal static readonly string SynchInOfflineMode = "SynchInOfflineMode";
		internal static readonly string LoginURL = "LoginURL";
		internal static readonly string SynchURL = "SynchURL";
		internal static readonly string DownloadingPayrunDefinitionChanges = "DownloadingPayrunDefinitionChanges";
		internal static readonly string DownloadingPayrunChanges = "DownloadingPayrunChanges";
		internal static readonly string SynchComplete = "SynchComplete";
		internal static readonly string DumpingDataToFile = "DumpingDataToFile";
		internal static readonly string DataIsNull = "DataIsNull";
		internal static readonly string BytesWritten = "BytesWritten";
		internal static readonly string UsingServerCompany = "UsingServerCompany";
		internal static readonly string SessionStarted = "SessionStarted";
		internal static readonly string DeployingLocalStore = "DeployingLocalStore";
		internal static readonly string LocalStoreDeployed = "LocalStoreDeployed";
		internal static readonly string RegistrationKeyTrace = "RegistrationKeyTrace";
		internal static readonly string DelegateInvoked = "DelegateInvoked";
		internal static readonly string SynchronizationFailed = "SynchronizationFailed";
		internal static readonly string DownloadGL = "DownloadGL";
		internal static readonly string Initialize = "Initialize";
		internal static readonly string SyncOnLogin = "SyncOnLogin";
		internal static readonly string SyncOnLogout = "SyncOnLogout";
		internal static readonly string PromptForTimesheet = "PromptForTimesheet";
		internal static readonly string SendAllGLAccounts = "SendAllGLAccounts";
		internal static readonly string Uri = "Uri";
	}
}

namespace Prirorio.Sdk
{
	/// <summary>
	/// Child view holding one employee's jurisdiction records, each valid over a date range.
	/// </summary>
	[Sql]
	internal sealed class PrirorioEmployeeJurisdictionView :
		PrirorioBaseChildView, IPrirorioEmployeeJurisdictionView
	{
		internal PrirorioEmployeeJurisdictionView()
			: base()
		{
		}

		/// <summary>
		/// Uses PrirorioEmployeeJurisdiction as the child entity type when none is given.
		/// </summary>
		internal PrirorioEmployeeJurisdictionView(IPrirorioBaseEntity ownerEntity)
			: base(ownerEntity, typeof(PrirorioEmployeeJurisdiction))
		{
		}

		internal PrirorioEmployeeJurisdictionView(IPrirorioBaseEntity ownerEntity, Type childEntityType)
			: base(ownerEntity, childEntityType)
		{
		}

		/// <summary>
		/// Finds the record for this jurisdiction that is active on effectiveDate, with both ends
		/// inclusive and a null ValidTo meaning open-ended. A record valid from day 1 to day 10
		/// matches day 10 but not day 11. If several rows match, the first row Select returns wins.
		/// </summary>
		internal IPrirorioEmployeeJurisdiction GetEmployeeJurisdiction(IPrirorioJurisdiction jurisdiction, DateTime effectiveDate)
		{
			string query = string.Format(
				"JurisdictionID = {0} And ValidFrom <= '{1}' And (ValidTo Is Null Or ValidTo >= '{1}')",
				jurisdiction.PrimaryKey(),
				Utility.FormatDateForSelect(effectiveDate));

			DataRow[] foundRows = DataTable.Select(query);
			if (foundRows.Length == 0)
			{
				return null;
			}
			return (IPrirorioEmployeeJurisdiction)GetByPrimaryKey((int)foundRows[0][_PrimaryKeyFieldName]);
		}

		/// <summary>
		/// Narrows the lookup by employee through ExternalOwnerEntityID and by filing status. A
		/// null filingStatus matches only rows whose FilingStatusID is null, not rows with any
		/// status.
		/// </summary>
		internal IPrirorioEmployeeJurisdiction GetEmployeeJurisdiction(IPrirorioEmployee employee, IPrirorioJurisdiction jurisdiction, IPrirorioJurisdictionFilingStatus filingStatus, DateTime effectiveDate)
		{
			string query = "";
			if (filingStatus == null)
			{
				query = string.Format(
					"ExternalOwnerEntityID = {0} And JurisdictionID = {1} And FilingStatusID Is Null And ValidFrom <= '{2}' And (ValidTo Is Null Or ValidTo >= '{2}')",
					employee.EmployeeID,
					jurisdiction.PrimaryKey(),
					Utility.FormatDateForSelect(effectiveDate));
			}
			else
			{
				query = string.Format(
				"ExternalOwnerEntityID = {0} And JurisdictionID = {1} And FilingStatusID = {2} And ValidFrom <= '{3}' And (ValidTo Is Null Or ValidTo >= '{3}')",
				employee.EmployeeID,
				jurisdiction.PrimaryKey(),
				filingStatus.PrimaryKey(),
				Utility.FormatDateForSelect(effectiveDate));
			}

			DataRow[] foundRows = DataTable.Select(query);
			if (foundRows.Length == 0)
			{
				return null;
			}
			return (IPrirorioEmployeeJurisdiction)GetByPrimaryKey((int)foundRows[0][_PrimaryKeyFieldName]);
		}

		#region IPrirorioEmployeeJurisdictionView Members

		/// <summary>
		/// The as cast returns null when the stored entity is not an employee jurisdiction.
		/// </summary>
		public IPrirorioEmployeeJurisdiction GetEmployeeJurisdiction(DataRow row)
		{
			return GetByDataRow(row) as IPrirorioEmployeeJurisdiction;
		}

		public IPrirorioEmployeeJurisdiction GetEmployeeJurisdiction(int primaryKey)
		{
			return GetByPrimaryKey(primaryKey) as IPrirorioEmployeeJurisdiction;
		}

		#endregion

		#region IPrirorioBaseEntityChildView Members

		/// <summary>
		/// This method loads the collection of Employee Jurisdictions
		/// </summary>
		public override void Load(
			IPrirorioSynchronizationData data,
			IMiscellaneousEntityFactoryV2 factory,
			IPrirorioPayrollInstance payrollInstance,
			IPrirorioBaseEntity parent)
		{
			// Only Employee data is accepted; any other synchronization data type throws
			// InvalidCastException at this cast.
			this.Load(
							(Prirorio.Sdk.Data.Definitions.Employee)data,
							factory,
							(PayrollInstanceInternal)payrollInstance,
							parent);
		}

		/// <summary>
		/// This method loads the collection of Employee Jurisdictions
		/// This method is specifically for the Employee special case.
		/// </summary>
		private void Load(
			Prirorio.Sdk.Data.Definitions.Employee data,
			IMiscellaneousEntityFactoryV2 factory,
			PayrollInstanceInternal payrollInstance,
			IPrirorioBaseEntity parent)
		{
			// An employee with no jurisdiction list leaves the existing jurisdictions untouched.
			if (data.JurisdictionList == null)
				return;

			// Load the collection
			foreach (Prirorio.Sdk.Data.Definitions.EmployeeJurisdiction jurisdiction in data.JurisdictionList)
			{
				// get the jurisdiction and filing status
				IPrirorioEmployee employee = (IPrirorioEmployee)parent;
				// Both the jurisdiction and the filing status are resolved by their codes from the
				// instance's jurisdiction list. The filing status is looked up among the filing
				// statuses of the jurisdiction found.
				IPrirorioJurisdiction jurisdictionEntity = ((PrirorioJurisdictionView)payrollInstance.Jurisdictions).GetJurisdiction(jurisdiction.JurisdictionCode);
				IPrirorioJurisdictionFilingStatus filingStatus = ((PrirorioJurisdictionFilingStatusView)jurisdictionEntity.FilingStatuses).GetJurisdictionFilingStatus(jurisdiction.FilingStatusCode);

				// Finds the record active on the incoming start date for this employee,
				// jurisdiction and status, which the next check reuses only when its start date
				// matches.
				PrirorioEmployeeJurisdiction prirorioJurisdiction = (PrirorioEmployeeJurisdiction)this.GetEmployeeJurisdiction(employee, jurisdictionEntity, filingStatus, jurisdiction.EffectiveFromDate);

				// When no record covers this jurisdiction, status and date, or the record found
				// starts on another date, a new child is created under the owner.
				if (prirorioJurisdiction == null || prirorioJurisdiction.ValidFrom.Value != jurisdiction.EffectiveFromDate)
					prirorioJurisdiction = (PrirorioEmployeeJurisdiction)CreateChildEntity();

				// Load the jurisdiction refernce
				prirorioJurisdiction.Jurisdiction = jurisdictionEntity;

				// Load the Date collection
				if (jurisdiction.EffectiveFromDateSpecified)
					prirorioJurisdiction.ValidFrom = jurisdiction.EffectiveFromDate;
				// When no end date is specified, ValidTo keeps whatever value the entity already
				// had.
				if (jurisdiction.EffectiveToDateSpecified)
					prirorioJurisdiction.ValidTo = jurisdiction.EffectiveToDate;

				// Load the SUI, SDI args
				prirorioJurisdiction.SUIState = jurisdiction.SUIState;
				prirorioJurisdiction.SDIState = jurisdiction.SDIState;

				// Load the Residency args
				prirorioJurisdiction.Residency = (PrirorioJurisdictionResidency)jurisdiction.ResidencyCode;

				// Load the filing status
				if (jurisdiction.FilingStatusCode != null)
					prirorioJurisdiction.FilingStatus = filingStatus;

				// Load the witholding args
				prirorioJurisdiction.TotalAllowances = int.Parse(jurisdiction.TotalAllowances);
				// int.Parse throws FormatException on non-numeric allowance text and
				// ArgumentNullException on null.
				prirorioJurisdiction.AdditionalWitheldAmount = jurisdiction.AdditionalWitheldAmount;
				prirorioJurisdiction.PersonalExemptAmount = jurisdiction.PersonalExemptAmount;
			}
		}

		#endregion
	}
}

namespace Prirorio.Sdk
{
	/// <summary>
	/// Master view of earnings taxability entries, each identified by its Code.
	/// </summary>
	[Sql]
	internal sealed class PrirorioEarningsTaxabilityView :
		PrirorioBaseMasterView, IPrirorioEarningsTaxabilityView
	{

		internal PrirorioEarningsTaxabilityView(ISmallBusinessInstanceV2 sbaInstance)
			: base(sbaInstance, typeof (PrirorioEarningsTaxability))
		{
		}

		internal PrirorioEarningsTaxabilityView(IPrirorioPayrollInstance payrollInstance)
				: base(payrollInstance, typeof (PrirorioEarningsTaxability))
		{
		}

		internal PrirorioEarningsTaxabilityView() : base()
		{
		}

		/// <summary>
		/// Fills the Utility.SingleCodeSelect filter template with the column name "Code" and the
		/// given code, then resolves the first matching row. Returns null when no row matches.
		/// </summary>
		internal IPrirorioEarningsTaxability GetByCode(string code)
		{
			string query = string.Format(Utility.SingleCodeSelect, "Code", code);
			DataRow[] foundRows = DataTable.Select(query);
			if (foundRows.Length == 0)
			{
				return null;
			}
			return (IPrirorioEarningsTaxability) GetByPrimaryKey((int) foundRows[0][_PrimaryKeyFieldName]);
		}

		#region IPrirorioEarningsTaxabilityView Members

		/// <summary>
		/// Each overload casts with as, so an entity of another type comes back as null.
		/// </summary>
		public IPrirorioEarningsTaxability GetEarningTaxability(DataRow row)
		{
			return this.GetByDataRow(row) as IPrirorioEarningsTaxability;
		}

		public IPrirorioEarningsTaxability GetEarningTaxability(int primaryKey)
		{
			return this.GetByPrimaryKey(primaryKey) as IPrirorioEarningsTaxability;
		}

		public IPrirorioEarningsTaxability GetEarningTaxability(Guid guid)
		{
			return this.GetByGuid(guid) as IPrirorioEarningsTaxability;
		}

		/// <summary>
		/// Delegates to GetByCode, so this path also returns null for an unknown code.
		/// </summary>
		public IPrirorioEarningsTaxability GetEarningTaxability(string code)
		{
			return this.GetByCode(code);
		}

		#endregion

		#region IPrirorioBaseMasterView Members

		/// <summary>
		/// This method loads the collection Earning Taxabilities
		/// This method is specifically for the MasterData special case.
		/// </summary>
		public override void Load(
			IPrirorioSynchronizationData data,
			IMiscellaneousEntityFactoryV2 factory,
			IPrirorioPayrollInstance payrollInstance)
		{
			// Only EarningTaxabilitys data is accepted; other types throw InvalidCastException at
			// this cast.
			this.Load(
							(Prirorio.Sdk.Data.Definitions.EarningTaxabilitys)data,
							factory,
							(PayrollInstanceInternal)payrollInstance);
		}

		/// <summary>
		/// This method loads the collection Earning Taxabilities
		/// This method is specifically for the MasterData special case.
		/// </summary>
		private void Load(
			Prirorio.Sdk.Data.Definitions.EarningTaxabilitys data,
			IMiscellaneousEntityFactoryV2 factory,
			PayrollInstanceInternal payrollInstance)
		{
			if (data.EarningTaxabilityList == null)
				return;

			// Load the collection
			foreach (Prirorio.Sdk.Data.Definitions.EarningTaxability earningTaxability in data.EarningTaxabilityList)
			{
				// An entry with a known code is updated in place; an unknown code gets a new
				// entity from the factory.
				PrirorioEarningsTaxability prirorioEarningTaxability = (PrirorioEarningsTaxability)GetEarningTaxability(earningTaxability.EarningTaxabilityCode);
				if (prirorioEarningTaxability == null)
				{
					prirorioEarningTaxability = (PrirorioEarningsTaxability)factory.CreateMiscellaneousEntity(typeof (PrirorioEarningsTaxability), null);
					prirorioEarningTaxability.Code = earningTaxability.EarningTaxabilityCode;
				}
				
				// Load the cafeteria plan flag
				prirorioEarningTaxability.CafeteriaPlan = earningTaxability.CafeteriaPlan;

				// Load the Code
				prirorioEarningTaxability.Code = earningTaxability.EarningTaxabilityCode;

				// Load the Description
				prirorioEarningTaxability.Description = earningTaxability.Description;

				// Load the fringe benefit flag
				prirorioEarningTaxability.FringeBenefit = earningTaxability.FringeBenefit;

				// Each entry is saved as soon as its fields are copied, so entries processed
				// before a failure stay saved.
				prirorioEarningTaxability.Save();
			}
		}
		#endregion
	}
}

namespace Prirorio.Sdk
{
	/// <summary>
	/// Child view of a company's bank accounts, each identified by bank code and a validity date
	/// range.
	/// </summary>
	[Sql]
	internal sealed class PrirorioCompanyBankAccountView :
		PrirorioBaseChildView, IPrirorioCompanyBankAccountView
	{
		internal PrirorioCompanyBankAccountView() : base()
		{
		}

		internal PrirorioCompanyBankAccountView(IPrirorioBaseEntity ownerEntity)
			: base(ownerEntity, typeof(PrirorioCompanyBankAccount))
		{
		}

		internal PrirorioCompanyBankAccountView(IPrirorioBaseEntity ownerEntity, Type childEntityType)
			: base(ownerEntity, childEntityType)
		{
		}

		/// <summary>
		/// Fills the Utility.SingleCodeDateEffectiveSelect filter template with the column
		/// "BankCode", the code and the formatted date. Returns the first match, or null when no
		/// row matches.
		/// </summary>
		internal IPrirorioCompanyBankAccount GetCompanyBankAccount(string bankCode, DateTime effectiveDate)
		{
			string query = string.Format(
				Utility.SingleCodeDateEffectiveSelect,
				"BankCode",
				bankCode,
				Utility.FormatDateForSelect(effectiveDate));

			DataRow[] foundRows = DataTable.Select(query);
			if (foundRows.Length == 0)
			{
				return null;
			}
			return (IPrirorioCompanyBankAccount)GetByPrimaryKey((int)foundRows[0][_PrimaryKeyFieldName]);
		}

		#region IPrirorioCompanyBankAccountView Members

		/// <summary>
		/// As with the other views, the as cast gives null for an entity of another type.
		/// </summary>
		public IPrirorioCompanyBankAccount GetCompanyBankAccount(DataRow row)
		{
			return GetByDataRow(row) as IPrirorioCompanyBankAccount;
		}

		public IPrirorioCompanyBankAccount GetCompanyBankAccount(int primaryKey)
		{
			return GetByPrimaryKey(primaryKey) as IPrirorioCompanyBankAccount;
		}

		#endregion

		#region IPrirorioBaseEntityChildView Members

		/// <summary>
		/// This method loads the collection of Company Bank Accounts
		/// </summary>
		public override void Load(
			IPrirorioSynchronizationData data,
			IMiscellaneousEntityFactoryV2 factory,
			IPrirorioPayrollInstance payrollInstance,
			IPrirorioBaseEntity parent)
		{
			// Only CompanyBankAccounts data is accepted; other types throw InvalidCastException
			// here.
			this.Load(
							(Prirorio.Sdk.Data.Definitions.CompanyBankAccounts)data,
							factory,
							(PayrollInstanceInternal)payrollInstance,
							parent);
		}

		/// <summary>
		///  This method loads the collection of Company Bank Accounts
		/// </summary>
		private void Load(
			Prirorio.Sdk.Data.Definitions.CompanyBankAccounts data,
			IMiscellaneousEntityFactoryV2 factory,
			PayrollInstanceInternal payrollInstance,
			IPrirorioBaseEntity parent)
		{
			// A null account list leaves the existing accounts untouched.
			if (data.CompanyBankAccountList == null)
				return;

			// Load the collection
			foreach (Prirorio.Sdk.Data.Definitions.CompanyBankAccount bankAccount in data.CompanyBankAccountList)
			{
				// Looks up the account with this bank code that is active on the incoming start
				// date.
				PrirorioCompanyBankAccount prirorioBankAccount = (PrirorioCompanyBankAccount)this.GetCompanyBankAccount(bankAccount.BankCode, bankAccount.EffectiveFromDate);

				// Unlike employee jurisdictions, an account found here is reused even when it
				// starts on another date, and its ValidFrom is then overwritten with the incoming
				// start date.
				if (prirorioBankAccount == null)
				  prirorioBankAccount = (PrirorioCompanyBankAccount)CreateChildEntity();

				// Load the bank code
				prirorioBankAccount.BankCode = bankAccount.BankCode;

				// Load the bank account number
				prirorioBankAccount.BankAccountNo = bankAccount.AccountNo;

				// Load the Date collection
				prirorioBankAccount.ValidFrom = bankAccount.EffectiveFromDate;
				// When no end date is specified, ValidTo keeps the entity's existing value.
				if (bankAccount.EffectiveToDateSpecified)
					prirorioBankAccount.ValidTo = bankAccount.EffectiveToDate;

				// Load the other optional args
				prirorioBankAccount.BankName = bankAccount.BankName;
				// The bank name and transit number are copied as they arrive, including when they
				// are null.
				prirorioBankAccount.BankTransitNo = bankAccount.TransitNo;
			}
		}

		#endregion
	}
}
