/*
 * Separates check lines from deposit lines in a payrun disbursement; 0 matches neither.
 */
namespace Prirorio.Sdk
{
	public enum PrirorioPayrunDisbursementLineType
	{
		CheckLine = 1,
		DepositLine = 2
	}
}
