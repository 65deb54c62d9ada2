/*
 * Bundles the depreciation choices offered to a caller: method, convention and life lists of
 * code/label pairs, their default values, and automatic limits. Every list starts empty, not null.
 * Every property exposes its field directly, so whoever fills an instance decides the contents and
 * the ordering.
 */
using System.Collections.Generic;
using System.Security.Permissions;

namespace FA2SBA.IXDEVOTypes
{
    /// <summary>
    /// Like the other types here, it demands the caller's strong-name identity match this public
    /// key.
    /// </summary>
    [StrongNameIdentityPermission(SecurityAction.Demand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100B5FC90E7027F67871E773A8FDE8938C81DD402BA65B9201D60593E96C492651E889CC13F1415EBB53FAC1131AE0BD333C5EE6021672D9718EA31A8AEBD0DA0072F25D87DBA6FC90FFD598ED4DA35E44C398C454307E8E33B8426143DAEC9F596836F97C8F74750E5975C64E2189F45DEF46B2A2B1247ADC3652BF5C308055DA9")]
    public class FADepDetails
    {
        #region Member Variables

        private List<KeyValuePair<int, string>> _DepMethod = new List<KeyValuePair<int, string>>();

        private List<KeyValuePair<int, string>> _Convention = new List<KeyValuePair<int, string>>();

        private List<KeyValuePair<decimal, string>> _Life = new List<KeyValuePair<decimal, string>>();

        /// <summary>
        /// Left unset, the defaults are 0, which is not a member of TaxMethodType or
        /// TaxConventionType.
        /// </summary>
        private int _defMethod, _defConvention;
        private decimal _defLife = 0.0m;
        private List<FAAutoLimit> _dAutoLimit = new List<FAAutoLimit>();


        #endregion


        #region Property Accessors
        /// <summary>
        /// The getter hands out the live list, so a caller's Add or Clear changes this object; the
        /// setter swaps in any list, including null.
        /// </summary>
        public List<KeyValuePair<int, string>> Methods
        {
            get { return this._DepMethod; }
            set { this._DepMethod = value; }
        }

        public List<KeyValuePair<int, string>> Conventions
        {
            get { return this._Convention; }
            set { this._Convention = value; }
        }

        /// <summary>
        /// The life keys are decimal, so fractional lives such as 27.5 fit.
        /// </summary>
        public List<KeyValuePair<decimal, string>> Lives
        {
            get { return this._Life; }
            set { this._Life = value; }
        }
        /// <summary>
        /// FAAutoLimit is a struct, so AutoLimit[i].Age = x does not compile; copy the element,
        /// change it, and store it back at index i.
        /// </summary>
        public List<FAAutoLimit> AutoLimit
        {
            get { return this._dAutoLimit; }
            set { this._dAutoLimit = value; }
        }


        public int DefaultMethod
        {
            get { return this._defMethod; }
            set { this._defMethod = value; }
        }
        public int DefaultConvention
        {
            get { return this._defConvention; }
            set { this._defConvention = value; }
        }
        public decimal DefaultLife
        {
            get { return this._defLife; }
            set { this._defLife = value; }
        }


        #endregion
    }    
}
