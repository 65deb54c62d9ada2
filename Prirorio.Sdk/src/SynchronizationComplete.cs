/*
 * Callback taking a sender and event data with settable cookies.
 */
namespace Prirorio.Sdk
{
    public delegate void SynchronizationComplete(object sender, IPrirorioSdkEventArgs args);
}
