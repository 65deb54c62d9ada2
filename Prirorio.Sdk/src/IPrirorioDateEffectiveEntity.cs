/*
 * Marks entities valid over a date range, with both bounds as SqlDateTime, a type that can also
 * hold SQL NULL.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;

namespace Prirorio.Sdk
{
	[ComVisible(true)]
    [Guid("81C92B6E-0A82-4fa3-A673-4D7AE3AB27CC")]
    public interface IPrirorioDateEffectiveEntity
	{
		SqlDateTime	ValidFrom	{ get; }
		SqlDateTime	ValidTo	{ get; }
	}
}
