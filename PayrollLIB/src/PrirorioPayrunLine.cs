/*
 * Abstract base for payrun line entities; it adds only a protected GL-transaction view field to
 * the child-entity base, and nothing here assigns it.
 */
using System.Data.SqlTypes;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Sdk.Diagnostics;

namespace Prirorio.Sdk
{
	internal abstract class PrirorioPayrunLine : PrirorioBaseChildEntity
	{
            protected IPrirorioGLTransView _gLTransactions;

        internal PrirorioPayrunLine(IPrirorioBaseChildView childView)
            : base(childView)
		{
		}

        internal PrirorioPayrunLine() { }


	}
}
