/*
 * Event data holding a settable cookie container, passed to SynchronizationComplete handlers.
 */
namespace Prirorio.Sdk
{
    using System.Net;

    public interface IPrirorioSdkEventArgs
    {
        CookieContainer Cookies { get; set;}
    }
}
