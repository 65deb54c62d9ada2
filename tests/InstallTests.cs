using System;
using System.Linq;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Microsoft.Win32;
using Prirorio.Sdk;
using Xunit;

namespace Tests
{
    /// <summary>The registrar registers the add-in's installer with the host; the installer sets up a company's payroll schema.</summary>
    public class InstallTests
    {
        /// <summary>
        /// Written on install and removed on uninstall. The vendor key and other products under it
        /// stay.
        /// </summary>
        private const string MarkerKey = @"SOFTWARE\Prirorio\Microsoft Office Accounting 2007 PRIRORIO Payroll Addin";

        private static int Registrar(params string[] args)
        {
            // Runs the registrar's entry point in-process. No arguments installs, /U uninstalls,
            // and the return value is its exit code.
            return (int)typeof(PayrollSdkRegistrar.PayrollInstallerInformation).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        private static IAddInInstallerInformationV2 Registration()
        {
            // Null when the add-in is not registered. Two registrations with the same GUID make
            // SingleOrDefault throw.
            return Payroll.OpenCompany().ListAddInInstallers().SingleOrDefault(i => i.AddInInstallerGuid == new PayrollInstaller().AddInInstallerGuid);
        }

        [Fact]
        public void RegistrarInstallsThenUninstallsTheAddIn()
        {
            // Another product's key under the same vendor key outlives the uninstall.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Prirorio\Other Product").Close();
            Assert.Equal(0, Registrar());
            Assert.NotNull(Registry.LocalMachine.OpenSubKey(MarkerKey));
            IAddInInstallerInformationV2 registration = Registration();
            Assert.Equal("PayrollLIB", registration.InstallerLoaderAssemblyName.Name);
            Assert.Equal("Prirorio.Sdk.PayrollInstaller", registration.InvokeType);

            Assert.Equal(0, Registrar("/U"));
            Assert.Null(Registry.LocalMachine.OpenSubKey(MarkerKey));
            Assert.NotNull(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Prirorio\Other Product"));
            Assert.Null(Registration());
        }

        [Fact]
        public void InstallerSetsUpANewCompanyOnce()
        {
            SmallBusinessInstance sba = Payroll.OpenCompany();
            IAddInInstallerV2 installer = (IAddInInstallerV2)new PayrollInstaller().GetMatchingInstallerInstance(sba);
            Assert.True(installer.NeedToSetup(sba));

            installer.Setup(sba);

            // A fresh instance of the same company, so the check does not reuse the instance Setup
            // was given.
            Assert.False(installer.NeedToSetup(new SmallBusinessInstance(sba.CompanyName, sba.ServerName, Payroll.ProvisioningId)));
        }

        [Fact]
        public void CreateDatabaseSchemaDeploysTheSameSchema()
        {
            SmallBusinessInstance sba = Payroll.OpenCompany();

            ((IPrirorioPayrollInstanceInternal)Payroll.Extension(sba)).CreateDatabaseSchema();

            Assert.False(new PayrollInstaller().NeedToSetup(sba));
        }
    }
}
