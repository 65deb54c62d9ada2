// Stand-in for the accounting host's SDK, written from the project's callers: the attributes the
// add-in puts on its entities, views and enums, the constants it passes to them, and the ledger
// line markers. The stand-in reads [Entity].ViewType, [Field] and [Extension]; the other
// properties are kept only as the add-in's declarations give them.
using System;

namespace Microsoft.BusinessSolutions.SmallBusinessAccounting
{
    /// <summary>Marks an entity class; ViewType names the view class that lists its rows.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class EntityAttribute : Attribute
    {
        public bool GenerateCreate { get; set; }
        public bool GenerateUpdate { get; set; }
        public bool GenerateDelete { get; set; }
        public bool GenerateRetrieve { get; set; }
        public bool CreatePostSaveSproc { get; set; }
        public object[] EnumTypes { get; set; }
        public Type ViewType { get; set; }
        public bool PartitionedForPayroll { get; set; }
        public int SmallBusinessPartition { get; set; }
        public int AccountantPartition { get; set; }
        public bool IsDenormalized { get; set; }
    }

    /// <summary>Marks an entity property that is stored as a column.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class FieldAttribute : Attribute
    {
        public bool IsNotNull { get; set; }
        public int Length { get; set; }
        public string DBDataType { get; set; }
    }

    /// <summary>Marks a class whose storage the host generates.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class SqlAttribute : Attribute { }

    /// <summary>Marks an enum whose values the host stores.</summary>
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = false, Inherited = false)]
    public sealed class EnumAttribute : Attribute { }

    /// <summary>
    /// Marks a class that extends a host type; for ExtendingType = typeof(ISmallBusinessInstanceV2)
    /// the host creates one object of the class per open company (InstanceExtensions).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExtensionAttribute : Attribute
    {
        public Type ExtendingType { get; set; }
    }

    /// <summary>Report custom-field kinds (the stand-in's own values).</summary>
    public enum ReportCustomFieldType { PayrollDeductions = 10004, PayrollPayRun = 10005 }

    /// <summary>Partition slots of an entity's rows.</summary>
    public static class PartitionSlot
    {
        public const int Slot2 = 3;
        public const int Slot3 = 4096;
    }

    /// <summary>Partitions of configuration-only payroll data.</summary>
    public static class PayrollPartitions
    {
        public const int APPConfigOnlyPartition = 4096;
        public const int AccountantConfigOnlyPartition = 3;
    }

    /// <summary>Enumeration ids of the host's payroll records.</summary>
    public static class SBAPayrollEnums
    {
        public const int EmployeeEnum = 10001;
    }

    /// <summary>Ledger line kinds a payroll posting line can be.</summary>
    public interface IGLTransDeductionLine { }
    public interface IGLTransEarningLine { }
    public interface IGLTransSummaryLine { }
    public interface IGLTransTaxLine { }
}
