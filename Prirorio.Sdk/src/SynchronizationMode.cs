/*
 * Two synchronization modes numbered 1 and 2, leaving zero undefined.
 */
namespace Prirorio.Sdk
{
    public enum SynchronizationMode
    {
        Online = 1,
        OfflineTestDataOnly = 2
    }
}
