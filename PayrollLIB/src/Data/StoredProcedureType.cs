/*
 * Stored procedure kinds numbered 1 to 4; later members count up implicitly.
 */
namespace Prirorio.Sdk.Data
{
    internal enum StoredProcedureType
    {
        InsertUpdateDelete = 1,
        Retrieve,
        MultiRetrieve,
        RetrieveByGuid
    }    
}
