namespace Prirorio.Sdk
{
    using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;

    /// <summary>
    /// Child entity of a jurisdiction; its field values live in the entity shell and are read and
    /// written by property name.
    /// </summary>
    [SqlAttribute]
    [EntityAttribute( GenerateUpdate=true, GenerateCreate=true, GenerateDelete=true, GenerateRetrieve=true, 
        CreatePostSaveSproc=true, EnumTypes=new object[]{10013}, ViewType=typeof(PrirorioJurisdictionFilingStatusView) )]
    internal sealed class PrirorioJurisdictionFilingStatus : PrirorioBaseChildEntity, IPrirorioJurisdictionFilingStatus
    {
        internal PrirorioJurisdictionFilingStatus( IPrirorioBaseChildView childView )
            : base( childView )
        {
        }

        internal PrirorioJurisdictionFilingStatus()
        {
        }

        public IPrirorioJurisdiction Jurisdiction
        {
            // Throws InvalidCastException if the owner entity is not an IPrirorioJurisdiction.
            get { return (IPrirorioJurisdiction)base.ChildView.OwnerEntity; }
        }

        // Length 2 is the declared storage width; the property name string must match the shell
        // field name exactly.
        [FieldAttribute( Length = 2 )]
        public string FilingStatusCode
        {
            get { return (string)((IExternalEntityShellV2)Shell).GetPropertyValue( "FilingStatusCode", typeof(string) ); }
            internal set { ((IExternalEntityShellV2)Shell).SetPropertyValue( "FilingStatusCode", value ); }
        }

        [FieldAttribute( Length = 40 )]
        public string Description
        {
            get { return (string)((IExternalEntityShellV2)Shell).GetPropertyValue( "Description", typeof(string) ); }
            internal set { ((IExternalEntityShellV2)Shell).SetPropertyValue( "Description", value ); }
        }
    }
}
