/*
 * Disbursement statuses, numbered in alphabetical order. Comparing values therefore says nothing
 * about lifecycle: Open is 5 while Void is 9.
 */
using System;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	[EnumAttribute]
	public enum PrirorioPayrunDisbursementStatus
	{
		AwaitingPrint = 1,
		ClosedOrCleared = 2,
		ClearedAndReversed = 3,
		Deleted = 4,
		Open = 5,
		OpenAndReversed = 6,
		PendingVoid = 7,
		Reversed = 8,
		Void = 9,
		VoidAndReplaced = 10
	}
}
