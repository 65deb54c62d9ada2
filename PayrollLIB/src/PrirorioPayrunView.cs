/*
 * Maps stored payrun rows to payrun entities and rebuilds payruns from synchronized data. Lookups
 * go by data row, primary key, payrun code or sync GUID, and the code and GUID lookups take the
 * first matching row. Load replaces any payrun whose GUID already exists. It deletes the old
 * payrun, creates a new entity through the factory, and copies the header fields and totals. It
 * then loads each employee into the payrun summary and saves the run.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Data;

    using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;
    using Prirorio.Sdk.Data.Definitions;

    [SqlAttribute]
    internal sealed class PrirorioPayrunView : PrirorioBaseMasterView, IPrirorioPayrunView
    {
        internal PrirorioPayrunView( ISmallBusinessInstanceV2 sbaInstance )
            : base( sbaInstance, typeof(PrirorioPayrun) )
        {
        }

        internal PrirorioPayrunView( IPrirorioPayrollInstance payrollInstance )
            : base( payrollInstance, typeof(PrirorioPayrun) )
        {
        }

        internal PrirorioPayrunView()
        {
        }

        public IPrirorioPayrun GetPayrun(DataRow row )
        {
            return (IPrirorioPayrun)GetByDataRow( row );
        }

        public IPrirorioPayrun GetPayrun( int primaryKey )
        {
            return (IPrirorioPayrun)GetByPrimaryKey( primaryKey );
        }

        public IPrirorioPayrun GetPayrun(Guid guid)
        {
            return GetPayrunBySyncGuid(guid);
        }

        internal IPrirorioPayrun GetPayrunByCode( string payrunCode )
        {
            // Doubles single quotes so the code stays a single string literal in the filter; for
            // example, A'B becomes 'A''B'. A null code gives the filter PayrunCode = '' and so
            // matches empty codes.
            string escapedCode = payrunCode == null ? null : payrunCode.Replace( "'", "''" );
            DataRow[] rows = DataTable.Select( "PayrunCode = '" + escapedCode + "'" );
            if( rows.Length == 0 ){
                return null;
            }

            return ( IPrirorioPayrun )GetByDataRow( rows[ 0 ] );
        }

        public override void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance)
        {
            Load((Data.Payrun.Payruns) data, factory, (PayrollInstanceInternal) payrollInstance);
        }

        private void Load(Data.Payrun.Payruns data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance)
        {
            if(data.PayRunList == null){
                return;   // no payruns to load
            }
                                
            PrirorioPayrun payRun;
            Guid payrunGuid;
            PrirorioPayrunSummaryView summaryView;

            foreach(Data.Payrun.PayRun payrunData in data.PayRunList){
                // The GUID text must be in a format the Guid constructor accepts, or this throws
                // FormatException.
                payrunGuid = new Guid(payrunData.PayRunGuid);
                payRun = (PrirorioPayrun) GetPayrunBySyncGuid(payrunGuid);

                // An existing payrun with the same GUID is deleted rather than updated, and the
                // run is rebuilt from the incoming data.
                if(payRun != null){
                    payRun.Delete();
                }
                
                payRun = (PrirorioPayrun) factory.CreateMiscellaneousEntity(typeof(PrirorioPayrun), null);
                payRun.PayrunGuid = payrunGuid;
                payRun.PayrunCode = payrunData.PayRunCode;
                payRun.Company = payrollInstance.Company;
                // Enum.Parse is case-sensitive here and throws ArgumentException for a code that
                // names no member; Quarter and TaxYear below must also parse as Int16.
                payRun.PayrunType = (PayrunType)Enum.Parse(typeof(PayrunType), payrunData.PayRunTypeCode);
                payRun.PayrunFrequency = (PayFrequency)Enum.Parse(typeof(PayFrequency), payrunData.PayFrequencyCode);
                payRun.PayPeriodStartDate = payrunData.PayPeriodStartDate;
                payRun.PayPeriodEndDate = payrunData.PayPeriodEndDate;
                payRun.CheckDate = payrunData.CheckDate;
                payRun.Quarter = Int16.Parse(payrunData.Quarter);
                payRun.TaxYear = Int16.Parse(payrunData.TaxYear);
                payRun.TotalEarnings = payrunData.TotalEarnings;
                payRun.TotalDeductions = payrunData.TotalDeductions;
                payRun.TotalEmployerDeductions = payrunData.TotalEmployerDeductions;
                payRun.TotalExpense = payrunData.TotalExpenses;
                payRun.TotalTax = payrunData.TotalTax;
                payRun.TotalNetPay = payrunData.TotalNetPay;

                summaryView = (PrirorioPayrunSummaryView) payRun.PayrunSummary;
                
                // Each employee is loaded into the summary with the new run as parent, before the
                // single Save at the end.
                foreach(Data.Payrun.Employee employeeData in payrunData.EmployeeList){
                    summaryView.Load(employeeData, factory, payrollInstance, payRun);
                }
                
                payRun.Save();
            }
        }

        internal IPrirorioPayrun GetPayrunBySyncGuid( Guid guid)
        {
            // Guid.ToString gives the hyphenated lowercase form (groups of 8-4-4-4-12 hex digits),
            // and the stored PayrunGuid text is compared against it.
            string filter = string.Format("PayrunGuid = '{0}'", guid.ToString());

            DataRow[] rows = DataTable.Select( filter);
            if( rows.Length == 0 )
            {
                return null;
            }

            // If several rows share the GUID, only the first is used; its key column is read as an
            // int.
            return ( IPrirorioPayrun ) GetByPrimaryKey( ( int ) rows[ 0 ][ _PrimaryKeyFieldName ] );
        }

    }
}
