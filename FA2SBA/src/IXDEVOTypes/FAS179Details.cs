using System.Collections.Generic; 

namespace FA2SBA.IXDEVOTypes
{
    /// <summary>
    /// Holds the Section 179 expense limit results; the three fields are independent and nothing
    /// here keeps them consistent with each other.
    /// </summary>
    public class FAS179Details
    {
        #region Member Variables

        private bool _bAllowable;

        private decimal _dAvailLimit = 0.0m;

        /// <summary>
        /// Keyed by tax year; a list of pairs rather than a dictionary, so a year can appear more
        /// than once and lookups must scan.
        /// </summary>
        private List<KeyValuePair<int, decimal>> _dOverallLimit = new List<KeyValuePair<int, decimal>>();

        #endregion

        #region Property Accessors
        //Returns whether the available limit amount is over allowable or not
        public bool Allowable
        {
            get { return this._bAllowable; }
            set { this._bAllowable = value; }
        }
        //Gets Available Limit Amount
        public decimal AvailLimit
        {
            get { return this._dAvailLimit; }
            set { this._dAvailLimit = value; }
        }
        //Get List of all Tax years and limit, with Overall limit as the value
        public List<KeyValuePair<int, decimal>> OverallLimit
        {
            // The setter replaces the list reference, so callers holding the old list will not see
            // later changes.
            get { return this._dOverallLimit; }
            set { this._dOverallLimit = value; }
        }

        #endregion
    }
}
