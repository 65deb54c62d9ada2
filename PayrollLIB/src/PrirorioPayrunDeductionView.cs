using System;
using System.Data;

using Microsoft.BusinessSolutions.SmallBusinessAccounting;

using Prirorio.Office.SmallBusinessAccounting;
using Prirorio.Sdk.Data.Payrun;

namespace Prirorio.Sdk
{
	/// <summary>
	/// Used to retrieve our child views.  This must be of the same class type as PrirorioPayrunDeductionLine since the
	/// entity types for both are one and the same.
	/// </summary>
	[Sql]
	internal sealed class PrirorioPayrunDeductionView : PrirorioBaseChildView, IPrirorioPayrunDeductionView
	{
		#region Constructors
		//--------------------------------------------------------------------------
		/// <summary>
		/// Called only by the ADO.NET framework when the view is initialized.
		/// </summary>
		internal PrirorioPayrunDeductionView():base(){}
		/// <summary>
		/// To be used by general calling classes.  The child entity type is set to PrirorioPayrunDeductionLine
		///		so that the customized line is created.
		/// </summary>
		/// <param name="ownerEntity"></param>
		internal PrirorioPayrunDeductionView( IPrirorioBaseEntity ownerEntity ) : base( ownerEntity, typeof( PrirorioPayrunDeductionLine )){}
		/// <summary>
		/// Only for use with a derived class. (such as the tax line)
		/// </summary>
		/// <param name="ownerEntity"></param>
		/// <param name="childEntityType"></param>
		internal PrirorioPayrunDeductionView( IPrirorioBaseEntity ownerEntity, Type childEntityType ) : base( ownerEntity, childEntityType ){}
		#endregion

		#region Public members
		//--------------------------------------------------------------------------
		/// <summary>
		/// Called by our parent's child view to get a line based on a data row.
		/// </summary>
		/// <param name="row"></param>
		/// <returns>IPrirorioPayrunDeductionLine</returns>
		public IPrirorioPayrunDeductionLine GetPayrunDeductionLine( DataRow row )
		{
			// Gives null when the row does not map to a deduction line.
			return this.GetByDataRow( row ) as IPrirorioPayrunDeductionLine;
		}
		/// <summary>
		/// Called by our parent's child view to get a line based on a primary key.
		/// </summary>
		/// <param name="primaryKey"></param>
		/// <returns>IPrirorioPayrunDeductionLine</returns>
		public IPrirorioPayrunDeductionLine GetPayrunDeductionLine( int primaryKey )
		{
			// Gives null when the key finds no deduction line.
			return this.GetByPrimaryKey( primaryKey ) as IPrirorioPayrunDeductionLine;
		}
		/// <summary>
		/// Adds child lines to this view.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="factory"></param>
		/// <param name="payrollInstance"></param>
		/// <param name="parent"></param>
		public override void Load( IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, 
			IPrirorioPayrollInstance payrollInstance, IPrirorioBaseEntity parent )
		{
			// The casts throw if the caller passes any data type other than PayrunLines or any
			// instance other than PayrollInstanceInternal.
			this.Load( ( PayrunLines )data, factory, ( PayrollInstanceInternal )payrollInstance, parent );
		}
		#endregion

		#region Private members
		//--------------------------------------------------------------------------
		private void Load( PayrunLines data, IMiscellaneousEntityFactoryV2 factory, PayrollInstanceInternal payrollInstance,
			IPrirorioBaseEntity parent)
		{
			//If there is no data then return straight away.
			if( data == null )
				return;

			// The parent must be a payrun summary line; the company deductions are found through
			// its payrun.
			PrirorioPayrunSummaryLine summary = ( PrirorioPayrunSummaryLine )parent;
			PrirorioCompany company = ( PrirorioCompany )summary.Payrun.Company;

			//Add the lines.
			if( data.DeductionList != null )
			{
				// Each incoming deduction becomes one new child line; loading the same data twice
				// creates duplicate lines.
				foreach( Deduction deduct in data.DeductionList )
				{
					PrirorioPayrunDeductionLine line = ( PrirorioPayrunDeductionLine )this.CreateChildEntity();

					//Set the info on the line.
					line.Amount = deduct.Amount;
					// EmployerPaid and YearToDateAmount are copied as sent, with no recalculation
					// here.
					line.EmployerPaid = deduct.EmployerPaid;
					line.YearToDateAmount = deduct.YearToDateAmount;

					//Populate the company deduction.
					PrirorioCompanyDeduction compDeduct = ( PrirorioCompanyDeduction )(( PrirorioCompanyDeductionView )company.Deductions).GetCompanyDeduction( deduct.Type );

					//Populate the employee deduction.
					// The employee deduction in effect on the payrun's check date is picked, so
					// dated changes to a deduction follow the check date.
					line.EmployeeDeduction = ( ( PrirorioEmployeeDeductionView )summary.Employee.Deductions ).GetEmployeeDeduction( line.Employee, compDeduct, summary.Payrun.CheckDate );
					line.LineType = PrirorioPayrunLineType.Deduction;

					// A deduction with no GL list gets no GL transactions.
					if( deduct.GLList != null )
					{
						PrirorioGLTransView glView = ( PrirorioGLTransView )line.GLTransactions;
						foreach( GLTran tran in deduct.GLList )
						{
							// Each GL transaction is loaded as a child of this line, so the line
							// must exist before its GL entries.
							glView.Load( tran, factory, payrollInstance, line );
						}
					}
				}
			}
		}
		#endregion
	}
}
