namespace FA2SBA.IXDEVOTypes
{
    /// <summary>
    /// Holds the special depreciation allowance result; an empty object means not allowed, amount
    /// zero.
    /// </summary>
    public class FASDADetails
    {
        #region Member Variables

        private bool _bAllowed;

        private decimal _dAmount = 0.0m;

        #endregion

        #region Property Accessors
        //Returns whether a special depreciation allowance is allowed or not
        public bool Allowed
        {
            get { return this._bAllowed; }
            set { this._bAllowed = value; }
        }
        //Gets the special depreciation allowance amount
        public decimal Amount
        {
            get { return this._dAmount; }
            set { this._dAmount = value; }
        }

        #endregion
    }
}
