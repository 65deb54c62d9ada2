/*
 * Three SQL row actions numbered from 1, so zero matches none.
 */
namespace Prirorio.Sdk.Data
{
    internal enum SqlAction
    {
        Insert = 1,
        Update = 2,
        Delete = 3
    }
}
