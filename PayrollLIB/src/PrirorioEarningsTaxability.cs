/*
 * Defines an earnings-taxability record whose field values are kept in the base class's Shell and
 * read or written by property name, not in fields of its own. The Entity attribute asks for
 * generated create, update, delete and retrieve code, and the constructors only pass a view and an
 * optional integer ID or Guid to the base class. Any code can read the properties, but only code
 * in this assembly can set them.
 */
using System;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
	[Entity( GenerateCreate = true, GenerateUpdate = true, GenerateDelete = true, GenerateRetrieve = true,
		     CreatePostSaveSproc = true, EnumTypes = new Object[] { 10006 },
			 PartitionedForPayroll = true, 
			 SmallBusinessPartition = 0x1000,
		     AccountantPartition = 3,
	         ViewType=typeof(PrirorioEarningsTaxabilityView))]
	[Sql]
	internal sealed class PrirorioEarningsTaxability : PrirorioBaseMasterEntity, IPrirorioEarningsTaxability, IPrirorioSupportingTable
	{

		// Being private, it keeps outside code from building an instance without a view.
		private PrirorioEarningsTaxability()
			:
			base()
		{
		}

		internal PrirorioEarningsTaxability(IPrirorioBaseMasterView view)
			:
			base(view)
		{
		}

		internal PrirorioEarningsTaxability(IPrirorioBaseMasterView baseView, Int32 entityID)
			:
			base(baseView, entityID)
		{
		}

		internal PrirorioEarningsTaxability(IPrirorioBaseMasterView baseView, Guid guid)
			:
			base(baseView, guid)
		{
		}


		[Field]
		public bool CafeteriaPlan
		{
			get { return (bool)this.Shell.GetPropertyValue("CafeteriaPlan", typeof(bool)); }
			internal set { this.Shell.SetPropertyValue("CafeteriaPlan", value); }
		}



		[Field]
		public bool FringeBenefit
		{
            get { return (bool)this.Shell.GetPropertyValue("FringeBenefit", typeof(bool)); }
            internal set { this.Shell.SetPropertyValue("FringeBenefit", value); }
		}

		[Field( Length = 10 )]
		public string Code
		{
			get { return (string)this.Shell.GetPropertyValue("Code", typeof(string)); }
			internal set { this.Shell.SetPropertyValue("Code", value); }
		}

		public Int32 SupportingTableID
		{
            // Read-only, and it reads the shell value stored as "ExternalEntityID", so the
            // property name and the stored name differ.
            get { return (int)this.Shell.GetPropertyValue("ExternalEntityID", typeof(int)); }
		}

		[Field( Length = 40 )]
		public string Description
		{
			get { return (string)this.Shell.GetPropertyValue("Description", typeof(string)); }
			internal set { this.Shell.SetPropertyValue("Description", value); }
		}

	} //end: class PrirorioEarningsTaxability

} //end: namespace Prirorio.Sdk
