using System.IO;

namespace FA2SBA.Properties
{
    /// <summary>
    /// The asset-class data, shipped as embedded resources of this assembly (see FA2SBA.csproj).
    /// Each text is read once and kept.
    /// </summary>
    internal static class Resources
    {
        private static string _strDEPWIZGA, _strDEPWIZFA;

        /// <summary>
        /// The general asset classes (keys starting with "1").
        /// </summary>
        internal static string DEPWIZGA
        {
            get { return _strDEPWIZGA ?? (_strDEPWIZGA = Read("FA2SBA.Properties.DEPWIZGA.xml")); }
        }

        /// <summary>
        /// The farm asset classes (all other keys).
        /// </summary>
        internal static string DEPWIZFA
        {
            get { return _strDEPWIZFA ?? (_strDEPWIZFA = Read("FA2SBA.Properties.DEPWIZFA.xml")); }
        }

        private static string Read(string name)
        {
            using (StreamReader reader = new StreamReader(typeof(Resources).Assembly.GetManifestResourceStream(name)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
