/*
 * Provides a shared base for child views of payroll entities. It keeps the payroll instance,
 * either taken from the owning entity or passed in directly, and lets subclasses turn a DataRow of
 * the view's table back into an entity through its ExternalChildEntityID key. Subclasses fill the
 * view by implementing Load.
 */
namespace Prirorio.Office.SmallBusinessAccounting
{
    using System;
    using System.Data;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;
    using Prirorio.Sdk;

    public abstract class PrirorioBaseChildView : ExternalChildViewBase, IPrirorioBaseChildView
    {
        /// <summary>
        /// Key column of every row in the view's table; GetByDataRow and subclasses cast its value
        /// to int before the primary key lookup.
        /// </summary>
        internal const string _PrimaryKeyFieldName = "ExternalChildEntityID";
        //############# Private Backing Variables
        private IPrirorioPayrollInstance _payrollInstance;

        #region default public methods

        /// <summary>
        /// This constructor sets no payroll instance, so PayrollInstance returns null.
        /// </summary>
        internal PrirorioBaseChildView() { }



        internal PrirorioBaseChildView(IPrirorioBaseEntity ownerEntity, Type childEntityType)
            : base(ownerEntity, childEntityType)
        {
            this._payrollInstance = ownerEntity.PayrollInstance;
        }

        internal PrirorioBaseChildView(IPrirorioPayrollInstance payrollInstance)
        {
            this._payrollInstance = payrollInstance;
        }

        #endregion default public methods

        #region PrirorioBaseView Methods
        public abstract void Load(IPrirorioSynchronizationData data, IMiscellaneousEntityFactoryV2 factory, IPrirorioPayrollInstance payrollInstance, IPrirorioBaseEntity parent);
        #endregion PrirorioBaseView Methods

        #region IPrirorioBaseChildView Members

        public IPrirorioPayrollInstance PayrollInstance
        {
            get { return this._payrollInstance; }
        }

        public ISmallBusinessInstance SmallBusinessInstance
        {
            get { return this.InstanceObject; }
        }

        #endregion

        #region internal helper method
        internal DataTable DataTable
        {
            get
            {
                return base.DataView.Table;
            }
        }

        /// <summary>
        /// The (int) cast throws if the row's key column holds DBNull or a value of another type.
        /// </summary>
        internal IBaseEntity GetByDataRow(DataRow row)
        {
            return base.GetByPrimaryKey((int)row[_PrimaryKeyFieldName]);
        }
        #endregion internal helper method
    }
}
