namespace PayrollLIB {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class MessagesResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MessagesResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Prirorio.Sdk.MessagesResource", typeof(MessagesResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AnErrorHasOccurred {
            get {
                return ResourceManager.GetString("AnErrorHasOccurred", resourceCulture);
            }
        }
        
        internal static string BadEnumerationCode {
            get {
                return ResourceManager.GetString("BadEnumerationCode", resourceCulture);
            }
        }
        
        internal static string BadLoginUrl {
            get {
                return ResourceManager.GetString("BadLoginUrl", resourceCulture);
            }
        }
        
        internal static string BytesDownloaded {
            get {
                return ResourceManager.GetString("BytesDownloaded", resourceCulture);
            }
        }
        
        internal static string BytesWritten {
            get {
                return ResourceManager.GetString("BytesWritten", resourceCulture);
            }
        }
        
        internal static string CallLoadBeforeExecute {
            get {
                return ResourceManager.GetString("CallLoadBeforeExecute", resourceCulture);
            }
        }
        
        internal static string CommittingDownloadedData {
            get {
                return ResourceManager.GetString("CommittingDownloadedData", resourceCulture);
            }
        }
        
        internal static string CompanyDeductionsSaved {
            get {
                return ResourceManager.GetString("CompanyDeductionsSaved", resourceCulture);
            }
        }
        
        internal static string CompanyEarningsSaved {
            get {
                return ResourceManager.GetString("CompanyEarningsSaved", resourceCulture);
            }
        }
        
        internal static string CompanyTaxesSaved {
            get {
                return ResourceManager.GetString("CompanyTaxesSaved", resourceCulture);
            }
        }
        
        internal static string CompressionPercentage {
            get {
                return ResourceManager.GetString("CompressionPercentage", resourceCulture);
            }
        }
        
        internal static string DataIsNull {
            get {
                return ResourceManager.GetString("DataIsNull", resourceCulture);
            }
        }
        
        internal static string DecompressionPercentage {
            get {
                return ResourceManager.GetString("DecompressionPercentage", resourceCulture);
            }
        }
        
        internal static string DeductionTaxabilitiesSaved {
            get {
                return ResourceManager.GetString("DeductionTaxabilitiesSaved", resourceCulture);
            }
        }
        
        internal static string DelegateInvoked {
            get {
                return ResourceManager.GetString("DelegateInvoked", resourceCulture);
            }
        }
        
        internal static string DeployingLocalStore {
            get {
                return ResourceManager.GetString("DeployingLocalStore", resourceCulture);
            }
        }
        
        internal static string DeterminingLoginMethod {
            get {
                return ResourceManager.GetString("DeterminingLoginMethod", resourceCulture);
            }
        }
        
        internal static string DocumentComplete {
            get {
                return ResourceManager.GetString("DocumentComplete", resourceCulture);
            }
        }
        
        internal static string DownloadGL {
            get {
                return ResourceManager.GetString("DownloadGL", resourceCulture);
            }
        }
        
        internal static string DownloadingCompanyChanges {
            get {
                return ResourceManager.GetString("DownloadingCompanyChanges", resourceCulture);
            }
        }
        
        internal static string DownloadingPayrunChanges {
            get {
                return ResourceManager.GetString("DownloadingPayrunChanges", resourceCulture);
            }
        }
        
        internal static string DownloadingPayrunDefinitionChanges {
            get {
                return ResourceManager.GetString("DownloadingPayrunDefinitionChanges", resourceCulture);
            }
        }
        
        internal static string DumpingDataToFile {
            get {
                return ResourceManager.GetString("DumpingDataToFile", resourceCulture);
            }
        }
        
        internal static string EarningsTaxabilitiesSaved {
            get {
                return ResourceManager.GetString("EarningsTaxabilitiesSaved", resourceCulture);
            }
        }
        
        internal static string EmployeeDeductionsSaved {
            get {
                return ResourceManager.GetString("EmployeeDeductionsSaved", resourceCulture);
            }
        }
        
        internal static string EmployeeDisbursementsSaved {
            get {
                return ResourceManager.GetString("EmployeeDisbursementsSaved", resourceCulture);
            }
        }
        
        internal static string EmployeeJurisdictionsSaved {
            get {
                return ResourceManager.GetString("EmployeeJurisdictionsSaved", resourceCulture);
            }
        }
        
        internal static string EmployeesSaved {
            get {
                return ResourceManager.GetString("EmployeesSaved", resourceCulture);
            }
        }
        
        internal static string ExceptionMessage {
            get {
                return ResourceManager.GetString("ExceptionMessage", resourceCulture);
            }
        }
        
        internal static string ExecutingScript {
            get {
                return ResourceManager.GetString("ExecutingScript", resourceCulture);
            }
        }
        
        internal static string ExperienceRatesSaved {
            get {
                return ResourceManager.GetString("ExperienceRatesSaved", resourceCulture);
            }
        }
        
        internal static string GenerationNumberSet {
            get {
                return ResourceManager.GetString("GenerationNumberSet", resourceCulture);
            }
        }
        
        internal static string Initialize {
            get {
                return ResourceManager.GetString("Initialize", resourceCulture);
            }
        }
        
        internal static string InstallationBlocked {
            get {
                return ResourceManager.GetString("InstallationBlocked", resourceCulture);
            }
        }
        
        internal static string InstallationNotActive {
            get {
                return ResourceManager.GetString("InstallationNotActive", resourceCulture);
            }
        }
        
        internal static string InvalidConnectionString {
            get {
                return ResourceManager.GetString("InvalidConnectionString", resourceCulture);
            }
        }
        
        internal static string InvalidCrk {
            get {
                return ResourceManager.GetString("InvalidCrk", resourceCulture);
            }
        }
        
        internal static string InvalidLoginState {
            get {
                return ResourceManager.GetString("InvalidLoginState", resourceCulture);
            }
        }
        
        internal static string InvalidPassportCredentials {
            get {
                return ResourceManager.GetString("InvalidPassportCredentials", resourceCulture);
            }
        }
        
        internal static string InvalidPayrollCredentials {
            get {
                return ResourceManager.GetString("InvalidPayrollCredentials", resourceCulture);
            }
        }
        
        internal static string InvalidSmallBusinessInstance {
            get {
                return ResourceManager.GetString("InvalidSmallBusinessInstance", resourceCulture);
            }
        }
        
        internal static string LoadingScript {
            get {
                return ResourceManager.GetString("LoadingScript", resourceCulture);
            }
        }
        
        internal static string LocalStoreDeployed {
            get {
                return ResourceManager.GetString("LocalStoreDeployed", resourceCulture);
            }
        }
        
        internal static string LoggedIn {
            get {
                return ResourceManager.GetString("LoggedIn", resourceCulture);
            }
        }
        
        internal static string LoggingIn {
            get {
                return ResourceManager.GetString("LoggingIn", resourceCulture);
            }
        }
        
        internal static string LoginError {
            get {
                return ResourceManager.GetString("LoginError", resourceCulture);
            }
        }
        
        internal static string LogInitialized {
            get {
                return ResourceManager.GetString("LogInitialized", resourceCulture);
            }
        }
        
        internal static string LoginMethodSet {
            get {
                return ResourceManager.GetString("LoginMethodSet", resourceCulture);
            }
        }
        
        internal static string LoginReachedMainFrame {
            get {
                return ResourceManager.GetString("LoginReachedMainFrame", resourceCulture);
            }
        }
        
        internal static string LoginTimeout {
            get {
                return ResourceManager.GetString("LoginTimeout", resourceCulture);
            }
        }
        
        internal static string LoginURL {
            get {
                return ResourceManager.GetString("LoginURL", resourceCulture);
            }
        }
        
        internal static string LookingForPayrollConfig {
            get {
                return ResourceManager.GetString("LookingForPayrollConfig", resourceCulture);
            }
        }
        
        internal static string NoCompanyEntityToSave {
            get {
                return ResourceManager.GetString("NoCompanyEntityToSave", resourceCulture);
            }
        }
        
        internal static string NoXMLCatalogue {
            get {
                return ResourceManager.GetString("NoXMLCatalogue", resourceCulture);
            }
        }
        
        internal static string PayrollExceptionMessage {
            get {
                return ResourceManager.GetString("PayrollExceptionMessage", resourceCulture);
            }
        }
        
        internal static string PayrunDeductionLinesSaved {
            get {
                return ResourceManager.GetString("PayrunDeductionLinesSaved", resourceCulture);
            }
        }
        
        internal static string PayrunEarningLinesSaved {
            get {
                return ResourceManager.GetString("PayrunEarningLinesSaved", resourceCulture);
            }
        }
        
        internal static string PayrunGrossLinesSaved {
            get {
                return ResourceManager.GetString("PayrunGrossLinesSaved", resourceCulture);
            }
        }
        
        internal static string PayrunPreTaxDeductionLinesSaved {
            get {
                return ResourceManager.GetString("PayrunPreTaxDeductionLinesSaved", resourceCulture);
            }
        }
        
        internal static string PayrunReportableEarningLinesSaved {
            get {
                return ResourceManager.GetString("PayrunReportableEarningLinesSaved", resourceCulture);
            }
        }
        
        internal static string PayrunsSaved {
            get {
                return ResourceManager.GetString("PayrunsSaved", resourceCulture);
            }
        }
        
        internal static string PayrunSummaryLinesSaved {
            get {
                return ResourceManager.GetString("PayrunSummaryLinesSaved", resourceCulture);
            }
        }
        
        internal static string PayrunTaxableEarningLinesSaved {
            get {
                return ResourceManager.GetString("PayrunTaxableEarningLinesSaved", resourceCulture);
            }
        }
        
        internal static string PayrunTaxLinesSaved {
            get {
                return ResourceManager.GetString("PayrunTaxLinesSaved", resourceCulture);
            }
        }
        
        internal static string PromptForTimesheet {
            get {
                return ResourceManager.GetString("PromptForTimesheet", resourceCulture);
            }
        }
        
        internal static string ReadingLoginURL {
            get {
                return ResourceManager.GetString("ReadingLoginURL", resourceCulture);
            }
        }

        internal static string ReadingSDKSynchURL {
            get {
                return ResourceManager.GetString("ReadingSDKSynchURL", resourceCulture);
            }
        }
        
        internal static string RegistrationKeyTrace {
            get {
                return ResourceManager.GetString("RegistrationKeyTrace", resourceCulture);
            }
        }
        
        internal static string SendAllGLAccounts {
            get {
                return ResourceManager.GetString("SendAllGLAccounts", resourceCulture);
            }
        }
        
        internal static string SendingBackDoorDetails {
            get {
                return ResourceManager.GetString("SendingBackDoorDetails", resourceCulture);
            }
        }
        
        internal static string SendingLoginDetails {
            get {
                return ResourceManager.GetString("SendingLoginDetails", resourceCulture);
            }
        }
        
        internal static string SendingPassportDetails {
            get {
                return ResourceManager.GetString("SendingPassportDetails", resourceCulture);
            }
        }
        
        internal static string SessionStarted {
            get {
                return ResourceManager.GetString("SessionStarted", resourceCulture);
            }
        }
        
        internal static string SynchComplete {
            get {
                return ResourceManager.GetString("SynchComplete", resourceCulture);
            }
        }
        
        internal static string SynchDate {
            get {
                return ResourceManager.GetString("SynchDate", resourceCulture);
            }
        }
        
        internal static string SynchInOfflineMode {
            get {
                return ResourceManager.GetString("SynchInOfflineMode", resourceCulture);
            }
        }
        
        internal static string SynchronizationAlreadyActive {
            get {
                return ResourceManager.GetString("SynchronizationAlreadyActive", resourceCulture);
            }
        }
        
        internal static string SynchronizationFailed {
            get {
                return ResourceManager.GetString("SynchronizationFailed", resourceCulture);
            }
        }
        
        internal static string SynchronizeTimedOut {
            get {
                return ResourceManager.GetString("SynchronizeTimedOut", resourceCulture);
            }
        }
        
        internal static string SynchTimeoutTooSmall {
            get {
                return ResourceManager.GetString("SynchTimeoutTooSmall", resourceCulture);
            }
        }
        
        internal static string SynchURL {
            get {
                return ResourceManager.GetString("SynchURL", resourceCulture);
            }
        }
        
        internal static string SyncOnLogin {
            get {
                return ResourceManager.GetString("SyncOnLogin", resourceCulture);
            }
        }
        
        internal static string SyncOnLogout {
            get {
                return ResourceManager.GetString("SyncOnLogout", resourceCulture);
            }
        }
        
        internal static string SystemDownForMaintenance {
            get {
                return ResourceManager.GetString("SystemDownForMaintenance", resourceCulture);
            }
        }
        
        internal static string TaxFilingStatusSaved {
            get {
                return ResourceManager.GetString("TaxFilingStatusSaved", resourceCulture);
            }
        }
        
        internal static string UnableToReadPayrollConfig {
            get {
                return ResourceManager.GetString("UnableToReadPayrollConfig", resourceCulture);
            }
        }
        
        internal static string UnknownCrk {
            get {
                return ResourceManager.GetString("UnknownCrk", resourceCulture);
            }
        }
        
        internal static string UpdatingGenerationNumber {
            get {
                return ResourceManager.GetString("UpdatingGenerationNumber", resourceCulture);
            }
        }
        
        internal static string Uri {
            get {
                return ResourceManager.GetString("Uri", resourceCulture);
            }
        }
        
        internal static string UsingDefaultLoginURL {
            get {
                return ResourceManager.GetString("UsingDefaultLoginURL", resourceCulture);
            }
        }
        
        internal static string UsingDefaultSynchURL {
            get {
                return ResourceManager.GetString("UsingDefaultSynchURL", resourceCulture);
            }
        }
        
        internal static string UsingServerCompany {
            get {
                return ResourceManager.GetString("UsingServerCompany", resourceCulture);
            }
        }
        
        internal static string ValidScriptNotFound {
            get {
                return ResourceManager.GetString("ValidScriptNotFound", resourceCulture);
            }
        }
    }
}
