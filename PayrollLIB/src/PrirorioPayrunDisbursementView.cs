/*
 * Holds the disbursement lines of a payrun and builds them from synchronization data. The public
 * Load casts the generic arguments to PayrunDisbursementLines and PayrollInstanceInternal. The
 * private Load then adds one line per check and one per deposit, mapping status, stock and
 * account-type codes through EnumerationFactory. Lookups by data row use "as" and return null when
 * the entity found is not a disbursement line.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using Prirorio.Office.SmallBusinessAccounting;
using Prirorio.Sdk.Data.Payrun;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	// View
	[SqlAttribute]
	internal sealed class PrirorioPayrunDisbursementView : PrirorioBaseChildView, IPrirorioPayrunDisbursementView
	{
		internal PrirorioPayrunDisbursementView() : base()
		{
		}

		/// <summary>
		/// With only an owner given, the child entity type defaults to
		/// PrirorioPayrunDisbursementLine.
		/// </summary>
		internal PrirorioPayrunDisbursementView(IPrirorioBaseEntity ownerEntity) : base(ownerEntity, typeof(PrirorioPayrunDisbursementLine))
		{
		}

		internal PrirorioPayrunDisbursementView(IPrirorioBaseEntity ownerEntity, Type childEntityType) : base(ownerEntity, childEntityType)
		{
		}

		public IPrirorioPayrunDisbursementLine GetPayrunDisbursement(DataRow row)
		{
			return GetByDataRow(row) as IPrirorioPayrunDisbursementLine;
		}

		public IPrirorioPayrunDisbursementLine GetPayrunDisbursement(int primaryKey)
		{
			return GetByPrimaryKey(primaryKey) as IPrirorioPayrunDisbursementLine;
		}

		public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory,  IPrirorioPayrollInstance payrollInstance, IPrirorioBaseEntity parent) {
			// Both casts throw InvalidCastException on the wrong runtime type; null data passes
			// the cast and stops at the early return.
			Load((PayrunDisbursementLines)data,factory,(PayrollInstanceInternal)payrollInstance,parent);
		}

		private void Load(PayrunDisbursementLines data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance, IPrirorioBaseEntity parent)
		{
			if (data == null)
				return;

			if (data.CheckList != null)
			{
				foreach (Check check in data.CheckList)
				{
					// Each check becomes a new child entity from this view, marked as a CheckLine.
					PrirorioPayrunDisbursementLine line = (PrirorioPayrunDisbursementLine) 
							this.CreateChildEntity();

					line.LineType = PrirorioPayrunDisbursementLineType.CheckLine;
					line.CheckNumber = check.CheckNumber;

					// ClearedDate is copied only when the specified flag is set; otherwise the
					// line keeps whatever value it was created with.
					if (check.CheckClearedDateSpecified)
					{
						line.ClearedDate = check.CheckClearedDate; 
					}

					// The bank account is chosen by the check's bank code together with its
					// creation date.
					line.Bank = ((PrirorioCompanyBankAccountView) payrollInstance.Company.BankAccounts).GetCompanyBankAccount(check.BankCode, check.CreatedDate);
					line.Amount = check.Amount;
					line.Status = EnumerationFactory.CreatePayrunDisbursementStatusEnum(check.Status);
					line.CreatedDate = check.CreatedDate;
					line.PrintCount = check.PrintCounter;
					line.StockType = EnumerationFactory.CreatePayrunDisbursementStockEnum(check.StockType);
				}
			}

			if (data.DepositList != null)
			{
				foreach (Deposit deposit in data.DepositList)
				{
					// Deposits become DepositLine entries that carry routing details (sequence,
					// transit, account number and type, bank name) in place of a check number and
					// bank.
					PrirorioPayrunDisbursementLine line = (PrirorioPayrunDisbursementLine) 
							this.CreateChildEntity();

					line.LineType = PrirorioPayrunDisbursementLineType.DepositLine;
					line.SequenceNumber = deposit.SequenceNumber;
					line.TransitNumber = deposit.TransitNumber;
					line.AccountNumber = deposit.AccountNumber;
					line.AccountType = EnumerationFactory.CreateBankAccountTypeEnum(deposit.AccountType);
					line.BankName = deposit.BankName;
					line.Amount = deposit.Amount;
					line.Status = EnumerationFactory.CreatePayrunDisbursementStatusEnum(deposit.Status);
					line.CreatedDate = deposit.CreatedDate;
					line.PrintCount = deposit.PrintCounter;
					line.StockType = EnumerationFactory.CreatePayrunDisbursementStockEnum(deposit.StockType);
				}
			}
		}
	}
}
