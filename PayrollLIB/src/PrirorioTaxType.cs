/*
 * A payroll tax type entity that keeps its employer-paid flag, code, description and linked
 * external entity ID in the base class's Shell property store, each read or written by a string
 * key. The attributes ask for generated create, update, delete and retrieve operations and place
 * the record in configuration-only payroll partitions.
 */
using System;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk {
	[EntityAttribute(GenerateCreate=true, GenerateUpdate=true, GenerateDelete=true, GenerateRetrieve=true, CreatePostSaveSproc=true, EnumTypes = new object[] {10019}, PartitionedForPayroll = true,  SmallBusinessPartition=PayrollPartitions.APPConfigOnlyPartition, AccountantPartition=PayrollPartitions.AccountantConfigOnlyPartition, ViewType=typeof(PrirorioTaxTypeView))]
	[SqlAttribute]
	internal sealed class PrirorioTaxType : Prirorio.Office.SmallBusinessAccounting.PrirorioBaseMasterEntity, IPrirorioTaxType {
		//-------------------------------------------------------------------------------------
		#region Construction
		private PrirorioTaxType() {}

		internal PrirorioTaxType(Prirorio.Office.SmallBusinessAccounting.IPrirorioBaseMasterView view) : base(view) {}

		// Each public constructor hands the view, plus an optional int ID or Guid, straight to the
		// base class.
		internal PrirorioTaxType(Prirorio.Office.SmallBusinessAccounting.IPrirorioBaseMasterView baseView, int entityID) : base(baseView, entityID) {}

		internal PrirorioTaxType(Prirorio.Office.SmallBusinessAccounting.IPrirorioBaseMasterView baseView, Guid guid) : base(baseView, guid) {}
		#endregion
		//-------------------------------------------------------------------------------------
		#region Properties
		#region Fields
		//-----------------------     

		[FieldAttribute()] 
		public bool EmployerPaid {
			// The cast unboxes whatever Shell returns, so a null value here would throw rather
			// than read as false.
			get { return (bool)Shell.GetPropertyValue("EmployerPaid", typeof(bool)); }
			set { Shell.SetPropertyValue("EmployerPaid", value); }
		}


		[FieldAttribute(Length = 10)]
		public string Code  {
			get { return (string)Shell.GetPropertyValue("Code", typeof(string)); }
			// Only this assembly can change Code; the length of 10 is declared by the attribute,
			// not checked in this setter.
			internal set { Shell.SetPropertyValue("Code", value); }
		}

		public int SupportingTableID {
			// This property reads the "ExternalEntityID" key, not a key of its own name, and has
			// no setter.
			get { return (int)Shell.GetPropertyValue("ExternalEntityID", typeof(int)); }
		}

		[Microsoft.BusinessSolutions.SmallBusinessAccounting.FieldAttribute(Length = 40)]
		public string Description {
			get { return (string)Shell.GetPropertyValue("Description", typeof(string)); }
			internal set { Shell.SetPropertyValue("Description", value); }
		}

		#endregion
		#endregion
	}
}
