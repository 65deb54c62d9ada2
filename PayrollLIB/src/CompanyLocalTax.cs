using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    /// <summary>
    /// Adds no members of its own. All state and behaviour come from PrirorioCompanyTax.
    /// </summary>
    public sealed class CompanyLocalTax : PrirorioCompanyTax, IPrirorioCompanyLocalTax
    {
        #region constructors
        internal CompanyLocalTax(IPrirorioBaseChildView childView)
            : base(childView) { }

        /// <summary>
        /// Default Constructor to satisfy IEntityCreator... do not remove!
        /// </summary>
        internal CompanyLocalTax() { }
        #endregion
    }
}
