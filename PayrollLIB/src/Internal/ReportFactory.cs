/*
 * Declares an internal class with no members, so it has no behaviour.
 */
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk.Internal
{
    internal class ReportFactory
    {
    }
}
