/*
 * Prints what the fixed-asset library returns for one asset class: its tax systems, depreciation
 * choices, section 179 figures and special depreciation. With no arguments it lists every class
 * instead. Main creates one IXDEVO2SBA instance and reads the class table from it once. Each later
 * call takes values from the one before it: the default tax system goes to all three detail calls,
 * and the section 179 available limit and the default life go to GetSDADetails. List formats the
 * key/value collections the library returns. Exit code 0 means success, 2 a wrong argument count
 * and 1 a library error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using FA2SBA.APIs;
using FA2SBA.IXDEVOTypes;

namespace FixedAssets
{
    /// <summary>
    /// Calls the fixed-asset library. With no arguments it lists the asset classes; given an
    /// asset-class key, a date in service, a fiscal year end, a cost and a business-use percentage
    /// it prints what the library offers for that asset under Federal treatment.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Tax-treatment selector passed to GetTaxSystem and GetDepDetails; GetS179Details and
        /// GetSDADetails take no such argument.
        /// </summary>
        private const int Federal = 1;

        private static int Main(string[] args)
        {
            // The invariant culture makes the Parse calls below, and the numbers and dates
            // printed, independent of the machine's regional settings, so "1234.50" always reads
            // with a decimal point.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            IXDEVO2SBA fa = new IXDEVO2SBA();
            // Read before the argument check because both the listing and the asset-class line
            // below use it; the first two strings of each value are printed.
            SortedList<int, string[]> classes = fa.GetFixedAssetClass();

            if (args.Length == 0)
            {
                // The key is right-aligned in six columns, so key 42 prints as four spaces, "42",
                // two spaces and then "first - second".
                foreach (KeyValuePair<int, string[]> c in classes)
                    Console.WriteLine("{0,6}  {1} - {2}", c.Key, c.Value[0], c.Value[1]);
                return 0;
            }
            // Any count other than 0 or 5 is a usage error.
            if (args.Length != 5)
            {
                Console.Error.WriteLine("usage: FixedAssets.exe [assetClassKey dateInService fiscalYearEnd cost businessUsePercent]");
                return 2;
            }

            int key = int.Parse(args[0]);
            DateTime inService = DateTime.Parse(args[1]), yearEnd = DateTime.Parse(args[2]);
            decimal cost = decimal.Parse(args[3]), busPct = decimal.Parse(args[4]);

            try
            {
                FATaxSystem sys = fa.GetTaxSystem(key, inService, Federal);
                int system = sys.TaxSystemDefault;
                // classes[key] throws KeyNotFoundException for a key the class table lacks, and
                // the catch below reports it with exit code 1.
                Console.WriteLine("Asset class {0}: {1}", key, string.Join(" - ", classes[key]));
                Console.WriteLine("Tax systems: {0}; default {1}", List(sys.TaxSystemsList, true), system);

                // The trailing arguments are zeros and false; DefaultLife from this result is
                // passed on to GetSDADetails.
                FADepDetails dep = fa.GetDepDetails(key, inService, Federal, busPct, system, yearEnd, 0M, 0M, false);
                Console.WriteLine("Methods: {0}", List(dep.Methods, true));
                Console.WriteLine("Conventions: {0}", List(dep.Conventions, true));
                Console.WriteLine("Lives: {0}", List(dep.Lives, false));
                Console.WriteLine("Defaults: method {0}, convention {1}, life {2}", dep.DefaultMethod, dep.DefaultConvention, dep.DefaultLife);
                foreach (FAAutoLimit limit in dep.AutoLimit)
                    Console.WriteLine("Auto limit: age {0}, {1} {2}", limit.Age, limit.Type, limit.Limit);

                FAS179Details s179 = fa.GetS179Details(key, inService, busPct, system, yearEnd, cost, 0, 0M, 0M, 0M);
                Console.WriteLine("Section 179: allowable {0}, available {1}; limits (dollar, property, tax) {2}",
                                  s179.Allowable, s179.AvailLimit, List(s179.OverallLimit, false));

                // GetSDADetails receives s179.AvailLimit and dep.DefaultLife, so it must run after
                // both of the calls above.
                FASDADetails sda = fa.GetSDADetails(key, inService, busPct, system, yearEnd, 0, cost, s179.AvailLimit, 0M, dep.DefaultLife, false);
                Console.WriteLine("Special depreciation after section 179: allowed {0}, amount {1}", sda.Allowed, sda.Amount);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("{0}: {1}", e.GetType().Name, e.Message);
                return 1;
            }
        }

        /// <summary>
        /// Joins the entries with ", ", each as "key value" or the value alone: {1:"A", 2:"B"}
        /// gives "1 A, 2 B" with keys and "A, B" without. An empty collection gives "".
        /// </summary>
        private static string List<TKey, TValue>(IEnumerable<KeyValuePair<TKey, TValue>> items, bool withKeys)
        {
            List<string> parts = new List<string>();
            foreach (KeyValuePair<TKey, TValue> item in items)
                parts.Add(withKeys ? item.Key + " " + item.Value : item.Value.ToString());
            return string.Join(", ", parts);
        }
    }
}
