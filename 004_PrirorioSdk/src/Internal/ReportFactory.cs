using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Sdk.Services.Payroll.ReportExtractV6000American;
using Prirorio.Sdk.Services.Payroll.PayrunV3010PayCheckRegenMPA;
using Prirorio.Sdk.Services.Payroll.PayrunV3000PayCheckCustomMPA;
using Microsoft.BusinessSolutions.SmallBusinessAccounting.Data.Persistence.Entities;
using Microsoft.BusinessSolutions.SmallBusinessAccounting.Extensions;
using Microsoft.BusinessSolutions.SmallBusinessAccounting.Data.Persistence.SqlClient;

namespace Prirorio.Sdk.Internal
{
    /// <summary>
    /// Declares no members, and being internal it cannot be reached from outside this assembly.
    /// </summary>
    internal class ReportFactory
    {
    }
}
