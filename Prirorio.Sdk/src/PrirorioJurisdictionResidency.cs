/*
 * Ways of relating to a jurisdiction. None is 0, so an unset value reads as None.
 */
using System;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
	[ComVisible(true)]
    [Guid("843D443A-2386-4237-B10A-D58D9C375226")]
    public enum PrirorioJurisdictionResidency
	{
		None = 0,
		Both = 1,
		LivedIn = 2,
		WorkedIn = 3
	}
}
