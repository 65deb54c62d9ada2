using System;

using Prirorio.Sdk.Diagnostics;
using Prirorio.Sdk.Fault;

namespace Prirorio.Sdk
{
	/// <summary>
	/// A factory that will convert code tables readings into enumerations.
	/// </summary>
	internal sealed class EnumerationFactory
	{
		private static readonly string _badEnumerationCode = "BadEnumerationCode";
		private static readonly string _nameTaxDepositFrequency = "TaxDepositFrequency";
		private static readonly string _nameDeductionClass = "DeductionClass";
		private static readonly string _nameDeductionTaxabilityType = "DeductionTaxabilityType";
		private static readonly string _nameEarningsClass = "EarningsClass";
		private static readonly string _nameEarningsReportabilityType = "EarningsReportabilityType";
		private static readonly string _namePayrunDisbursementStatus = "PayrunDisbursementStatus";
		private static readonly string _nameBankAccountType = "BankAccountType";
		private static readonly string _namePayrunDisbursementStock = "PayrunDisbursementStock";

		/// <summary>
		/// Private constructor: the class only holds static factory methods.
		/// </summary>
		private EnumerationFactory()
		{
		}

		/// <summary>
		/// A factory method which creates the appropriate tax deposit frequency type based on the code.
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		internal static PrirorioTaxDepositFrequency CreateTaxDepositFrequencyEnum(string code)
		{
			// Matching ignores case because of ToUpper, for example "q" maps to Quarterly. ToUpper
			// uses the current culture, and a null code throws before the switch.
			switch (code.ToUpper())
			{
				case "A":
					return PrirorioTaxDepositFrequency.Annual;
				case "M":
					return PrirorioTaxDepositFrequency.Monthly;
				case "Q":
					return PrirorioTaxDepositFrequency.Quarterly;
				case "R":
					return PrirorioTaxDepositFrequency.UseReceipt;
				case "S":
					return PrirorioTaxDepositFrequency.SemiWeekly;
				case "W":
					return PrirorioTaxDepositFrequency.Weekly;
				// An unknown code is logged and then thrown as an EnumToCode PayrollException,
				// instead of being mapped to a default value.
				default:
					Logger.Error(_badEnumerationCode, code, _nameTaxDepositFrequency);
					throw new PayrollException(PayrollExceptionType.EnumToCode, Messages.GetMessage(_badEnumerationCode, code, _nameTaxDepositFrequency));
			}		
		}

		/// <summary>
		/// Converts a string into a DeductionClass enumeration
		/// </summary>
		/// <param name="code">Tax Deduction Code</param>
		/// <returns>DeductionClass equivalent to code.</returns>
		internal static PrirorioDeductionClass CreateDeductionClassEnum(string code)
		{
            // This method, like the bank account and stock methods, is lenient: null or unknown
            // codes give a fallback value, while the other methods throw.
            if (code == null)
            {
                return PrirorioDeductionClass.Unknown;
            }

			switch (code.ToUpper() )
            {
                // Several deduction and earnings codes, such as SEC457, appear in both this switch
                // and the earnings switch, and each maps to its own enumeration.
                case "529SAVINGS":
				    return PrirorioDeductionClass.Savings;
                case "CAVPDI":
				    return PrirorioDeductionClass.CaliforniaVpdi;
                case "HIVPDI":
				    return PrirorioDeductionClass.HawaiiVpdi;
                case "NJMMIPAA":
					return PrirorioDeductionClass.PaaReserveFund;
                case "NJVPDI":
				    return PrirorioDeductionClass.NewJerseyVpdi;
                case "NONSEC457":
				    return PrirorioDeductionClass.NonSection457;
                case "NYVPDI":
				    return PrirorioDeductionClass.NewYorkVpdi;
                case "RIVPDI":
				    return PrirorioDeductionClass.RhodeIslandVpdi;
                case "SEC457":
				    return PrirorioDeductionClass.Section457;
                default:
				    return PrirorioDeductionClass.Unknown;			
			}		
		}

		/// <summary>
		/// Converts a string into a EarningsClass enumeration
		/// </summary>
		/// <param name="code">Tax Earnings Code</param>
		/// <returns>EarningsClass equivalent to the earnings code.</returns>
		internal static PrirorioEarningsClass CreateEarningsClassEnum(string code)
		{
			switch (code.ToUpper() )
			{
				case "BON":
					return PrirorioEarningsClass.Bonus;
				case "GPP":
					return PrirorioEarningsClass.Gifts;
				case "HOLSICK":
					return PrirorioEarningsClass.HolidayPay;
				// The code "NA" maps to Regular earnings, not to an unknown value.
				case "NA":
					return PrirorioEarningsClass.Regular;
				case "NONSEC457":
					return PrirorioEarningsClass.NonSection457;
				case "OT":
					return PrirorioEarningsClass.Overtime;
				case "PIL":
					return PrirorioEarningsClass.AdvancedEarnedIncome;
				case "SEC457":
					return PrirorioEarningsClass.Section457;
				case "TPSP":
					return PrirorioEarningsClass.Other;
				case "VAC":
					return PrirorioEarningsClass.VacationPay;
				default:
					Logger.Error(_badEnumerationCode, code, _nameEarningsClass);
					throw new PayrollException(PayrollExceptionType.EnumToCode, Messages.GetMessage(_badEnumerationCode, code, _nameEarningsClass));
			}		
		}

		/// <summary>
		/// Converts a string into a EarningReportabilityType enumeration
		/// </summary>
		/// <param name="code">Reportabilty Code</param>
		/// <returns>ReportabilityType equivalent to code.</returns>
		internal static PrirorioEarningsReportabilityType CreateEarningsReportabilityTypeEnum(string code)
		{
			switch (code.ToUpper() )
			{
				case "N":
					return PrirorioEarningsReportabilityType.None;
				case "R":
					return PrirorioEarningsReportabilityType.Rate;
				case "Q":
					return PrirorioEarningsReportabilityType.Qtd;
				default:
					Logger.Error(_badEnumerationCode, code, _nameEarningsReportabilityType);
					throw new PayrollException(PayrollExceptionType.EnumToCode, Messages.GetMessage(_badEnumerationCode, code, _nameEarningsReportabilityType));
			}
		}

		/// <summary>
		/// Converts a string into a DeductionTaxabilityType enumeration.
		/// </summary>
		/// <param name="code">Employee Earnings Taxability Code</param>
		/// <returns>DeductionTaxabilityType equivalent to code.</returns>
		internal static PrirorioDeductionTaxabilityType CreateDeductionTaxabilityTypeEnum(string code)
		{
			switch (code.ToUpper())
			{
				case "P":
					return PrirorioDeductionTaxabilityType.PreTax;
				// "R" here means PostTax. The same letter has other meanings in other code tables,
				// for example UseReceipt or Rate.
				case "R":
					return PrirorioDeductionTaxabilityType.PostTax;
				default:
					Logger.Error(_badEnumerationCode, code, _nameDeductionTaxabilityType);
					throw new PayrollException(PayrollExceptionType.EnumToCode, Messages.GetMessage(_badEnumerationCode, code, _nameDeductionTaxabilityType));
			}
		}

		/// <summary>
		/// Converts a string into a PayrunDisbursementStatus enumeration.
		/// </summary>
		/// <param name="code">Tax Earnings Code</param>
		/// <returns>PayrunDisbursementStatus equivalent to code.</returns>
		internal static PrirorioPayrunDisbursementStatus CreatePayrunDisbursementStatusEnum(string code)
		{
			switch (code.ToUpper() )
			{
				case "AP":
					return PrirorioPayrunDisbursementStatus.Advice;
				case "CL":
					return PrirorioPayrunDisbursementStatus.Reissued;
				case "CX":
					return PrirorioPayrunDisbursementStatus.Cancelled;
				case "DM":
					return PrirorioPayrunDisbursementStatus.Remote;
				case "OP":
					return PrirorioPayrunDisbursementStatus.Original;
				case "OX":
					return PrirorioPayrunDisbursementStatus.OriginalCancelled;
				case "PV":
					return PrirorioPayrunDisbursementStatus.PreviousVoid;
				case "RX":
					return PrirorioPayrunDisbursementStatus.ReissueCancelled;
				case "VD":
					return PrirorioPayrunDisbursementStatus.PrenoteVoid;
				case "VR":
					return PrirorioPayrunDisbursementStatus.Prenote;
				default:
					Logger.Error(_badEnumerationCode, code, _namePayrunDisbursementStatus);
					throw new PayrollException(PayrollExceptionType.EnumToCode, Messages.GetMessage(_badEnumerationCode, code, _namePayrunDisbursementStatus));
			}		
		}
		
		/// <summary>
		/// Converts a string into a BankAccountType enumeration.
		/// </summary>
		/// <param name="code">Tax Earnings Code</param>
		/// <returns>BankAccountType equivalent to code.</returns>
		internal static PrirorioBankAccountType CreateBankAccountTypeEnum(string code)
		{
            if (code == null)
            {
                return PrirorioBankAccountType.Unknown;
            }

			switch (code.ToUpper())
			{
				case "C":
					return PrirorioBankAccountType.Check;
				case "S":
					return PrirorioBankAccountType.Savings;
				default:
					return PrirorioBankAccountType.Unknown;
			}
		}

        /// <summary>
        /// Converts a string into a PayrunDisbursementStock enumeration.
        /// </summary>
        /// <param name="code">Earnings Code</param>
        /// <returns>PayrunDisbursementStock equivalent to code.</returns>
        internal static PrirorioPayrunDisbursementStock CreatePayrunDisbursementStockEnum(string code)
        {
            if (code == null)
            {
                return PrirorioPayrunDisbursementStock.None;
            }

            // Codes must match exactly apart from case, including the hyphens. For example
            // "3-page-rcpt" gives ThreePageReceipt.
            switch (code.ToUpper())
            {
				case "1-PAGE":
					return PrirorioPayrunDisbursementStock.OnePage;
				case "3-PAGE":
					return PrirorioPayrunDisbursementStock.ThreePage;
				case "3-PAGE-RCPT":
					return PrirorioPayrunDisbursementStock.ThreePageReceipt;
                // Unknown stock codes give None, the same value as a null code, so the two cases
                // cannot be told apart.
                default:
                    return PrirorioPayrunDisbursementStock.None;
            }
        }
	}
}
