/*
 * Declares the "PayrollAPI" trace switch, defaulting to level 1 (TraceLevel.Error) unless
 * configured.
 */
using System.Diagnostics;

namespace Prirorio.Sdk.Diagnostics
{
	internal sealed class LoggerTraceSwitch : TraceSwitch
	{
		public LoggerTraceSwitch()
			: base("PayrollAPI", "PRIRORIO Payroll API switch", "1")
		{
		}
	}
}
