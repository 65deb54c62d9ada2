using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk {
    /// <summary>
    /// This entity represents a state specific company payroll tax for tax filings.
    /// </summary>
    public sealed class CompanyStateTax : PrirorioCompanyTax, IPrirorioCompanyStateTax {

        /// <summary>
        /// Built through a child view, so the tax row belongs to that view's parent.
        /// </summary>
        internal CompanyStateTax(IPrirorioBaseChildView childView) : base(childView) { }

        internal CompanyStateTax() { }
    }
}
