namespace Prirorio.Office.SmallBusinessAccounting
{
	/// <summary>
	/// Holds shared names for columns, SQL parameters and naming prefixes and suffixes; the private constructor
	/// keeps it from being instantiated.
	/// </summary>
	internal sealed class Constants 
	{
        public static readonly string ValidFromColumnName = "ValidFrom";
        public static readonly string ValidToColumnName = "ValidTo";
        public static readonly string EntityParameterName = "@EntityID";
        public static readonly string GuidParameterName = "@Guid";
        public static readonly string CodeParameterName = "@Code";
        public static readonly string ProcessParameterName = "@ProcessID";
        public static readonly string EntitySuffix = "Prirorio";
        /// <summary>
        /// Prefix of stored procedure names.
        /// </summary>
        public static readonly string SprocPrefix = "sproc_";
        public static readonly string EntityViewSuffix = "EntityView";
        public static readonly string MultiRetrieveEntityViewSuffix = "ForMultiRetrieve";
        public static readonly string RetrieveEntityViewSuffix = "ForRetrieve";
        public static readonly string RetrieveByGuidEntityViewSuffix = "ForRetrieveByGuid";
        public static readonly string LineCheckDateColumnName = "LineCheckDate";

        private Constants() 
		{			
		}
	}
}
