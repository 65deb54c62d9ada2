using System;
using System.Linq;
using FA2SBA.APIs;
using FA2SBA.Exceptions;
using FA2SBA.IXDEVOTypes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The fixed-asset library, called in the order it needs: asset classes, tax systems,
    /// depreciation details, section 179, special depreciation.
    /// </summary>
    public class FA2SBATests
    {
        /// <summary>
        /// Asset class keys from the catalogue, then the treatment key and the tax-system key
        /// passed to most calls.
        /// </summary>
        private const int Computers = 10300, LuxuryAuto = 10500, Software = 10600, NonresidentialRealProperty = 10800,
                          Land = 10900, FarmMachinery = 2100, Federal = 1, Macrs = 1;
        /// <summary>
        /// March in service against a 31 Dec year end, so every asset here is in its first tax
        /// year.
        /// </summary>
        private static readonly DateTime InService = new DateTime(2004, 3, 15), YearEnd = new DateTime(2004, 12, 31);

        private static IXDEVO2SBA Library()
        {
            IXDEVO2SBA fa = new IXDEVO2SBA();
            // GetFixedAssetClass loads the catalogue, and every other instance call here comes
            // after it.
            fa.GetFixedAssetClass();
            return fa;
        }

        private static IXDEVO2SBA ForAsset(int assetClassKey)
        {
            IXDEVO2SBA fa = Library();
            // The tax system, then the depreciation details at 100% business use, come before any
            // section 179 or special depreciation call.
            fa.GetTaxSystem(assetClassKey, InService, Federal);
            fa.GetDepDetails(assetClassKey, InService, Federal, 100M, Macrs, YearEnd, 0M, 0M, false);
            return fa;
        }

        [Fact]
        public void ReferenceListsNameTreatmentsSystemsMethodsAndConventions()
        {
            Assert.Equal("Federal", IXDEVO2SBA.GetTreatments()[0].Value);
            Assert.Equal(new[] { "MACRS", "ACRS", "Other", "Amortization", "Sec. 168(f)(1)" },
                         IXDEVO2SBA.GetTaxSystemsList().Select(s => s.Value));
            Assert.Equal(4, IXDEVO2SBA.GetSpecDeprTypes().Count);
            Assert.Equal(14, IXDEVO2SBA.GetAllMethods().Count);
            Assert.Equal(new[] { 11, 12, 14 }, IXDEVO2SBA.GetAllMethods(2).Select(m => m.Key));
            // Method 7 is straight line (see the real property row below). Its conventions are
            // half-year 3, mid-month 5 and mid-quarter 6.
            Assert.Equal(new[] { 3, 5, 6 }, IXDEVO2SBA.GetAllConventions(Macrs, 7).Select(c => c.Key));
            Assert.Equal(new decimal[] { 3, 5, 7, 10, 15, 20 }, IXDEVO2SBA.GetAllLives(Macrs, 2).Select(l => l.Key));
        }

        [Fact]
        public void CatalogueHoldsGeneralAndFarmClasses()
        {
            // Only the catalogue is read here, so no call before it is needed. The result is
            // indexed by class key and holds the description first.
            var classes = new IXDEVO2SBA().GetFixedAssetClass();

            Assert.Equal("Auto - Luxury", classes[LuxuryAuto][0]);
            Assert.Equal("FARM Machinery and equipment", classes[FarmMachinery][0]);
        }

        [Fact]
        public void TaxSystemsOfAnAssetIncludeItsDefault()
        {
            FATaxSystem computers = Library().GetTaxSystem(Computers, InService, Federal);
            FATaxSystem software = Library().GetTaxSystem(Software, InService, Federal);

            Assert.Equal(new[] { 1, 3, 4 }, computers.TaxSystemsList.Select(s => s.Key));
            Assert.Equal(Macrs, computers.TaxSystemDefault);
            Assert.Equal(4, software.TaxSystemDefault);
        }

        [Fact]
        public void DepreciationDefaultsOfALuxuryAutoCarryItsLimits()
        {
            IXDEVO2SBA fa = Library();
            fa.GetTaxSystem(LuxuryAuto, InService, Federal);

            FADepDetails dep = fa.GetDepDetails(LuxuryAuto, InService, Federal, 80M, Macrs, YearEnd, 0M, 0M, false);

            // Including 5M makes both arrays decimal[], so the int method and convention widen and
            // compare with the life in one call.
            Assert.Equal(new[] { 3, 5M, 3 }, new[] { dep.DefaultMethod, dep.DefaultLife, dep.DefaultConvention });
            Assert.Equal(new[] { 3M, 5M, 7M, 10M }, dep.Lives.Select(l => l.Key));
            Assert.Equal(new[] { (int)AutoLimitType.Bonus_, (int)AutoLimitType.Reg_ }, dep.AutoLimit.Select(a => (int)a.Type));
            // The bonus limit comes first, then the regular one. The bonus 10610 reappears below
            // as the cap on the auto's special depreciation.
            Assert.Equal(new[] { 10610M, 2960M }, dep.AutoLimit.Select(a => a.Limit));
        }

        [Fact]
        public void Section179IsCappedByTheYearsLimit()
        {
            // Asking 150000 at 100% business use, the available limit stops at the year's 102000.
            FAS179Details s179 = ForAsset(Computers).GetS179Details(Computers, InService, 100M, Macrs, YearEnd, 150000M, 0, 0M, 0M, 0M);

            Assert.True(s179.Allowable);
            Assert.Equal(102000M, s179.AvailLimit);
            Assert.Equal(new[] { 102000M, 410000M, 102000M }, s179.OverallLimit.Select(l => l.Value));
        }

        [Fact]
        public void SpecialDepreciationIsHalfTheBasisLeftAfterSection179()
        {
            // Cost 10000 less 2000 of section 179 leaves 8000, and half of that is 4000.
            FASDADetails sda = ForAsset(Computers).GetSDADetails(Computers, InService, 100M, Macrs, YearEnd, 0, 10000M, 2000M, 0M, 5M, false);

            Assert.True(sda.Allowed);
            Assert.Equal(4000M, sda.Amount);
        }

        [Fact]
        public void SpecialDepreciationOfAnAutoIsHeldToItsFirstYearLimit()
        {
            // A fiscal year ending 30 Jun: an auto placed in service in February is in its first tax year.
            DateTime inService = new DateTime(2004, 2, 15), yearEnd = new DateTime(2004, 6, 30);
            IXDEVO2SBA fa = Library();
            fa.GetTaxSystem(LuxuryAuto, inService, Federal);
            fa.GetDepDetails(LuxuryAuto, inService, Federal, 100M, Macrs, yearEnd, 0M, 0M, false);

            FASDADetails sda = fa.GetSDADetails(LuxuryAuto, inService, 100M, Macrs, yearEnd, 0, 30000M, 0M, 0M, 5M, false);

            // Half of 30000 would be 15000, so the amount stops at the 10610 bonus limit.
            Assert.Equal(10610M, sda.Amount);
        }

        [Theory]
        [InlineData(FarmMachinery, 2, 7, 3)]                // farm property: 150% DB, half-year
        [InlineData(NonresidentialRealProperty, 7, 39, 5)]  // real property: straight line, mid-month
        [InlineData(Land, 13, 0, 0)]                        // land: Other system, no convention
        public void DefaultsFollowTheClass(int assetClassKey, int method, decimal life, int convention)
        {
            IXDEVO2SBA fa = Library();
            // Each class runs under its own default system, so land goes through Other rather than
            // MACRS.
            int system = fa.GetTaxSystem(assetClassKey, InService, Federal).TaxSystemDefault;

            FADepDetails dep = fa.GetDepDetails(assetClassKey, InService, Federal, 100M, system, YearEnd, 0M, 0M, false);

            Assert.Equal(new[] { method, life, convention }, new[] { dep.DefaultMethod, dep.DefaultLife, dep.DefaultConvention });
        }

        [Fact]
        public void RulesOfUseQuarterAndLife()
        {
            IXDEVO2SBA fa = Library();
            fa.GetTaxSystem(Computers, InService, Federal);

            // More than 40% of the year's MACRS cost in the fourth quarter gives mid-quarter.
            Assert.Equal(6, fa.GetDepDetails(Computers, InService, Federal, 100M, Macrs, YearEnd, 50M, 100M, false).DefaultConvention);
            // 50% business use or less clears the MACRS defaults.
            Assert.Equal(0, fa.GetDepDetails(Computers, InService, Federal, 50M, Macrs, YearEnd, 0M, 0M, false).DefaultMethod);
            // A used asset gets no special depreciation.
            Assert.False(fa.GetSDADetails(Computers, InService, 100M, Macrs, YearEnd, 0, 10000M, 0M, 0M, 5M, true).Allowed);
            // Straight-line lives go in half-year steps.
            Assert.True(IXDEVO2SBA.IsValidLife(7, 27.5M));
            // 27.25 falls between half-year steps.
            Assert.False(IXDEVO2SBA.IsValidLife(7, 27.25M));
        }

        [Fact]
        public void BadInputIsRejectedNamingTheValue()
        {
            IXDEVO2SBA fa = Library();

            Assert.Contains("19999", Assert.Throws<FAInvalidAssetClass>(() => fa.GetTaxSystem(19999, InService, Federal)).Message);
            Assert.Contains("7", Assert.Throws<FAInvalidTreatment>(() => fa.GetTaxSystem(Computers, InService, 7)).Message);
            // Business use above 100% is refused.
            Assert.Contains("101", Assert.Throws<FAInvalidBusinessUsePercent>(
                () => fa.GetS179Details(Computers, InService, 101M, Macrs, YearEnd, 1000M, 0, 0M, 0M, 0M)).Message);
            // The tax-system list above holds five entries.
            Assert.Contains("6", Assert.Throws<FAInvalidTaxSystem>(() => IXDEVO2SBA.GetAllMethods(6)).Message);
            Assert.Contains("15", Assert.Throws<FAInvalidTaxMethod>(() => IXDEVO2SBA.GetAllConventions(Macrs, 15)).Message);
            Assert.Contains("1000", Assert.Throws<FAInvalidLifeValue>(() => IXDEVO2SBA.IsValidLife(7, 1000M)).Message);
            Assert.Contains("5", Assert.Throws<FAInvalidSepcialDepreciationType>(
                () => fa.GetSDADetails(Computers, InService, 100M, Macrs, YearEnd, 5, 1000M, 0M, 0M, 5M, false)).Message);
            FAMACRSInvalid4thQtrValue quarter = Assert.Throws<FAMACRSInvalid4thQtrValue>(
                () => fa.GetDepDetails(Computers, InService, Federal, 100M, Macrs, YearEnd, 200M, 100M, false));
            Assert.Contains("200", quarter.Message);
        }
    }
}
