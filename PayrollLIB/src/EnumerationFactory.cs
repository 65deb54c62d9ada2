using System;

using Prirorio.Sdk.Diagnostics;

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
					return PrirorioTaxDepositFrequency.Semimonthly;
				case "S":
					return PrirorioTaxDepositFrequency.Semiweekly;
				case "W":
					return PrirorioTaxDepositFrequency.Weekly;
				// An unknown code is logged and then thrown as a BadEnumerationCode PayrollException,
				// instead of being mapped to a default value.
				default:
					Logger.Error(_badEnumerationCode, code, _nameTaxDepositFrequency);
					throw new PayrollException(PayrollExceptionType.BadEnumerationCode, Messages.GetMessage(_badEnumerationCode, code, _nameTaxDepositFrequency));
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
                return PrirorioDeductionClass.None;
            }

			switch (code.ToUpper() )
            {
                // Several deduction and earnings codes, such as SEC457, appear in both this switch
                // and the earnings switch, and each maps to its own enumeration.
                case "529SAVINGS":
				    return PrirorioDeductionClass.Section529Savings;
                case "CAVPDI":
				    return PrirorioDeductionClass.CaliforniaVPDI;
                case "HIVPDI":
				    return PrirorioDeductionClass.HawaiiVPDI;
                case "NJMMIPAA":
					return PrirorioDeductionClass.NewJerseyMedicalMalpracticeInsuranceFee;
                case "NJVPDI":
				    return PrirorioDeductionClass.NewJerseyVPDI;
                case "NONSEC457":
				    return PrirorioDeductionClass.NonQualifiedNonSection457;
                case "NYVPDI":
				    return PrirorioDeductionClass.NewYorkVPDI;
                case "RIVPDI":
				    return PrirorioDeductionClass.RhodeIslandVPDI;
                case "SEC457":
				    return PrirorioDeductionClass.NonQualifiedSection457;
                default:
				    return PrirorioDeductionClass.None;			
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
					return PrirorioEarningsClass.GoldenParachutePayment;
				case "HOLSICK":
					return PrirorioEarningsClass.HolidayOrSick;
				// The code "NA" maps to None, the class of regular earnings, not to an unknown value.
				case "NA":
					return PrirorioEarningsClass.None;
				case "NONSEC457":
					return PrirorioEarningsClass.NonQualifiedNonSection457;
				case "OT":
					return PrirorioEarningsClass.Overtime;
				case "PIL":
					return PrirorioEarningsClass.LieuOfNotice;
				case "SEC457":
					return PrirorioEarningsClass.NonQualifiedSection457;
				case "TPSP":
					return PrirorioEarningsClass.ThirdPartySickPay;
				case "VAC":
					return PrirorioEarningsClass.Vacation;
				default:
					Logger.Error(_badEnumerationCode, code, _nameEarningsClass);
					throw new PayrollException(PayrollExceptionType.BadEnumerationCode, Messages.GetMessage(_badEnumerationCode, code, _nameEarningsClass));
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
					return PrirorioEarningsReportabilityType.W2NonTaxable;
				case "R":
					return PrirorioEarningsReportabilityType.W2Reportable;
				case "Q":
					return PrirorioEarningsReportabilityType.QuarterFileReportable;
				default:
					Logger.Error(_badEnumerationCode, code, _nameEarningsReportabilityType);
					throw new PayrollException(PayrollExceptionType.BadEnumerationCode, Messages.GetMessage(_badEnumerationCode, code, _nameEarningsReportabilityType));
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
				// "R" here means Reportable. The same letter has other meanings in other code tables,
				// for example Semimonthly or W2Reportable.
				case "R":
					return PrirorioDeductionTaxabilityType.Reportable;
				default:
					Logger.Error(_badEnumerationCode, code, _nameDeductionTaxabilityType);
					throw new PayrollException(PayrollExceptionType.BadEnumerationCode, Messages.GetMessage(_badEnumerationCode, code, _nameDeductionTaxabilityType));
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
					return PrirorioPayrunDisbursementStatus.AwaitingPrint;
				case "CL":
					return PrirorioPayrunDisbursementStatus.ClosedOrCleared;
				case "CX":
					return PrirorioPayrunDisbursementStatus.ClearedAndReversed;
				case "DM":
					return PrirorioPayrunDisbursementStatus.Deleted;
				case "OP":
					return PrirorioPayrunDisbursementStatus.Open;
				case "OX":
					return PrirorioPayrunDisbursementStatus.OpenAndReversed;
				case "PV":
					return PrirorioPayrunDisbursementStatus.PendingVoid;
				case "RX":
					return PrirorioPayrunDisbursementStatus.Reversed;
				case "VD":
					return PrirorioPayrunDisbursementStatus.Void;
				case "VR":
					return PrirorioPayrunDisbursementStatus.VoidAndReplaced;
				default:
					Logger.Error(_badEnumerationCode, code, _namePayrunDisbursementStatus);
					throw new PayrollException(PayrollExceptionType.BadEnumerationCode, Messages.GetMessage(_badEnumerationCode, code, _namePayrunDisbursementStatus));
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
                return PrirorioBankAccountType.None;
            }

			switch (code.ToUpper())
			{
				case "C":
					return PrirorioBankAccountType.Checking;
				case "S":
					return PrirorioBankAccountType.Savings;
				default:
					return PrirorioBankAccountType.None;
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
            // "3-page-rcpt" gives ThreeOnPageWithReceipt.
            switch (code.ToUpper())
            {
				case "1-PAGE":
					return PrirorioPayrunDisbursementStock.OneOnPageWithStub;
				case "3-PAGE":
					return PrirorioPayrunDisbursementStock.ThreeOnPage;
				case "3-PAGE-RCPT":
					return PrirorioPayrunDisbursementStock.ThreeOnPageWithReceipt;
                // Unknown stock codes give None, the same value as a null code, so the two cases
                // cannot be told apart.
                default:
                    return PrirorioPayrunDisbursementStock.None;
            }
        }
	}
}
