using System.Collections.Generic;
using System.Security.Permissions;

namespace FA2SBA.IXDEVOTypes
{
    /// <summary>
    /// Only assemblies signed with the matching strong-name key may use this type; callers from
    /// other assemblies fail the demand at run time.
    /// </summary>
    [StrongNameIdentityPermission(SecurityAction.Demand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100B5FC90E7027F67871E773A8FDE8938C81DD402BA65B9201D60593E96C492651E889CC13F1415EBB53FAC1131AE0BD333C5EE6021672D9718EA31A8AEBD0DA0072F25D87DBA6FC90FFD598ED4DA35E44C398C454307E8E33B8426143DAEC9F596836F97C8F74750E5975C64E2189F45DEF46B2A2B1247ADC3652BF5C308055DA9")]
    public class FATaxSystem
    {

        #region Member Variables

        /// <summary>
        /// Pairs keep the order they were added in, which a dictionary would not guarantee; keys
        /// are not checked for duplicates.
        /// </summary>
        private List<KeyValuePair<int, string>>_lstTaxSystems = 
            new List<KeyValuePair<int, string>>();
        private int _iDefault;

        #endregion

        #region Property Accessors

        /// <summary>
        /// This provides the member variable array list containing all tax systems enabled
        /// for a given tax year and the group code for the tax year
        /// </summary>
        public List<KeyValuePair<int, string>> TaxSystemsList
        {
            get { return this._lstTaxSystems; }
            set { this._lstTaxSystems = value; }
        }


		/// <summary>
		/// Not checked against TaxSystemsList, so it may name a system that is absent from the
		/// list.
		/// </summary>
		public int TaxSystemDefault
		{
			get 
            {                
                return this._iDefault; 
            }
			set { this._iDefault = value; }
		}

        #endregion
    }
}
