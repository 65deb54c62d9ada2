/*
 * SOAP header carrying the SDK version string that the proxy attaches to requests.
 */
namespace Prirorio.Sdk.Synchronization {
    
    public class SdkVersionHeader : System.Web.Services.Protocols.SoapHeader {
        
        public string Version;
        
        public SdkVersionHeader() {
        }
    }
}
