/*
 * Registers or removes a payroll add-in installer with the accounting product's add-in installer
 * manager, choosing the action from the first command-line argument. Both paths ask the loader for
 * installer objects at the same minimum version and culture, and they act only when the latest
 * instance supports the V2 interface. Install registers the installer's details and then writes a
 * registry marker subkey. Uninstall removes the registration by GUID and deletes that marker.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting.Loader;
using Microsoft.Win32;
using Prirorio.Sdk;

namespace PayrollSdkRegistrar
{
    class Program
    {
        private const int LanguageID = 1033; // en-us
        /// <summary>
        /// This is parsed into a Version on each call. It serves both as the loader's lookup floor
        /// and as the minimum version recorded in the registration.
        /// </summary>
        private const string MinimumVersionString = "2.0.0000.0";

        /// <summary>
        /// Returns 0 when the chosen action finishes, even if nothing was done. Returns -1 after
        /// any exception, whose full text is shown in a dialog and written to the console.
        /// </summary>
        static int Main(string[] args)
        {
            try
            {
                // pass /U to uninstall
                if (args.Length > 0 &&
                    args[0].ToUpper() == "/U")
                {
                    Uninstall();
                }
                else
                {
                    // Any other first argument, or none, installs; arguments after the first are
                    // ignored.
                    Install();
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                Console.WriteLine(ex.ToString());
                return -1;
            }

            return 0; 
        }

        private static void Install()
        {
            ILoader loader = new Loader();
            Version minimumVersion = new Version(MinimumVersionString);
            CultureInfo culture = new CultureInfo(LanguageID);
            ISbaAddInInstallerObjects objects = loader.GetSbaAddInInstallerObjects(minimumVersion, culture);

            ISmallBusinessInstanceV2 smallBusinessInstanceV2 = objects.LatestSmallBusinessInstance as ISmallBusinessInstanceV2;

            // If the latest instance is null or lacks the V2 interface, nothing is registered and
            // no marker is written, yet Main still returns 0.
            if (smallBusinessInstanceV2 != null)
            {
                IAddInInstallerManagerV2 manager = smallBusinessInstanceV2.GetAddInInstallerManager();
                PayrollInstaller installer = new PayrollInstaller();
                // The minimum version comes from this registrar, not from the installer object.
                PayrollInstallerInformation info = 
                    new PayrollInstallerInformation(installer.InstallerLoaderAssemblyName, 
                    installer.AddInInstallerGuid, minimumVersion, installer.InvokeType,
                    installer.Description, installer.Name);
                // Registration comes before the registry write, so a registration that throws
                // leaves no marker.
                manager.RegisterAddInInstaller(info);

                // CreateSubKey opens the subkey when it already exists, so running Install again
                // does not fail here.
                using (RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey("SOFTWARE",true))
                using (RegistryKey prirorioKey = softwareKey.CreateSubKey("Prirorio"))
                {
                    // The add-in subkey under Prirorio is the marker that Install leaves behind;
                    // Uninstall deletes it and nothing else.
                    prirorioKey.CreateSubKey("Microsoft Office Accounting 2007 PRIRORIO Payroll Addin").Close();
                }
            }
        }

        private static void Uninstall()
        {
            ILoader loader = new Loader();
            Version minimumVersion = new Version(MinimumVersionString);
            CultureInfo culture = new CultureInfo(LanguageID);
            ISbaAddInInstallerObjects objects = loader.GetSbaAddInInstallerObjects(minimumVersion, culture);
            ISmallBusinessInstanceV2 smallBusinessInstanceV2 = objects.LatestSmallBusinessInstance as ISmallBusinessInstanceV2;

            if (smallBusinessInstanceV2 != null)
            {
                IAddInInstallerManagerV2 manager = smallBusinessInstanceV2.GetAddInInstallerManager();
                PayrollInstaller installer = new PayrollInstaller();
                // Removal is by GUID alone, so it reaches the registration only if
                // PayrollInstaller yields the same GUID it gave at install time.
                manager.RemoveAddInInstaller(installer.AddInInstallerGuid);

                // Uninstall removes only the add-in subkey that Install creates, so other keys under
                // Prirorio stay; a marker that is already gone is no error.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Prirorio\Microsoft Office Accounting 2007 PRIRORIO Payroll Addin", false);
            }
        }
    }
    /// <summary>
    /// Carries the registration details to RegisterAddInInstaller; each property returns its
    /// constructor argument unchanged, and nothing can alter it afterwards.
    /// </summary>
    public class PayrollInstallerInformation : IAddInInstallerInformationV2
    {
        private AssemblyName driverAssemblyName;
        private Guid driverGuid;
        private Version minimumAccountingVersionSupported;
        private string type;
        private string driverDescription;
        private string driverName;

        /// <summary>
        /// Arguments are stored without checks, so a null argument comes back as null from its
        /// property.
        /// </summary>
        public PayrollInstallerInformation(AssemblyName assemblyName, Guid driverGuid, Version minimumVersion, string type, string description, string name)
        {
            driverAssemblyName = assemblyName;
            this.driverGuid = driverGuid;
            minimumAccountingVersionSupported = minimumVersion;
            this.type = type;
            driverDescription = description;
            driverName = name;
                        
        } // ctor

        public AssemblyName InstallerLoaderAssemblyName
        {
            get { return driverAssemblyName; }
        }
        public Guid AddInInstallerGuid
        {
            get { return driverGuid; }
        }
        public Version MinimumAccountingVersionSupported
        {
            get { return minimumAccountingVersionSupported; }
        }
        public string InvokeType
        {
            get { return type; }
        }
        public string AddInInstallerDescription
        {
            get { return driverDescription; }
        }
        public string AddInInstallerName
        {
            get { return driverName; }
        }
    }
}
