/*
 * Names two execution targets, Database or File; default value is Database.
 */
namespace Prirorio.Sdk.Data
{
    internal enum ExecutionType
    {
        Database,
        File
    }
}
