/*
 * Jurisdiction levels, matching the federal, state and local company tax interfaces; they run 1 to
 * 3, so 0 names no level.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	[ComVisible(true)]
    [Guid("0C65EA3F-5A74-45a6-9888-BC094B2506E4")]
    [EnumAttribute]
    public enum PrirorioJurisdictionType
	{
		Federal = 1,
		State = 2,
		Local = 3
	}
}
