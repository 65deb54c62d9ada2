// Stand-in for the accounting host's SDK, written from the project's callers: the loader that an
// add-in's setup program uses to reach the installed host.
using System;
using System.Globalization;

namespace Microsoft.BusinessSolutions.SmallBusinessAccounting.Loader
{
    public interface ISbaAddInInstallerObjects
    {
        /// <summary>The newest installed host, as an open company (read with "as ISmallBusinessInstanceV2").</summary>
        ISmallBusinessInstance LatestSmallBusinessInstance { get; }
    }

    public interface ILoader
    {
        ISbaAddInInstallerObjects GetSbaAddInInstallerObjects(Version minimumVersion, CultureInfo culture);
    }

    /// <summary>Finds the installed host; the stand-in is always there and opens its default company.</summary>
    public class Loader : ILoader
    {
        private const string DefaultCompanyName = "Default Company";
        private const string DefaultServerName = "(local)";
        private const string DefaultPayrollProvisioningId = "00000000-0000-0000-0000-000000000001";

        public ISbaAddInInstallerObjects GetSbaAddInInstallerObjects(Version minimumVersion, CultureInfo culture)
        {
            return new InstallerObjects { LatestSmallBusinessInstance = new SmallBusinessInstance(DefaultCompanyName, DefaultServerName, DefaultPayrollProvisioningId) };
        }

        private sealed class InstallerObjects : ISbaAddInInstallerObjects
        {
            public ISmallBusinessInstance LatestSmallBusinessInstance { get; internal set; }
        }
    }
}
