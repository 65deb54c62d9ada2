/*
 * Client-side SOAP proxy for a payroll synchronization web service. Each operation has a blocking
 * method and a Begin/End pair that starts and finishes the same call asynchronously. All of them
 * forward to the base SoapHttpClientProtocol's Invoke, BeginInvoke or EndInvoke and cast the first
 * result element to the declared type. The constructor takes the endpoint from application
 * settings and builds a one-element header array holding an SdkVersionHeader stamped with the
 * logger's SDK version string. Only the four operations that name that array in a
 * SoapHeaderAttribute send it. Every call on one instance shares the same Url and header array.
 */
namespace Prirorio.Sdk.Synchronization {
    
    /// <summary>
    /// The debugger steps over these proxy members instead of into them, and the designer category
    /// keeps design tools from treating the class as a visual component. The binding attribute
    /// gives the binding name and the namespace that the operations below are measured against.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SynchronizationSoap", Namespace="http://payrollsync.example/webservices/v1/sdksynchronization")]
    internal sealed class PayrollServiceProxy : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Used only inside the constructor to gather headers before they are copied into
        /// soapHeaders. Nothing reads it afterwards, so adding to it after construction would not
        /// change what any request carries.
        /// </summary>
        private System.Web.Services.Protocols.SoapHeaderCollection soapHeaderCollection;
        
        /// <summary>
        /// Headers attached to requests of the operations whose SoapHeaderAttribute names this
        /// field; the name string in those attributes must match this field's name exactly. Being
        /// public, the array can be replaced, and later calls of those operations then send the
        /// replacement.
        /// </summary>
        public System.Web.Services.Protocols.SoapHeader[] soapHeaders;
        
        /// <summary>
        /// Builds the proxy in two independent steps: endpoint selection from configuration, then
        /// construction of the header array.
        /// </summary>
        public PayrollServiceProxy() {
            // A missing appSettings entry for this key yields null rather than throwing.
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["OpenSourceWebServiceTest.localhost.Synchronization"];
            // When the key is absent, Url is left as the base class set it and no endpoint comes
            // from configuration.
            if ((urlSetting != null)) {
                // Concatenating with the empty string leaves the configured text unchanged, so Url
                // ends up equal to the setting.
                this.Url = string.Concat(urlSetting, "");
            }
            // Headers are gathered in a collection first and then copied into the plain array that
            // SoapHeaderAttribute can refer to by field name.
            this.soapHeaderCollection = new System.Web.Services.Protocols.SoapHeaderCollection();
            // This is the only header added, so the resulting array has exactly one element.
            SdkVersionHeader sdkVersionHeader = new SdkVersionHeader();
            // The version text is read once here from the logging component and is not refreshed
            // for the life of the proxy.
            sdkVersionHeader.Version = Prirorio.Sdk.Diagnostics.Logger.GetSdkVersionString();
            this.soapHeaderCollection.Add(sdkVersionHeader);
            // Sizing from Count makes the array fit exactly; with the single header above, Count
            // is 1 and the array length is 1.
            this.soapHeaders = new System.Web.Services.Protocols.SoapHeader[this.soapHeaderCollection.Count];
            // Copying from index 0 fills every slot; from here on the array, not the collection,
            // is what header-bearing operations send.
            this.soapHeaderCollection.CopyTo(this.soapHeaders, 0);
        }
        
        /// <summary>
        /// Document/literal with wrapped parameters: the request is one element named after the
        /// operation with no children, and the response wraps a single string. There is no
        /// SoapHeaderAttribute, so the version header is not sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/sdksynchronization/GetServiceUtcDateTime", RequestNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetServiceUtcDateTime() {
            // The string given to Invoke must equal this method's own name, because the base class
            // finds the attributed method by that name to build the message. The empty argument
            // array matches the empty parameter list.
            object[] results = this.Invoke("GetServiceUtcDateTime", new object[0]);
            // Invoke returns the response values in order with the return value first, so index 0
            // holds the deserialized string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the same operation without blocking; callback runs when the call completes, and
        /// asyncState comes back through the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginGetServiceUtcDateTime(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetServiceUtcDateTime", new object[0], callback, asyncState);
        }
        
        public string EndGetServiceUtcDateTime(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult returned by BeginGetServiceUtcDateTime. EndInvoke
            // waits for completion and throws any failure the call raised.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// This operation's request and response namespace differs from the one declared on the
        /// class binding, and its wrapped elements are written in that namespace. It sends no
        /// header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/synchronization/GetServiceChanges", RequestNamespace="http://payrollsync.example/webservices/v1/synchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/synchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetServiceChanges(int sbaGenerationNumber) {
            // sbaGenerationNumber goes out as the single wrapped value; the order of the object
            // array must follow the method's parameter order.
            object[] results = this.Invoke("GetServiceChanges", new object[] {
                        sbaGenerationNumber});
            // The reply comes back as an XmlNode and is returned as is, without any parsing by the
            // proxy.
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetServiceChanges(int sbaGenerationNumber, System.AsyncCallback callback, object asyncState) {
            // Uses the same operation name, and so the same attribute metadata, as the blocking
            // call, so both forms produce identical requests.
            return this.BeginInvoke("GetServiceChanges", new object[] {
                        sbaGenerationNumber}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetServiceChanges(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// The action text is joined from two literals by concatenation, and the joined string is
        /// the action sent. The SoapHeaderAttribute that follows makes this one of the four
        /// operations carrying the version header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/sdksynchronization/GetSdkCompanyEmployeeC" +
                "hanges", RequestNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("soapHeaders", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public System.Xml.XmlNode GetSdkCompanyEmployeeChanges(int generationNo) {
            // generationNo travels as the request's only value, and the headers in soapHeaders
            // travel with it because of the attribute above.
            object[] results = this.Invoke("GetSdkCompanyEmployeeChanges", new object[] {
                        generationNo});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSdkCompanyEmployeeChanges(int generationNo, System.AsyncCallback callback, object asyncState) {
            // The asynchronous form resolves to the same attributed method, so the version header
            // is sent here as well.
            return this.BeginInvoke("GetSdkCompanyEmployeeChanges", new object[] {
                        generationNo}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetSdkCompanyEmployeeChanges(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Takes no arguments, so the version header is the only per-instance data that accompanies
        /// this request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/sdksynchronization/GetPayRuns", RequestNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("soapHeaders", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public System.Xml.XmlNode GetPayRuns() {
            // The empty argument array must stay empty while the method has no parameters; a
            // mismatch breaks message building.
            object[] results = this.Invoke("GetPayRuns", new object[0]);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetPayRuns(System.AsyncCallback callback, object asyncState) {
            // The asynchronous form also sends the header, since BeginInvoke resolves the same
            // attributed method by name.
            return this.BeginInvoke("GetPayRuns", new object[0], callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetPayRuns(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// The reply is raw bytes, which the XML serializer carries as base64 text. The proxy does
        /// not process them further and returns them as received.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/sdksynchronization/GetCompressedPayRuns", RequestNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("soapHeaders", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public byte[] GetCompressedPayRuns() {
            object[] results = this.Invoke("GetCompressedPayRuns", new object[0]);
            // A null first result gives a null array rather than an exception, because a cast to a
            // reference type accepts null.
            return ((byte[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetCompressedPayRuns(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCompressedPayRuns", new object[0], callback, asyncState);
        }
        
        public byte[] EndGetCompressedPayRuns(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The end call returns the same byte array type as the blocking form, so callers
            // handle both results identically.
            return ((byte[])(results[0]));
        }
        
        /// <summary>
        /// There is no header attribute here, so unlike GetPayRuns this request goes out without
        /// the version header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/sdksynchronization/GetPayRunsByGuid", RequestNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetPayRunsByGuid(System.Guid payRunGuid) {
            // The Guid is boxed into the argument array and written by the XML serializer in its
            // standard text form.
            object[] results = this.Invoke("GetPayRunsByGuid", new object[] {
                        payRunGuid});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetPayRunsByGuid(System.Guid payRunGuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPayRunsByGuid", new object[] {
                        payRunGuid}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetPayRunsByGuid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// A parameterless, header-free query whose XmlNode reply is returned untouched; the
        /// earnings, jurisdiction and pay group queries below follow the same shape.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/sdksynchronization/GetSdkDeductions", RequestNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetSdkDeductions() {
            // The service name given to Invoke doubles as the key for finding this method's
            // attributes, so the two names must be renamed together.
            object[] results = this.Invoke("GetSdkDeductions", new object[0]);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSdkDeductions(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSdkDeductions", new object[0], callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetSdkDeductions(System.IAsyncResult asyncResult) {
            // EndInvoke completes only the call that produced asyncResult, so each Begin call
            // needs its own matching End call.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// No header attribute, so the version header is not attached to this request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/sdksynchronization/GetSdkEarnings", RequestNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetSdkEarnings() {
            object[] results = this.Invoke("GetSdkEarnings", new object[0]);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Passing a null callback is allowed by the pattern; the caller can then complete the call
        /// by calling EndGetSdkEarnings directly.
        /// </summary>
        public System.IAsyncResult BeginGetSdkEarnings(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSdkEarnings", new object[0], callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetSdkEarnings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// A header-free query with no arguments; the reply node is returned exactly as
        /// deserialized.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/sdksynchronization/GetSdkJurisdictions", RequestNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetSdkJurisdictions() {
            object[] results = this.Invoke("GetSdkJurisdictions", new object[0]);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSdkJurisdictions(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSdkJurisdictions", new object[0], callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetSdkJurisdictions(System.IAsyncResult asyncResult) {
            // Waits for the asynchronous call to finish if it has not yet, then returns the first
            // result cast to XmlNode.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Sends no header and no arguments; the caller receives the service's XML reply as a node.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/sdksynchronization/GetSdkPayGroups", RequestNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetSdkPayGroups() {
            object[] results = this.Invoke("GetSdkPayGroups", new object[0]);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSdkPayGroups(System.AsyncCallback callback, object asyncState) {
            // Returns at once; the reply is collected later through EndGetSdkPayGroups with the
            // returned IAsyncResult.
            return this.BeginInvoke("GetSdkPayGroups", new object[0], callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetSdkPayGroups(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// The header attribute comes before the document attribute here, but attribute order has
        /// no effect, so this operation sends the version header like the other three that name
        /// soapHeaders.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("soapHeaders", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/sdksynchronization/GetSdkPayrollDefinit" +
                "ions", RequestNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetSdkPayrollDefinitions() {
            // Because of the header attribute, this request carries the SDK version header
            // alongside its empty parameter list.
            object[] results = this.Invoke("GetSdkPayrollDefinitions", new object[0]);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSdkPayrollDefinitions(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSdkPayrollDefinitions", new object[0], callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetSdkPayrollDefinitions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Sends an XML node as the single argument and gets back a short. The proxy does not
        /// interpret that value and returns it unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/synchronization/SendServiceChanges", RequestNamespace="http://payrollsync.example/webservices/v1/synchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/synchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public short SendServiceChanges(System.Xml.XmlNode xmlChanges) {
            object[] results = this.Invoke("SendServiceChanges", new object[] {
                        xmlChanges});
            // Unboxing needs a boxed short at index 0; the XML serializer produces one from the
            // declared return type.
            return ((short)(results[0]));
        }
        
        public System.IAsyncResult BeginSendServiceChanges(System.Xml.XmlNode xmlChanges, System.AsyncCallback callback, object asyncState) {
            // The node is placed in the argument array as is and serialized only when the request
            // is written.
            return this.BeginInvoke("SendServiceChanges", new object[] {
                        xmlChanges}, callback, asyncState);
        }
        
        public short EndSendServiceChanges(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((short)(results[0]));
        }
        
        /// <summary>
        /// Sends generationNo and returns an int unchanged. No version header goes with it, even
        /// though GetSdkCompanyEmployeeChanges, which also takes a generation number, sends one.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/sdksynchronization/UpdateGenerationNo", RequestNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/sdksynchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpdateGenerationNo(int generationNo) {
            object[] results = this.Invoke("UpdateGenerationNo", new object[] {
                        generationNo});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateGenerationNo(int generationNo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateGenerationNo", new object[] {
                        generationNo}, callback, asyncState);
        }
        
        public int EndUpdateGenerationNo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Unboxing at index 0 must match the declared int return type; a different numeric
            // type here would throw InvalidCastException.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// includeRemoved is written as an XML boolean, and the reply node is passed back without
        /// inspection.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/synchronization/GetPendingGLEntryList", RequestNamespace="http://payrollsync.example/webservices/v1/synchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/synchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetPendingGLEntryList(bool includeRemoved) {
            object[] results = this.Invoke("GetPendingGLEntryList", new object[] {
                        includeRemoved});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetPendingGLEntryList(bool includeRemoved, System.AsyncCallback callback, object asyncState) {
            // The boolean is boxed into the argument array, just as in the blocking call.
            return this.BeginInvoke("GetPendingGLEntryList", new object[] {
                        includeRemoved}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetPendingGLEntryList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Takes and returns an XmlNode, so the caller builds the request fragment and reads the
        /// reply itself.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/synchronization/GetPendingGLEntries", RequestNamespace="http://payrollsync.example/webservices/v1/synchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/synchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetPendingGLEntries(System.Xml.XmlNode xmlChanges) {
            object[] results = this.Invoke("GetPendingGLEntries", new object[] {
                        xmlChanges});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetPendingGLEntries(System.Xml.XmlNode xmlChanges, System.AsyncCallback callback, object asyncState) {
            // The same xmlChanges node is serialized when the asynchronous request is sent.
            return this.BeginInvoke("GetPendingGLEntries", new object[] {
                        xmlChanges}, callback, asyncState);
        }
        
        public System.Xml.XmlNode EndGetPendingGLEntries(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <summary>
        /// Same XmlNode-in, short-out shape as SendServiceChanges, with the short returned
        /// unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/synchronization/RemoveGLPayrollFromList", RequestNamespace="http://payrollsync.example/webservices/v1/synchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/synchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public short RemoveGLPayrollFromList(System.Xml.XmlNode xmlChanges) {
            object[] results = this.Invoke("RemoveGLPayrollFromList", new object[] {
                        xmlChanges});
            return ((short)(results[0]));
        }
        
        public System.IAsyncResult BeginRemoveGLPayrollFromList(System.Xml.XmlNode xmlChanges, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveGLPayrollFromList", new object[] {
                        xmlChanges}, callback, asyncState);
        }
        
        /// <summary>
        /// The short result is unboxed from index 0 exactly as in the blocking form.
        /// </summary>
        public short EndRemoveGLPayrollFromList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((short)(results[0]));
        }
        
        /// <summary>
        /// Sends caller-built XML and returns the service's short unchanged; no version header is
        /// attached.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/synchronization/SendGLAccountMappings", RequestNamespace="http://payrollsync.example/webservices/v1/synchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/synchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public short SendGLAccountMappings(System.Xml.XmlNode xmlChanges) {
            object[] results = this.Invoke("SendGLAccountMappings", new object[] {
                        xmlChanges});
            return ((short)(results[0]));
        }
        
        public System.IAsyncResult BeginSendGLAccountMappings(System.Xml.XmlNode xmlChanges, System.AsyncCallback callback, object asyncState) {
            // Starts the mapping upload without blocking; the short result is fetched with
            // EndSendGLAccountMappings.
            return this.BeginInvoke("SendGLAccountMappings", new object[] {
                        xmlChanges}, callback, asyncState);
        }
        
        public short EndSendGLAccountMappings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((short)(results[0]));
        }
        
        /// <summary>
        /// The action text is joined from two literals by concatenation, and lastGLEntry is sent as
        /// the only wrapped value, as a string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/synchronization/AcknowledgeGLEntriesReceiv" +
                "ed", RequestNamespace="http://payrollsync.example/webservices/v1/synchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/synchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public short AcknowledgeGLEntriesReceived(string lastGLEntry) {
            // A null lastGLEntry is still placed in the argument array; how it is written is left
            // to the base class serializer.
            object[] results = this.Invoke("AcknowledgeGLEntriesReceived", new object[] {
                        lastGLEntry});
            return ((short)(results[0]));
        }
        
        public System.IAsyncResult BeginAcknowledgeGLEntriesReceived(string lastGLEntry, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcknowledgeGLEntriesReceived", new object[] {
                        lastGLEntry}, callback, asyncState);
        }
        
        public short EndAcknowledgeGLEntriesReceived(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((short)(results[0]));
        }
        
        /// <summary>
        /// Returns a string reply with no arguments and no header; the proxy does not parse the
        /// text.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/synchronization/GetNextPayrollPeriod", RequestNamespace="http://payrollsync.example/webservices/v1/synchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/synchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNextPayrollPeriod() {
            object[] results = this.Invoke("GetNextPayrollPeriod", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetNextPayrollPeriod(System.AsyncCallback callback, object asyncState) {
            // The empty argument array mirrors the blocking call's empty parameter list.
            return this.BeginInvoke("GetNextPayrollPeriod", new object[0], callback, asyncState);
        }
        
        public string EndGetNextPayrollPeriod(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends a worksheet summary node and returns the service's short unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/synchronization/SendPayWorksheetSummary", RequestNamespace="http://payrollsync.example/webservices/v1/synchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/synchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public short SendPayWorksheetSummary(System.Xml.XmlNode xmlWorksheetSummary) {
            object[] results = this.Invoke("SendPayWorksheetSummary", new object[] {
                        xmlWorksheetSummary});
            return ((short)(results[0]));
        }
        
        public System.IAsyncResult BeginSendPayWorksheetSummary(System.Xml.XmlNode xmlWorksheetSummary, System.AsyncCallback callback, object asyncState) {
            // The summary node is handed to BeginInvoke and serialized when the asynchronous
            // request is written.
            return this.BeginInvoke("SendPayWorksheetSummary", new object[] {
                        xmlWorksheetSummary}, callback, asyncState);
        }
        
        public short EndSendPayWorksheetSummary(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((short)(results[0]));
        }
        
        /// <summary>
        /// Returns a bool from the service with no arguments and no header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://payrollsync.example/webservices/v1/synchronization/CheckForWorksheetRows", RequestNamespace="http://payrollsync.example/webservices/v1/synchronization", ResponseNamespace="http://payrollsync.example/webservices/v1/synchronization", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckForWorksheetRows() {
            object[] results = this.Invoke("CheckForWorksheetRows", new object[0]);
            // Unboxing at index 0 requires a boxed bool, which the serializer produces from the
            // declared return type.
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckForWorksheetRows(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckForWorksheetRows", new object[0], callback, asyncState);
        }
        
        public bool EndCheckForWorksheetRows(System.IAsyncResult asyncResult) {
            // Ends the asynchronous check and throws any failure the call raised before a result
            // can be read.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
    }
}
