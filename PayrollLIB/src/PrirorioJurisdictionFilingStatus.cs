/*
 * Holds one filing status of a jurisdiction as a child entity: its code and description are read
 * and written through the entity shell by column name, and its jurisdiction is the entity that
 * owns its child view.
 */
namespace Prirorio.Sdk
{
    using Prirorio.Sdk.Data.Definitions;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;
    using Prirorio.Office.SmallBusinessAccounting;

	[Entity(
	GenerateCreate = true, 
	GenerateUpdate = true, 
	GenerateDelete = true, 
	GenerateRetrieve = true,
	CreatePostSaveSproc = true,
	EnumTypes = new object[]{10013},
	ViewType = typeof(PrirorioJurisdictionFilingStatusView))]
	[Sql]
	
	internal sealed class PrirorioJurisdictionFilingStatus : PrirorioBaseChildEntity, IPrirorioJurisdictionFilingStatus
	{

		#region public methods
		internal PrirorioJurisdictionFilingStatus(IPrirorioBaseChildView childView) : base(childView)
		{} 

		internal PrirorioJurisdictionFilingStatus()
        {}

		// The jurisdiction is not read from a column here; it is the owner of this child view.
		public IPrirorioJurisdiction Jurisdiction
		{
			// Throws InvalidCastException if the owner entity is not an IPrirorioJurisdiction.
			get { return (IPrirorioJurisdiction)base.ChildView.OwnerEntity; }
		}

		public int JurisdictionFilingStatusID
		{
			get
			{
                return (int)Shell.GetPropertyValue("ExternalChildEntityID", typeof(int));
			}
			// The setter writes the same ExternalChildEntityID key that the getter reads.
			internal set
			{
                Shell.SetPropertyValue("ExternalChildEntityID", value);
			}
		}

		// The field is not marked IsNotNull = false, and the getter casts straight to string with
		// no DBNull check.
		[Field(Length=30)]
		public string FilingStatusCode
		{
			get
			{
                return (string)Shell.GetPropertyValue("FilingStatusCode", typeof(string));
			}
			internal set
			{
                Shell.SetPropertyValue("FilingStatusCode", value);
			}
		}
		
		[Field(Length=200)]
		public string Description
		{
			get
			{
                return (string)Shell.GetPropertyValue("Description", typeof(string));
			}
			internal set
			{
                Shell.SetPropertyValue("Description", value);
			}
		}
		#endregion public methods
	}
}
