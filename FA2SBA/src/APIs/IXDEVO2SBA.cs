/*
 * Answers depreciation setup questions for one fixed asset at a time. It offers label lists for
 * treatments, tax systems, methods, conventions and lives. It finds the default tax system and
 * method for an asset class in one of two embedded XML resources. It computes special (bonus)
 * depreciation and Section 179 amounts. Instance fields carry state between calls:
 * GetFixedAssetClass fills the asset class label lists that every key lookup indexes. GetTaxSystem
 * sets the software, auto and MLW flags and the default method item. GetDepDetails sets the real
 * property flag, which the bonus and 179 calculations later read. So those calls must come first,
 * in that order, for the same asset.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Globalization;
using System.Xml;
using FA2SBA.IXDEVOTypes;

using FA2SBA.Exceptions;

namespace FA2SBA.APIs
{
    /// <summary>
    /// IXDEVO2SBA class 
    ///</summary>
    [System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.Demand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100B5FC90E7027F67871E773A8FDE8938C81DD402BA65B9201D60593E96C492651E889CC13F1415EBB53FAC1131AE0BD333C5EE6021672D9718EA31A8AEBD0DA0072F25D87DBA6FC90FFD598ED4DA35E44C398C454307E8E33B8426143DAEC9F596836F97C8F74750E5975C64E2189F45DEF46B2A2B1247ADC3652BF5C308055DA9")]
    public class IXDEVO2SBA
    {
        #region Constructor
        /// <summary>
        /// Creates a new instance of the IXDEVO2SBA class.
        ///</summary>
        public IXDEVO2SBA()
        { }

        #endregion

        #region Private Static Variables

        /// <summary>
        /// Labels for the special depreciation types; GetSpecDeprTypes pairs them with keys 1 to 4.
        /// IsValidSpcDeprType also accepts 0, which has no entry here.
        /// </summary>
        private static string[] _strSpcDeprText = { "Gulf Opportunity Zone",
                                                    "Long Production Period Property",
                                                    "Qualified Liberty Zone Property",
                                                    "Enterprise Zone & Renewal Community Business" };

        private static string[] _strTrtText = { "Federal", "Book", "AMT", "State", "Other" };
        /// <summary>
        /// Tax system labels, keyed by position plus one. LoadSystems adds key 4 as "Amortization",
        /// 3 as "Other" and 1 as "MACRS", and looks up a default system's label at index key - 1.
        /// </summary>
        private static string[] _strTaxSystems = { "MACRS", "ACRS", "Other", "Amortization", "Sec. 168(f)(1)" };

        /// <summary>
        /// Method labels; a method key is the array index plus one, so key 2 is "150% DB switch to
        /// SL". GetMethods, GetAllMethods and IsValidTaxMethod (1 to 14) all follow that rule.
        /// </summary>
        private static string[] _strTaxMethods = { "125% DB switch to SL",            //0
                                                     "150% DB switch to SL",            //1
                                                     "200% DB switch to SL",            //2
                                                     "125% DB",                         //3
                                                     "150% DB",                         //4
                                                     "200% DB",                         //5
                                                     "Straight Line",                   //6
                                                     "150% ADS Life",                   //7
                                                     "Straight Line ADS Life",          //8
                                                     "SL Class Life",                   //9
                                                     "ACRS",                            //10
                                                     "ACRS SL",                         //11
                                                     "Land",                            //12
                                                     "No Depreciation"                  //13
                                                     };
        /// <summary>
        /// Convention labels keyed 1 to 6 by position plus one. GetConventions uses key 3 for
        /// half-year, 5 for mid-month and 6 for mid-quarter.
        /// </summary>
        private static string[] _strTaxConventions = { "Actual Month", "Actual Days", "Half-year", "Full Month", "Mid-month", "Mid-quarter" };
        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a new list on each call, so callers may change it freely; keys run 1 to 4 in
        /// array order.
        /// </summary>
        public static List<KeyValuePair<int, string>> GetSpecDeprTypes()
        {
            List<KeyValuePair<int, string>> lstSpecDepr = new List<KeyValuePair<int, string>>();

            int count = 1;
            foreach (string spec in _strSpcDeprText)
            {
                lstSpecDepr.Add(new KeyValuePair<int, string>(count, spec));
                count++;
            }
            return lstSpecDepr;
        }

        /// <summary>
        /// Returns an empty FASDADetails (not allowed, zero amount) for used assets and for dates
        /// after the fiscal year end. Otherwise it tries the general bonus rule first and the GO
        /// Zone rule second. Eligible cost is cost times business share, minus credits and the 179
        /// amount. That base is multiplied by the bonus rate, and an auto cap is then applied. It
        /// reads _eAutoType and _bComputerSoftware, so GetTaxSystem must already have run for this
        /// asset class.
        /// </summary>
        public FASDADetails GetSDADetails(int assetClassKey,
                                          DateTime dateInService,
                                          decimal businessUsePercentage,
                                          int taxSystemKey,
                                          DateTime fiscalYREndDate,
                                          int spcDeprType,
                                          decimal costBasis,
                                          decimal section179Amount,
                                          decimal otherCreditAmount,
                                          decimal life,
                                          bool used)
        {
            // Checks run in this order and the first failure throws. The asset class check rescans
            // the XML resource on every call.
            if (!IsValidAssetClass(assetClassKey))
                throw new FAInvalidAssetClass(assetClassKey);
            if (!IsValidBusUsePct(businessUsePercentage))
                throw new FAInvalidBusinessUsePercent(businessUsePercentage);
            if (!IsValidTaxSystem((TaxSystemType)taxSystemKey))
                throw new FAInvalidTaxSystem(taxSystemKey);
            if (!IsValidSpcDeprType((GOZone_JGTRRA)spcDeprType))
                throw new FAInvalidSepcialDepreciationType(spcDeprType);
            if (!IsValidLifeAmt(life))
                throw new FAInvalidLifeValue(life);

            FASDADetails sda = new FASDADetails();

            // A used asset, or one placed in service after the year end, returns a zero result
            // here instead of throwing.
            if (used || !IsValidDateInService(dateInService, fiscalYREndDate))
                return sda;

            decimal dAmt = 0.0M;
            // Both flags already require the GO Zone type, so the else-if below is entered only
            // when spcDeprType is GO Zone. The label lookup throws when the key was never loaded
            // by GetFixedAssetClass.
            bool IsAssetClassLeasehold = 
                ((int)GOZone_JGTRRA.SpcDepGOZone_ == spcDeprType) && (_lstAssetClass.Values[_lstAssetClass.IndexOfKey(assetClassKey)].Contains("Leasehold improvements"));

            bool IsAssetClassRealProperty =
                ((int)GOZone_JGTRRA.SpcDepGOZone_ == spcDeprType) && (_lstAssetClass.Values[_lstAssetClass.IndexOfKey(assetClassKey)].Contains("Real property"));

            // BonusEligible sets dAmt through ref to 0.3 or 0.5. That rate is used only when it
            // returns true.
            if (BonusEligible(ref dAmt,
                             dateInService,
                             (GOZone_JGTRRA)spcDeprType,
                             businessUsePercentage,
                             costBasis,
                             assetClassKey,
                             taxSystemKey,
                             life))
            {
                sda.Allowed = true;
                // Example: cost 10000 at 80% gives 8000; less a 1000 credit and 2000 of 179 gives
                // 5000; at the 0.5 rate the amount is 2500.
                sda.Amount = ((costBasis * (businessUsePercentage / 100M)) - otherCreditAmount - section179Amount) * dAmt;
            }
            else if (((int)GOZone_JGTRRA.SpcDepGOZone_ == spcDeprType || IsAssetClassLeasehold || IsAssetClassRealProperty) &&
                        GoZoneBonusEligible(dateInService,
                                            (GOZone_JGTRRA)spcDeprType,
                                            businessUsePercentage,
                                            costBasis,
                                            assetClassKey,
                                            taxSystemKey,
                                            life))
            {
                sda.Allowed = true;
                // The GO Zone rate is a fixed 50% on the same base as above.
                sda.Amount = ((costBasis * (businessUsePercentage / 100M)) - otherCreditAmount - section179Amount) * 0.5M;
            }

            // For autos, the first-year cap minus the expensing amount already taken bounds the
            // bonus. Only the age-0 entry ([0]) is used, and the year passed is the asset's own
            // tax year.
            if (IsAuto(_eAutoType))
            {
                decimal fAutoMaxSDA = GetAutoLimit(_eAutoType,
                                   fiscalYREndDate,
                                   dateInService,
                                   GetAssetsTaxYr(fiscalYREndDate, dateInService))[0].Limit - section179Amount;
                // The cap only lowers the amount. When section179Amount is larger than the
                // first-year limit, fAutoMaxSDA is negative and becomes the amount, even if no
                // bonus was allowed.
                if (fAutoMaxSDA < sda.Amount)
                    sda.Amount = fAutoMaxSDA;
            }

            return sda;
        }

        /// <summary>
        /// Decides general bonus eligibility for dates from 2001-09-11 through 2007-12-31. The
        /// default rate is 30% up to 2003-05-05 and 50% after. Three cases return true early and
        /// skip the method test: Liberty Zone, long production period and leasehold improvements.
        /// Any other date from 2005 on falls to false here and is left to the caller's GO Zone
        /// path.
        /// </summary>
        private bool BonusEligible(ref decimal amt,
                                   DateTime DateInService,
                                   GOZone_JGTRRA SpcDep,
                                   decimal BusPct,
                                   decimal Cost,
                                   int AstIdx,
                                   int TaxSysIdx,
                                   decimal Life)
        {
            if (DateInService < new DateTime(2001, 9, 11) || DateInService.Year > 2007)
                return false;

            // Amortized assets qualify only when GetTaxSystem flagged the class as computer
            // software.
            if (TaxSysIdx == (int)TaxSystemType.Amort_ && !_bComputerSoftware)
                return false;

            // Autos need more than 50% business use; exactly 50 fails.
            if (IsAuto(_eAutoType))
            {
                if (BusPct <= 50M)
                    return false;
            }

            if (Cost < 0.0M)
                return false;

            // Example: 2003-05-05 gives 0.3, while 2003-05-06 gives 0.5.
            if (DateInService <= new DateTime(2003, 5, 5))
            {
                amt = 0.3M;
            }
            else
            {
                amt = 0.5M;
            }
            if (GOZone_JGTRRA.SpcDepQualifiedLibertyZone_ == SpcDep)
            {
                // Leasehold improvements never qualify under Liberty Zone. The singular text also
                // matches "Leasehold improvements".
                if (_lstAssetClass.Values[_lstAssetClass.IndexOfKey(AstIdx)].Contains("Leasehold improvement"))
                    return false;

                // The earlier year filter already stops at 2007. So real property qualifies
                // through 2007 and other classes through 2006, both at a forced 30% rate. A
                // Liberty Zone asset that misses this test falls through to the general checks
                // below.
                if (((_lstAssetClass.Values[_lstAssetClass.IndexOfKey(AstIdx)].Contains("Real property")) &&
                      (DateInService >= new DateTime(2001, 9, 11) &&
                       DateInService <= new DateTime(2009, 12, 31))) ||
                    (DateInService >= new DateTime(2001, 9, 11) &&
                     DateInService <= new DateTime(2006, 12, 31)))
                {
                    amt = 0.3M;
                    return true;
                }
            }
            else if (GOZone_JGTRRA.SpcDepLongProdPeriod_ == SpcDep)
            {
                // Long production period property qualifies through 2005 at the date-based rate
                // set above.
                if ((DateInService >= new DateTime(2001, 9, 11) &&
                      DateInService <= new DateTime(2005, 12, 31)))
                    return true;
            }

            // Leasehold improvements qualify through 2004 without the method test.
            if ((_lstAssetClass.Values[_lstAssetClass.IndexOfKey(AstIdx)].Contains("Leasehold improvement")) &&
                    (DateInService >= new DateTime(2001, 9, 11) &&
                     DateInService <= new DateTime(2004, 12, 31)))
                return true;

            if (DateInService >= new DateTime(2005, 1, 1))
                return false;

            // Assets reaching here date from 2004 or earlier and still need MACRS with a life of
            // 20 or less, or a software or amortization exception.
            if (!GoodMethod(AstIdx, TaxSysIdx, Life))
                return false;

            return true;
        }

        /// <summary>
        /// Tests GO Zone bonus eligibility. The start date is 2005-08-28. Real property under the
        /// GO Zone type must be placed before 2009-01-01; all other property before 2008-01-01. GO
        /// Zone leasehold and real property need MACRS. Other assets need GoodMethod. The year
        /// checks above the date checks are narrower forms of the same limits.
        /// </summary>
        private bool GoZoneBonusEligible(DateTime DateInService,
                                         GOZone_JGTRRA SpcDep,
                                         decimal BusPct,
                                         decimal Cost,
                                         int AstIdx,
                                         int TaxSysIdx,
                                         decimal Life)
        {
            // Both flags use the class label from _lstAssetClass. The singular "Leasehold
            // improvement" also matches the plural wording that GetSDADetails tests.
            bool GoZoneLs = (GOZone_JGTRRA.SpcDepGOZone_ == SpcDep) &&
                             _lstAssetClass.Values[_lstAssetClass.IndexOfKey(AstIdx)].Contains("Leasehold improvement");
            bool GoZoneRp = (GOZone_JGTRRA.SpcDepGOZone_ == SpcDep) &&
                             _lstAssetClass.Values[_lstAssetClass.IndexOfKey(AstIdx)].Contains("Real property");

            if (!_bComputerSoftware && TaxSysIdx == (int)TaxSystemType.Amort_)
                return false;

            if (DateInService < new DateTime(2005, 8, 28))
                return false;

            if (GoZoneRp)
            {
                if (DateInService.Year > 2010)
                    return false;
            }
            else
            {
                if (DateInService.Year > 2008)
                    return false;
            }

            if (IsAuto(_eAutoType))
            {
                if (BusPct <= 50M)
                    return false;
            }

            if (Cost < 0.0M)
                return false;

            // Example: a GO Zone real property asset placed on 2008-06-01 passes, while a
            // non-real-property asset placed the same day fails.
            if (GoZoneRp)
            {
                if (DateInService >= new DateTime(2009, 1, 1))
                    return false;
            }
            else
            {
                if (DateInService >= new DateTime(2008, 1, 1))
                    return false;
            }

            if (GoZoneLs || GoZoneRp)
            {
                if (TaxSysIdx != (int)TaxSystemType.MACRS_)
                    return false;
            }
            else
            {
                if (!GoodMethod(AstIdx, TaxSysIdx, Life))
                    return false;
            }
            
            if (_lstAssetClass.Values[_lstAssetClass.IndexOfKey(AstIdx)].Contains("Leasehold improvement"))
            {
                if (DateInService >= new DateTime(2001, 9, 11) &&
                    DateInService <= new DateTime(2007, 12, 31))
                    return true;
            }

            return true;
        }

        /// <summary>
        /// Returns true for MACRS with a life of 20 or less. Otherwise it returns true only for
        /// computer software classes or the amortization system. Example: MACRS with a 27.5 life
        /// fails unless the class is software, and Other with a 7 life fails under the same rule.
        /// </summary>
        private bool GoodMethod(int AstIdx, int TaxSysIdx, decimal Life)
        {
            if (TaxSysIdx != (int)TaxSystemType.MACRS_ || Life > 20M)
            {
                if (!_lstAssetClass.Values[_lstAssetClass.IndexOfKey(AstIdx)].Contains("Computer software") &&
                   TaxSysIdx != (int)TaxSystemType.Amort_)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Maps a tax year to a row of S179Limits. Years before 2000 get a zeroed struct, and 2010
        /// or later all share the last row. Because S179Limit is a struct, the caller gets a copy
        /// of the row.
        /// </summary>
        private S179Limit Get179Limit(int CurTaxYr)
        {
            if (CurTaxYr < 2000)
                return new S179Limit();

            switch (CurTaxYr)
            {
                case 2000:
                    return S179Limits[0];
                case 2001:
                case 2002:
                    return S179Limits[1];
                case 2003:
                    return S179Limits[2];
                case 2004:
                    return S179Limits[3];
                case 2005:
                    return S179Limits[4];
                case 2006:
                case 2007:
                case 2008:
                case 2009:
                    return S179Limits[5];
                default:
                    return S179Limits[6];
            }
        }

        /// <summary>
        /// Software placed in service from 2003 through 2009 is always eligible. Otherwise the
        /// asset is excluded when any of three holds: _bRealProperty (set by GetDepDetails) is set;
        /// the system is Other with the default method Land (from _defItem); or the system is
        /// amortization.
        /// </summary>
        private bool Is179Eligible(DateTime dateInService, TaxSystemType eTaxSystem)
        {
            if (_bComputerSoftware)
            {
                if (dateInService.Year >= 2003 && dateInService.Year <= 2009)
                    return true;
            }

            if (_bRealProperty || (eTaxSystem == TaxSystemType.Other_ && _defItem.method == (int)TaxMethodType.Land_) ||
                eTaxSystem == TaxSystemType.Amort_)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Computes the Section 179 allowance only for assets placed in service within the current
        /// fiscal year and eligible under Is179Eligible. Otherwise it returns an empty
        /// FAS179Details. The ceiling is the yearly dollar limit, or for autos the first-year auto
        /// limit, less prior 179 taken. That ceiling is reduced by the amount by which cumulative
        /// cost exceeds the property threshold. The result is then capped by the tax limit and by
        /// this asset's eligible cost.
        /// </summary>
        public FAS179Details GetS179Details(int assetClassKey,
                                             DateTime dateInService,
                                             decimal businessUsePercentage,
                                             int taxSystemKey,
                                             DateTime fiscalYREndDate,
                                             decimal costBasis,
                                             int spcDeprType,
                                             decimal tot179Taken,
                                             decimal totCostBasis179CurYR,
                                             decimal totAct179GOZone)
        {
            if (!IsValidAssetClass(assetClassKey))
                throw new FAInvalidAssetClass(assetClassKey);
            if (!IsValidBusUsePct(businessUsePercentage))
                throw new FAInvalidBusinessUsePercent(businessUsePercentage);
            if (!IsValidTaxSystem((TaxSystemType)taxSystemKey))
                throw new FAInvalidTaxSystem(taxSystemKey);
            if (!IsValidSpcDeprType((GOZone_JGTRRA)spcDeprType))
                throw new FAInvalidSepcialDepreciationType(spcDeprType);

            bool bGoZone = ((int)GOZone_JGTRRA.SpcDepGOZone_ == spcDeprType);

            FAS179Details s179 = new FAS179Details();

            // Example: a year end of 2005-06-30 gives tax year 2004, and a year end of 2005-12-31
            // gives 2005.
            int iCurTaxYear = GetTaxYr(fiscalYREndDate);

            if(IsCurYrAst(fiscalYREndDate, dateInService) && Is179Eligible(dateInService, (TaxSystemType)taxSystemKey))
            {
                decimal fS179MaxAmt = 0.0M;
                // businessUsePercentage is 0 to 100, so 50000 at 80 gives 40000. The cumulative
                // figure adds the year's other 179 cost and the GO Zone amounts already taken.
                decimal elgibleSp179Amt = (costBasis * businessUsePercentage) / 100M;
                decimal cumulativeSp179Amt = elgibleSp179Amt + totCostBasis179CurYR + totAct179GOZone;
                decimal section179Amt = 0.0M;

                // S179Limit is a struct, so eCurLimit is a copy. AddGOZone below raises the copy
                // without touching the S179Limits table.
                S179Limit eCurLimit = Get179Limit(iCurTaxYear);

                // GO Zone placement from 2005-08-28 through 2007-12-31 raises the limits of the
                // local copy only.
                if (bGoZone &&
                    (dateInService >= new DateTime(2005, 8, 28) &&
                     dateInService <= new DateTime(2007, 12, 31)))
                {
                    eCurLimit.AddGOZone(elgibleSp179Amt + (totAct179GOZone));
                }

                // Only the first entry of the auto list is used. For bonus-dated autos
                // GetAutoLimit adds the bonus row first, so that is the limit taken.
                if (IsAuto(_eAutoType))
                {
                    FAAutoLimit eAutoLimit = GetAutoLimit(_eAutoType, fiscalYREndDate,
                                                          dateInService, iCurTaxYear)[0];
                    fS179MaxAmt = eAutoLimit.Limit;
                }
                else
                {
                    fS179MaxAmt = eCurLimit.dDollar;
                }

                // Subtract 179 taken and carried from prior years
                if (tot179Taken > 0.0M)
                {
                    fS179MaxAmt -= tot179Taken;
                }

                // From here section179Amt holds the phase-out reduction, not the allowance. It is
                // zero below the property threshold and otherwise the excess over the threshold,
                // capped at fS179MaxAmt.
                if (eCurLimit.dProperty > cumulativeSp179Amt)
                {
                    section179Amt = 0.0M;
                }
                else
                {
                    if ((cumulativeSp179Amt - eCurLimit.dProperty) >= fS179MaxAmt)
                        section179Amt = fS179MaxAmt;
                    else
                        section179Amt = cumulativeSp179Amt - eCurLimit.dProperty;
                }

                // For autos the ceiling is reloaded from the auto limit, so the prior-year
                // subtraction above no longer applies to them in the next step.
                if (IsAuto(_eAutoType))
                {
                    FAAutoLimit eAutoLimit = GetAutoLimit(_eAutoType, fiscalYREndDate,
                                                          dateInService, iCurTaxYear)[0];
                    fS179MaxAmt = eAutoLimit.Limit;
                }

                // section179Amt now becomes the remaining allowance, ceiling minus reduction,
                // floored at zero. Example for 2004 (102000, 410000, 102000): cumulative cost
                // 450000 gives an excess of 40000. The allowance is 102000 - 40000 = 62000, the
                // tax cap keeps 62000, and eligible cost 50000 leaves 50000.
                if ((fS179MaxAmt - section179Amt) > 0.0M)
                    section179Amt = fS179MaxAmt - section179Amt;
                else
                    section179Amt = 0.0M;

                if (eCurLimit.dTax > 0.0M)
                    fS179MaxAmt = eCurLimit.dTax;
                else
                    fS179MaxAmt = 0.0M;
                if (fS179MaxAmt > section179Amt)
                    fS179MaxAmt = section179Amt;

                if (fS179MaxAmt > elgibleSp179Amt)
                    s179.AvailLimit = elgibleSp179Amt;
                else
                    s179.AvailLimit = fS179MaxAmt;

                // OverallLimit reports dollar, property and tax limits under keys 0, 1 and 2,
                // including any GO Zone increase.
                s179.Allowable = s179.AvailLimit > 0.0M;
                s179.OverallLimit = eCurLimit.GetLimits();
            }
            return s179;
        }

        /// <summary>
        /// Only the three auto kinds return true; None_ and any other value return false.
        /// </summary>
        private static bool IsAuto(AutoTypes autoType)
        {
            switch (autoType)
            {
                case AutoTypes.Lux_:
                case AutoTypes.Elec_:
                case AutoTypes.Truck_:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns treatment labels keyed 1 to 5 in array order; each call builds a new list.
        /// </summary>
        public static List<KeyValuePair<int, string>> GetTreatments()
        {
            List<KeyValuePair<int, string>> lstTreatment = new List<KeyValuePair<int, string>>();

            int count = 1;
            foreach (string trt in _strTrtText)
            {
                lstTreatment.Add(new KeyValuePair<int, string>(count, trt));
                count++;
            }
            return lstTreatment;
        }

        /// <summary>
        /// Returns tax system labels keyed 1 to 5; each call builds a new list.
        /// </summary>
        public static List<KeyValuePair<int, string>> GetTaxSystemsList()
        {
            List<KeyValuePair<int, string>> lstTaxSys = new List<KeyValuePair<int, string>>();

            int count = 1;
            foreach (string strTaxSys in _strTaxSystems)
            {
                lstTaxSys.Add(new KeyValuePair<int, string>(count, strTaxSys));
                count++;
            }
            return lstTaxSys;
        }

        private static KeyValuePair<int, string> GetMethod(TaxSystemType taxSys, int taxMethodKey)
        {
            SortedList<int, string> sortedList = GetMethods(taxSys);
            return new KeyValuePair<int, string>(taxMethodKey, sortedList[taxMethodKey - 1]);
        }

        private static SortedList<int, string> GetMethods(TaxSystemType taxSys)
        {
            return GetMethods(taxSys, OtherType.All_);
        }

        /// <summary>
        /// Builds the methods offered for one tax system, keyed by method key with the system name
        /// in parentheses. GetMethodFromString cuts each label at "(" to match descriptions, so
        /// labels must keep that suffix. For Other, LandOnly_ yields just Land, NoLand_ everything
        /// but Land, and All_ both sets. A system matching none of these branches gets an empty
        /// list.
        /// </summary>
        private static SortedList<int, string> GetMethods(TaxSystemType taxSys, OtherType otherType)
        {
            SortedList<int, string> tmpMethods = new SortedList<int, string>();
            if (taxSys == TaxSystemType.MACRS_)
            {
                tmpMethods.Add(2, IXDEVO2SBA._strTaxMethods[1] + " (MACRS)");
                tmpMethods.Add(3, IXDEVO2SBA._strTaxMethods[2] + " (MACRS)");
                tmpMethods.Add(7, IXDEVO2SBA._strTaxMethods[6] + " (MACRS)");
                tmpMethods.Add(8, IXDEVO2SBA._strTaxMethods[7] + " (MACRS)");
                tmpMethods.Add(9, IXDEVO2SBA._strTaxMethods[8] + " (MACRS)");
                tmpMethods.Add(10, IXDEVO2SBA._strTaxMethods[9] + " (MACRS)");
                tmpMethods.Add(14, IXDEVO2SBA._strTaxMethods[13] + " (MACRS)");
            }

            if (taxSys == TaxSystemType.ACRS_)
            {
                tmpMethods.Add(11, IXDEVO2SBA._strTaxMethods[10] + " (ACRS)");
                tmpMethods.Add(12, IXDEVO2SBA._strTaxMethods[11] + " (ACRS)");
                tmpMethods.Add(14, IXDEVO2SBA._strTaxMethods[13] + " (ACRS)");
            }

            if (taxSys == TaxSystemType.Amort_)
            {
                tmpMethods.Add(7, IXDEVO2SBA._strTaxMethods[6] + " (Amortization)");
                tmpMethods.Add(14, IXDEVO2SBA._strTaxMethods[13] + " (Amortization)");
            }

            if (taxSys == TaxSystemType.Other_)
            {
                if (otherType != OtherType.LandOnly_)
                {
                    tmpMethods.Add(4, IXDEVO2SBA._strTaxMethods[3] + " (Other)");
                    tmpMethods.Add(5, IXDEVO2SBA._strTaxMethods[4] + " (Other)");
                    tmpMethods.Add(6, IXDEVO2SBA._strTaxMethods[5] + " (Other)");
                    tmpMethods.Add(1, IXDEVO2SBA._strTaxMethods[0] + " (Other)");
                    tmpMethods.Add(2, IXDEVO2SBA._strTaxMethods[1] + " (Other)");
                    tmpMethods.Add(3, IXDEVO2SBA._strTaxMethods[2] + " (Other)");
                    tmpMethods.Add(7, IXDEVO2SBA._strTaxMethods[6] + " (Other)");
                    tmpMethods.Add(14, IXDEVO2SBA._strTaxMethods[13] + " (Other)");
                }

                if (otherType == OtherType.All_ || otherType == OtherType.LandOnly_)
                {
                    tmpMethods.Add(13, IXDEVO2SBA._strTaxMethods[12] + " (Other)");
                }
            }

            return tmpMethods;
        }

        /// <summary>
        /// MACRS offers half-year and mid-quarter, plus mid-month only for the straight line
        /// family. ACRS offers actual month and half-year. Amortization and Other offer all six.
        /// Any other system gets an empty list.
        /// </summary>
        private static SortedList<int, string> GetConventions(TaxSystemType taxSys, TaxMethodType methodType)
        {
            SortedList<int, string> tmpConventions = new SortedList<int, string>();

            if (taxSys == TaxSystemType.MACRS_)
            {
                tmpConventions.Add(3, _strTaxConventions[2]);
                tmpConventions.Add(6, _strTaxConventions[5]);
                if (methodType == TaxMethodType.StraightLine_ ||
                    methodType == TaxMethodType.SLAds_ ||
                    methodType == TaxMethodType.SLClassLife_)
                    tmpConventions.Add(5, _strTaxConventions[4]);
            }
            if (taxSys == TaxSystemType.ACRS_)
            {
                tmpConventions.Add(1, _strTaxConventions[0]);
                tmpConventions.Add(3, _strTaxConventions[2]);
            }
            if (taxSys == TaxSystemType.Amort_)
            {
                tmpConventions.Add(1, _strTaxConventions[0]);
                tmpConventions.Add(2, _strTaxConventions[1]);
                tmpConventions.Add(3, _strTaxConventions[2]);
                tmpConventions.Add(4, _strTaxConventions[3]);
                tmpConventions.Add(5, _strTaxConventions[4]);
                tmpConventions.Add(6, _strTaxConventions[5]);
            }
            if (taxSys == TaxSystemType.Other_)
            {
                tmpConventions.Add(1, _strTaxConventions[0]);
                tmpConventions.Add(2, _strTaxConventions[1]);
                tmpConventions.Add(3, _strTaxConventions[2]);
                tmpConventions.Add(4, _strTaxConventions[3]);
                tmpConventions.Add(5, _strTaxConventions[4]);
                tmpConventions.Add(6, _strTaxConventions[5]);
            }
            return tmpConventions;
        }
        /// <summary>
        /// Straight line, ADS, class life and no-depreciation methods get no preset lives and an
        /// empty list. The others get 3, 5, 7 and 10; 150% DB to SL adds 15 and 20. Keys are the
        /// numeric lives and values their display text.
        /// </summary>
        private static List<KeyValuePair<decimal, string>> GetMACRSLives(TaxMethodType methodType)
        {
            List<KeyValuePair<decimal, string>> tmpLives = new List<KeyValuePair<decimal, string>>();

            if (methodType == TaxMethodType.Ads150_ ||
                methodType == TaxMethodType.SLAds_ ||
                methodType == TaxMethodType.StraightLine_ ||
                methodType == TaxMethodType.SLClassLife_ ||
                methodType == TaxMethodType.NoDep_)
                return tmpLives;

            tmpLives.Add(new KeyValuePair<decimal, string>(3, "3"));
            tmpLives.Add(new KeyValuePair<decimal, string>(5, "5"));
            tmpLives.Add(new KeyValuePair<decimal, string>(7, "7"));
            tmpLives.Add(new KeyValuePair<decimal, string>(10, "10"));
            if (methodType == TaxMethodType.DB150toSL_)
            {
                tmpLives.Add(new KeyValuePair<decimal, string>(15, "15"));
                tmpLives.Add(new KeyValuePair<decimal, string>(20, "20"));
            }

            return tmpLives;
        }

        /// <summary>
        /// The date cutoffs decide the 15, 18 and 19 year entries. Example: 1984-03-15 gets the
        /// plain 15 but not 18, while 1984-03-16 gets 18 and no plain 15. Up to three entries share
        /// key 15, and GetLifeIndex returns the first.
        /// </summary>
        private static List<KeyValuePair<decimal, string>> GetACRSLives(DateTime dateInService)
        {
            List<KeyValuePair<decimal, string>> tmpLives = new List<KeyValuePair<decimal, string>>();

            tmpLives.Add(new KeyValuePair<decimal, string>(3, "3"));
            tmpLives.Add(new KeyValuePair<decimal, string>(5, "5"));
            tmpLives.Add(new KeyValuePair<decimal, string>(10, "10"));
            if (dateInService < new DateTime(1984, 3, 16))
                tmpLives.Add(new KeyValuePair<decimal, string>(15, "15"));
            tmpLives.Add(new KeyValuePair<decimal, string>(15, "15yr low income property"));
            tmpLives.Add(new KeyValuePair<decimal, string>(15, "15yr public utility"));
            if (dateInService > new DateTime(1984, 3, 15))
                tmpLives.Add(new KeyValuePair<decimal, string>(18, "18"));
            if (dateInService > new DateTime(1985, 5, 8))
                tmpLives.Add(new KeyValuePair<decimal, string>(19, "19"));

            return tmpLives;
        }

        /// <summary>
        /// Linear search for the first entry whose key equals life as a decimal value, so 27.5 and
        /// 27.50 match. Returns -1 for an empty list or no match.
        /// </summary>
        private static int GetLifeIndex(List<KeyValuePair<decimal, string>> lLives, decimal life)
        {
            int i = 0;
            foreach (KeyValuePair<decimal, string> dLife in lLives)
            {
                if (dLife.Key == life)
                {
                    return i;
                }
                i++;
            }
            return (-1);
        }


        // METHODS //
        public static List<KeyValuePair<int, string>> GetAllMethods()
        {
            // Lists all 14 method labels keyed 1 to 14, whatever the tax system.
            List<KeyValuePair<int, string>> lMethods = new List<KeyValuePair<int, string>>();

            int i = 1;
            foreach (string strMethod in _strTaxMethods)
            {
                lMethods.Add(new KeyValuePair<int, string>(i++, strMethod));
            }

            return lMethods;
        }

        public static List<KeyValuePair<int, string>> GetAllMethods(int taxSystemKey)
        {
            if (!IsValidTaxSystem((TaxSystemType)taxSystemKey))
                throw new FAInvalidTaxSystem(taxSystemKey);

            // Copies the system's methods in ascending key order, since a SortedList enumerates by
            // key.
            List<KeyValuePair<int, string>> lMethods = new List<KeyValuePair<int, string>>();

            foreach (KeyValuePair<int, string> m in GetMethods((TaxSystemType)taxSystemKey))
            {
                lMethods.Add(m);
            }

            return lMethods;
        }

        // CONVENTIONS //
        public static List<KeyValuePair<int, string>> GetAllConventions(int taxSystemKey, int taxMethodKey)
        {
            // The method key is only range-checked, not tested against the system, so any method 1
            // to 14 gets that system's convention list.
            if (!IsValidTaxSystem((TaxSystemType)taxSystemKey))
                throw new FAInvalidTaxSystem(taxSystemKey);
            if (!IsValidTaxMethod(taxMethodKey))
                throw new FAInvalidTaxMethod(taxMethodKey);

            List<KeyValuePair<int, string>> lConventions = new List<KeyValuePair<int, string>>();

            foreach (KeyValuePair<int, string> m in GetConventions((TaxSystemType)taxSystemKey, (TaxMethodType)taxMethodKey))
            {
                lConventions.Add(m);
            }
            return lConventions;
        }

        // LIFE //
        public static List<KeyValuePair<decimal, string>> GetAllLives(int taxSystemKey, int taxMethodKey)
        {
            if (!IsValidTaxSystem((TaxSystemType)taxSystemKey))
                throw new FAInvalidTaxSystem(taxSystemKey);
            if (!IsValidTaxMethod(taxMethodKey))
                throw new FAInvalidTaxMethod(taxMethodKey);

            // Only MACRS has lives here. Other systems, ACRS included, get an empty list, while
            // GetDepDetails fills ACRS lives itself.
            switch ((TaxSystemType)taxSystemKey)
            {
                case TaxSystemType.MACRS_:
                    return GetMACRSLives((TaxMethodType)taxMethodKey);
                default:
                    return new List<KeyValuePair<decimal, string>>();
            }
        }

        // CONVENTIONS //
        public static List<KeyValuePair<int, string>> GetAllConventions()
        {
            // Lists all six convention labels keyed 1 to 6.
            List<KeyValuePair<int, string>> lConventions = new List<KeyValuePair<int, string>>();

            int i = 1;
            foreach (string strConv in _strTaxConventions)
            {
                lConventions.Add(new KeyValuePair<int, string>(i++, strConv));
            }

            return lConventions;
        }

        /// <summary>
        /// Throws for a method outside 1 to 14 or a life outside 0 to under 1000. Straight line and
        /// ADS methods then need a multiple of 0.5: 27.5 passes, while 27.25 fails because 27.25 %
        /// 0.5 is 0.25. Every other method returns true, since the range test already passed.
        /// </summary>
        public static bool IsValidLife(int taxMethodKey, decimal life)
        {
            if (!IsValidTaxMethod(taxMethodKey))
                throw new FAInvalidTaxMethod(taxMethodKey);
            if (!IsValidLifeAmt(life))
                throw new FAInvalidLifeValue(life);

            switch ((TaxMethodType)taxMethodKey)
            {
                case TaxMethodType.StraightLine_:
                case TaxMethodType.Ads150_:
                case TaxMethodType.SLAds_:
                    if ((life % 0.5M) != 0)
                        return false;
                    break;
                default:
                    if (!IsValidLifeAmt(life)) return false;
                    break;
            }
            return true;
        }
        /// <summary>
        /// Loads both resources only while the separated list is empty. Repeating the loads would
        /// make SortedList.Add throw on duplicate keys. Both lists are filled together, and the
        /// returned list is this instance's own field.
        /// </summary>
        public SortedList<int, string[]> GetFixedAssetClass()
        {
            if (0 == _lstAssetClassSep.Count)
            {
                LoadMLW(MLW_TYPE.GENERAL_MLW);
                LoadMLW(MLW_TYPE.FARM_MLW);
            }

            return _lstAssetClassSep;
        }

        /// <summary>
        /// Sets up per-asset state from the class label and the XML resource, then returns the
        /// default system (-1 when none is found) and the offered systems. The fields set here feed
        /// the bonus, 179 and auto limit code.
        /// </summary>
        public FATaxSystem GetTaxSystem(int assetClassKey,
                                          DateTime dateInService,
                                          int treatmentKey)
        {
            // The item is reset before validation, so a throw still leaves no stale method data.
            // LoadSystems later replaces it with the default found in XML.
            _defItem = new MethodItem();

            if (!IsValidAssetClass(assetClassKey))
                throw new FAInvalidAssetClass(assetClassKey);
            if (!IsValidTreatment((TreatmentType)treatmentKey))
                throw new FAInvalidTreatment(treatmentKey);

            _eTreatment = (TreatmentType)treatmentKey;

            _dtInService = dateInService;

            if (_lstAssetClass.Values[_lstAssetClass.IndexOfKey(assetClassKey)].Contains("Computer software"))
                _bComputerSoftware = true;
            else
                _bComputerSoftware = false;

            // Only labels containing "Auto -" pick an auto kind. If none of the three subtypes
            // match, _eAutoType keeps the value from an earlier call.
            if (_lstAssetClass.Values[_lstAssetClass.IndexOfKey(assetClassKey)].Contains("Auto -"))
            {
                if (_lstAssetClass.Values[_lstAssetClass.IndexOfKey(assetClassKey)].Contains("Luxury"))
                    _eAutoType = AutoTypes.Lux_;
                else if (_lstAssetClass.Values[_lstAssetClass.IndexOfKey(assetClassKey)].Contains("Electric"))
                    _eAutoType = AutoTypes.Elec_;
                else if (_lstAssetClass.Values[_lstAssetClass.IndexOfKey(assetClassKey)].Contains("Van or light truck"))
                    _eAutoType = AutoTypes.Truck_;
            }
            else
            {
                _eAutoType = AutoTypes.None_;
            }

            // Example: 300 and 20500 are farm, while 10500 and 20300 are general. GetDepDetails
            // uses this to choose 150% rather than 200% DB for default MACRS.
            if (assetClassKey > 20400 || (assetClassKey > 200 && assetClassKey < 10300))
                _eMLWType = MLW_TYPE.FARM_MLW;
            else
                _eMLWType = MLW_TYPE.GENERAL_MLW;

            FATaxSystem tmpTaxSys = new FATaxSystem();

            // Packs the date as yyyymmdd, so 2004-07-15 becomes 20040715. Integer order then
            // matches date order and compares with the XML Start and End values.
            int nDateInService = dateInService.Year * 10000 + dateInService.Month * 100 + dateInService.Day;

            SortedList<int, string> listTaxSys = new SortedList<int, string>();

            tmpTaxSys.TaxSystemDefault = LoadSystems(ref listTaxSys,
                                                     assetClassKey,
                                                     nDateInService,
                                                     (TreatmentType)treatmentKey);

            // Must follow LoadSystems, because GetDefaultSystem replaces _defItem with a new item.
            _defItem.key = assetClassKey;

            foreach (KeyValuePair<int, string> kv in listTaxSys)
            {
                tmpTaxSys.TaxSystemsList.Add(kv);
            }

            // Stored for GetAutoLimit's pre-1987 row choice; a missing default casts -1 into the
            // field.
            _eTaxSystem = (TaxSystemType)tmpTaxSys.TaxSystemDefault;

            return tmpTaxSys;
        }

        /// <summary>
        /// Builds the method, life and convention choices and the defaults for one asset and
        /// system. It first reloads _defItem from XML for the class and date. Then it fills lists
        /// per system, applies the 50% business-use override for MACRS and the AMT moves to ADS,
        /// and adds conventions for the final method. Defaults are blanked when the chosen system
        /// is not the class's default. It relies on _eMLWType and _eAutoType set by GetTaxSystem.
        /// </summary>
        public FADepDetails GetDepDetails(int assetClassKey,
                                          DateTime dateInService,
                                          int treatmentKey,
                                          decimal businessUsePercentage,
                                          int taxSystemKey,
                                          DateTime fiscalYREndDate,
                                          decimal totMACRS4thQtr,
                                          decimal totMACRSCurYR,
                                          bool isBonus) 
        {
            int nDefaultSystem = 0;

            // This refreshes _defItem for the class, date and treatment; every default read below
            // comes from that item.
            nDefaultSystem = GetDefaultSystem(assetClassKey,
                                              (dateInService.Year * 10000 + dateInService.Month * 100 + dateInService.Day),
                                              treatmentKey);

            _defItem.key = assetClassKey;
            _eTaxSystem = (TaxSystemType)taxSystemKey;

            FADepDetails fde = new FADepDetails();

            // Set here and kept on the instance, so a later GetS179Details call sees this asset's
            // real property status.
            _bRealProperty = IsRealProperty(taxSystemKey, _defItem.method, _defItem.life);

            bool bDefaultSys = (nDefaultSystem == taxSystemKey);

            if (!IsValidAssetClass(assetClassKey))
                throw new FAInvalidAssetClass(assetClassKey);
            if (!IsValidTreatment((TreatmentType)treatmentKey))
                throw new FAInvalidTreatment(treatmentKey);
            if (!IsValidBusUsePct(businessUsePercentage))
                throw new FAInvalidBusinessUsePercent(businessUsePercentage);
            if (!IsValidTaxSystem((TaxSystemType)taxSystemKey))
                throw new FAInvalidTaxSystem(taxSystemKey);
            // The fourth-quarter total may not exceed the year total. A positive fourth-quarter
            // total with a zero year total is rejected before the percentage below divides by it.
            if (totMACRS4thQtr > totMACRSCurYR)
                throw new FAMACRSInvalid4thQtrValue(totMACRS4thQtr, totMACRSCurYR);
            if (totMACRS4thQtr > 0 && totMACRSCurYR == 0)
                throw new FAMACRSDivideByZero();

            int nCurrentTaxYear = GetTaxYr(fiscalYREndDate);
            bool bOverride = false;

            switch ((TaxSystemType)taxSystemKey)
            {
                case TaxSystemType.MACRS_:
                    foreach (KeyValuePair<int, string> m in GetMethods((TaxSystemType)taxSystemKey))
                    {
                        fde.Methods.Add(m);
                    }

                    // 999 marks a MACRS description that matched no label. Farm classes and lives
                    // 15 or 20 get 150% DB to SL; other lives of 3, 5, 7 or 10 get 200%. Example:
                    // a 7-year general class gets 200%, a 7-year farm class 150%. Other lives keep
                    // 999.
                    if (iTaxMethodMacrs == _defItem.method)
                    {
                        // default MACRS
                        if ((_defItem.life == 3 || _defItem.life == 5 || _defItem.life == 7 ||
                            _defItem.life == 10 || _defItem.life == 15 || _defItem.life == 20))
                        {
                            if (_eMLWType == MLW_TYPE.FARM_MLW || _defItem.life == 15 || _defItem.life == 20)
                                _defItem.method = (int)TaxMethodType.DB150toSL_;
                            else
                                _defItem.method = (int)TaxMethodType.DB200toSL_;
                        }
                    }

                    // These real-property lives always use straight line, overriding any method
                    // chosen above.
                    if ((_defItem.life == 25 || _defItem.life == 27.5M || _defItem.life == 31.5M || _defItem.life == 39))
                        _defItem.method = (int)TaxMethodType.StraightLine_;

                    fde.DefaultMethod = _defItem.method;
                    fde.Lives = GetMACRSLives((TaxMethodType)_defItem.method);

                    // Mid-quarter (6) applies when more than 40% of current-year MACRS cost was
                    // placed in the fourth quarter. For example, 50000 of 100000 is 50%.
                    if ((!_bRealProperty) && IsCurYrAst(fiscalYREndDate, dateInService) &&
                        totMACRSCurYR > 0 && ((100M * totMACRS4thQtr) / totMACRSCurYR) > 40M)
                    {
                        fde.DefaultConvention = (int)TaxConventionType.MidQtr_;
                    }
                    else if (_bRealProperty)
                    {
                        fde.DefaultConvention = (int)TaxConventionType.MidMonth_;
                    }
                    else
                    {
                        fde.DefaultConvention = (int)TaxConventionType.HalfYear_;
                    }
                    // At 50% business use or less, the method, convention and life defaults all
                    // become zero, including _defItem.method. bOverride then skips the life lookup
                    // below.
                    if (businessUsePercentage <= 50M)
                    {
                        fde.DefaultMethod = _defItem.method = fde.DefaultConvention = 0;
                        fde.DefaultLife = 0.0M;
                        bOverride = true;
                    }
                    break;
                case TaxSystemType.ACRS_:
                    foreach (KeyValuePair<int, string> m in GetMethods((TaxSystemType)taxSystemKey))
                    {
                        fde.Methods.Add(m);
                    }
                    // ACRS lives depend on the placed-in-service date. Real property lives of 15,
                    // 18 or 19 use actual month, and everything else half-year.
                    fde.Lives = GetACRSLives(dateInService);
                    if (businessUsePercentage <= 50M)
                    {
                        // At 50% business use or less, ACRS falls back to ACRS SL (key 12).
                        _defItem.method = (int)TaxMethodType.AcrsSL_;
                    }
                    fde.DefaultMethod = _defItem.method;
                    if (_bRealProperty)
                    {
                        if (_defItem.life == 15 || _defItem.life == 18 || _defItem.life == 19)
                        {
                            fde.DefaultConvention = (int)TaxConventionType.ActualMon_;
                        }
                        else
                        {
                            fde.DefaultConvention = (int)TaxConventionType.HalfYear_;
                        }
                    }
                    else
                    {
                        fde.DefaultConvention = (int)TaxConventionType.HalfYear_;
                    }
                    break;
                case TaxSystemType.Other_:
                    // When the default method is Land only Land is offered, and it takes no
                    // convention (0). Otherwise every Other method except Land is offered, with
                    // actual month.
                    OtherType otherType = (_defItem.method == (int)TaxMethodType.Land_) ? OtherType.LandOnly_ :
                                       OtherType.NoLand_;
                    foreach (KeyValuePair<int, string> m in GetMethods((TaxSystemType)taxSystemKey, otherType))
                    {
                        fde.Methods.Add(m);
                    }

                    fde.Lives = new List<KeyValuePair<decimal, string>>();
                    fde.DefaultMethod = _defItem.method;
                    fde.DefaultConvention = ((_defItem.method == (int)TaxMethodType.Land_) ? 0 : (int)TaxConventionType.ActualMon_);
                    break;
                case TaxSystemType.Amort_:
                    foreach (KeyValuePair<int, string> m in GetMethods((TaxSystemType)taxSystemKey))
                    {
                        fde.Methods.Add(m);
                    }
                    // Amortization offers no preset lives and always defaults to actual month.
                    fde.Lives = new List<KeyValuePair<decimal, string>>();
                    fde.DefaultMethod = _defItem.method;
                    fde.DefaultConvention = (int)TaxConventionType.ActualMon_;
                    break;
            }

            int nLifeIndex = 0;

            // When the default system's life is missing from the list, the list becomes that
            // single life. Its text uses the current culture, so 27.5 may show as "27,5".
            if (!bOverride)
            {
                nLifeIndex = GetLifeIndex(fde.Lives, _defItem.life);
                if (-1 == nLifeIndex)
                {
                    if (bDefaultSys)
                    {
                        List<KeyValuePair<decimal, string>> lLives = new List<KeyValuePair<decimal, string>>();
                        lLives.Add(new KeyValuePair<decimal, string>(_defItem.life, _defItem.life.ToString(CultureInfo.CurrentCulture)));
                        fde.Lives = lLives;
                    }
                }
                fde.DefaultLife = _defItem.life;
            }

            // One row per year of age from the current one down to 0, plus bonus rows for
            // bonus-dated autos.
            if (IsAuto(_eAutoType))
            {
                fde.AutoLimit = GetAutoLimit(_eAutoType, fiscalYREndDate,
                                                   dateInService, nCurrentTaxYear);
            }

            // Treatment 3, when not bonus and not land, moves system 1 to ADS methods. Methods 10,
            // 7 and 2 become 9 for real property before 1999. For other property, 10 becomes 9,
            // and 2 or 3 become 8 before 1999 and 2 after. A positive ADS life then
            // replaces the life list for methods 8 and 9.
            if (!isBonus && treatmentKey == (int)TreatmentType.AMT_ && (int)TaxMethodType.Land_ != _defItem.method)
            {
                if (_bRealProperty && taxSystemKey == (int)TaxSystemType.MACRS_ &&
                    (_defItem.method == (int)TaxMethodType.SLClassLife_ || _defItem.method == (int)TaxMethodType.StraightLine_ || _defItem.method == (int)TaxMethodType.DB150toSL_))
                {
                    if (dateInService < new DateTime(1999, 1, 1))
                    {
                        _defItem.method = (int)TaxMethodType.SLAds_;
                        fde.DefaultMethod = _defItem.method;
                    }
                }
                else if (taxSystemKey == (int)TaxSystemType.MACRS_)
                {
                    if (dateInService < new DateTime(1999, 1, 1))
                    {
                        if (_defItem.method == (int)TaxMethodType.SLClassLife_)
                        {
                            _defItem.method = (int)TaxMethodType.SLAds_;
                            fde.DefaultMethod = _defItem.method;
                        }
                        else if (_defItem.method == (int)TaxMethodType.DB150toSL_ || _defItem.method == (int)TaxMethodType.DB200toSL_)
                        {
                            _defItem.method = (int)TaxMethodType.Ads150_;
                            fde.DefaultMethod = _defItem.method;
                        }
                    }
                    else
                    {
                        if (_defItem.method == (int)TaxMethodType.SLClassLife_)
                        {
                            _defItem.method = (int)TaxMethodType.SLAds_;
                            fde.DefaultMethod = _defItem.method;
                        }
                        else if (_defItem.method == (int)TaxMethodType.DB150toSL_ || _defItem.method == (int)TaxMethodType.DB200toSL_)
                        {
                            _defItem.method = (int)TaxMethodType.DB150toSL_;
                            fde.DefaultMethod = _defItem.method;
                        }
                    }
                }
                // A positive ADS life then replaces the life list and default life for the two ADS
                // methods.
                if (_defItem.ads > 0.0M)
                {
                    if (_defItem.method == (int)TaxMethodType.SLAds_ || _defItem.method == (int)TaxMethodType.Ads150_)
                    {
                        List<KeyValuePair<decimal, string>> lLives = new List<KeyValuePair<decimal, string>>();
                        lLives.Add(new KeyValuePair<decimal, string>(_defItem.ads, _defItem.ads.ToString(CultureInfo.CurrentCulture)));
                        fde.Lives = lLives;
                        fde.DefaultLife = _defItem.ads;
                    }
                }
            }

            // Conventions are built from the method after the AMT changes, so a move to an ADS
            // method changes which conventions appear.
            foreach (KeyValuePair<int, string> m in GetConventions((TaxSystemType)taxSystemKey, (TaxMethodType)_defItem.method))
            {
                fde.Conventions.Add(m);
            }

            // For a system other than the class default, the caller gets the lists but no
            // defaults. Under AMT, a default non-MACRS, non-land system defaults to No
            // Depreciation with no convention or life.
            if (!bDefaultSys)
            {
                fde.DefaultLife = 0.0M;
                fde.DefaultMethod = 0;
                fde.DefaultConvention = 0;
            }
            else if ((int)TreatmentType.AMT_ == treatmentKey)
            {
                if (bDefaultSys && (taxSystemKey != (int)TaxSystemType.MACRS_) && (int)TaxMethodType.Land_ != _defItem.method)
                {
                    fde.DefaultMethod = (int)TaxMethodType.NoDep_;
                    fde.DefaultConvention = 0;
                    fde.DefaultLife = 0.0M;
                }
            }

            return fde;
        }

        // ************************************** //
        // *** PRIVATE METHODS ****************** //
        // ************************************** //

        private static bool IsValidTaxMethod(int taxMethodKey)
        {
            // Method keys run 1 to 14, matching the 14 labels.
            return (taxMethodKey >= 1 && taxMethodKey <= 14);
        }
        private static bool IsValidTaxSystem(TaxSystemType taxSys)
        {
            // System keys run 1 to 5, matching the five labels.
            return ((int)taxSys >= 1 && (int)taxSys <= 5);
        }
        private static bool IsValidTreatment(TreatmentType treatment)
        {
            return ((int)treatment >= 1 && (int)treatment <= 6);
        }
        /// <summary>
        /// The date may equal the year end; only later dates fail.
        /// </summary>
        private static bool IsValidDateInService(DateTime dateInService, DateTime fiscalYREnd)
        {
            if (dateInService <= fiscalYREnd)
            {
                return true;
            }
            return false;
        }
        private static bool IsValidBusUsePct(decimal busPct)
        {
            return (busPct >= 0M && busPct <= 100M);
        }
        private static bool IsValidLifeAmt(decimal life)
        {
            // Life may be zero and must stay under 1000.
            return (life >= 0M && life < 1000M);
        }
        private static bool IsValidSpcDeprType(GOZone_JGTRRA spcDepr)
        {
            return ((int)spcDepr >= 0 && (int)spcDepr <= 4);
        }

        /// <summary>
        /// Chooses the resource by whether the key's text starts with "1", then reads each Key
        /// element as an integer and compares it. The first match returns true.
        /// </summary>
        private static bool IsValidAssetClass(int assetClassIdx)
        {
            XmlReader reader;

            if (assetClassIdx.ToString(CultureInfo.CurrentCulture).StartsWith("1"))
                reader = XmlReader.Create(
                    new StringReader(Properties.Resources.DEPWIZGA));
            else
                reader = XmlReader.Create(
                    new StringReader(Properties.Resources.DEPWIZFA));

            if (reader.ReadToFollowing("Key"))
            {
                while (reader.Read())
                {
                    if (assetClassIdx == reader.ReadContentAsInt())
                    {
                        return true;
                    }
                    reader.ReadToFollowing("Key");
                }
            }
            reader.Close();
            return false;
        }

        /// <summary>
        /// Example: MACRS 27.5 is real property; Other with straight line over 40 years is not,
        /// since only the plain DB methods count there. ACRS counts from a life of 15.
        /// </summary>
        private bool IsRealProperty(int taxSystemKey, int taxMethodKey, decimal life)
        {
            if (taxSystemKey == (int)TaxSystemType.MACRS_ && life >= 25.0M)
                return true;
            if (taxSystemKey == (int)TaxSystemType.ACRS_ && life >= 15.0M)
                return true;
            if (taxSystemKey == (int)TaxSystemType.Other_ && life >= 10.0M &&
                (taxMethodKey == (int)TaxMethodType.DB125_ || taxMethodKey == (int)TaxMethodType.DB150_ || taxMethodKey == (int)TaxMethodType.DB200_))
                return true;
            return false;
        }

        /// <summary>
        /// Builds one limit entry per year of age, from the asset's current age down to 0. Each
        /// table is ordered newest first, so rows are chosen as count minus n: for the 20-row
        /// luxury table, a 2006 date uses row 0 and a 1984 date row 19. The column is min(age, 3),
        /// so every year from the fourth on uses the last column. Example: age 5 adds columns 3, 3,
        /// 3, 2, 1, 0.
        /// </summary>
        private List<FAAutoLimit> GetAutoLimit(AutoTypes eAuto, DateTime fiscalYREnd, DateTime dateInService,
                                               int curTaxYR)
        {
            bool bBonusData = false;
            bool bLastYear = true;
            int iRowCount = 0;
            int iRowIndex = 0;
            const int maxYearsAfterRecovery = 3;

            List<FAAutoLimit> list = new List<FAAutoLimit>();

            // Returns an empty list for dates after the year end; callers that index [0] must not
            // pass one.
            if (!IsValidDateInService(dateInService, fiscalYREnd))
                return list;

            // The loop runs a second time only when a branch set bBonusData. On that pass, the
            // same date falls to the next branch, which clears the flag and adds the regular-limit
            // rows after the bonus ones.
            while (bLastYear || bBonusData)
            {
                bLastYear = false;

                // Recomputed on each pass because the for loop below counts it down to -1. Floors
                // at 0 when curTaxYR is before the asset's own tax year.
                int iAssetAge = Math.Max(0, curTaxYR - GetAssetsTaxYr(fiscalYREnd, dateInService));

                if (eAuto == AutoTypes.Lux_)
                {
                    iRowCount = AutoLimitAmts.Length / 4;
                    if (dateInService > new DateTime(2005, 12, 31))
                    {
                        iRowIndex = iRowCount - 20;
                    }
                    else if (dateInService > new DateTime(2004, 12, 31))
                    {
                        iRowIndex = iRowCount - 19;
                    }
                    else if (dateInService > new DateTime(2003, 12, 31) && !bBonusData)
                    {
                        bBonusData = true;
                        iRowIndex = iRowCount - 18;
                    }
                    else if (dateInService > new DateTime(2003, 12, 31))
                    {
                        bBonusData = false;
                        iRowIndex = iRowCount - 17;
                    }
                    else if (dateInService > new DateTime(2003, 5, 5) && !bBonusData)
                    {
                        bBonusData = true;
                        iRowIndex = iRowCount - 16;
                    }
                    else if (dateInService > new DateTime(2001, 9, 10) && !bBonusData)
                    {
                        bBonusData = true;
                        iRowIndex = iRowCount - 15;
                    }
                    else if (dateInService.Year > 1999)
                    {
                        bBonusData = false;
                        iRowIndex = iRowCount - 14;
                    }
                    else if (dateInService.Year > 1998)
                    {
                        iRowIndex = iRowCount - 13;
                    }
                    else if (dateInService.Year > 1997)
                    {
                        iRowIndex = iRowCount - 12;
                    }
                    else if (dateInService.Year > 1996)
                    {
                        iRowIndex = iRowCount - 11;
                    }
                    else if (dateInService.Year > 1994)
                    {
                        iRowIndex = iRowCount - 10;
                    }
                    else if (dateInService.Year > 1993)
                    {
                        iRowIndex = iRowCount - 9;
                    }
                    else if (dateInService.Year > 1992)
                    {
                        iRowIndex = iRowCount - 8;
                    }
                    else if (dateInService.Year > 1991)
                    {
                        iRowIndex = iRowCount - 7;
                    }
                    else if (dateInService.Year > 1990)
                    {
                        iRowIndex = iRowCount - 6;
                    }
                    else if (dateInService.Year > 1988)
                    {
                        iRowIndex = iRowCount - 5;
                    }
                    else if (dateInService.Year > 1986 ||
                             ((_eTaxSystem == TaxSystemType.MACRS_) &&
                              (_defItem.method == (int)TaxMethodType.DB150_ || _defItem.method == (int)TaxMethodType.DB200_)))
                    {
                        iRowIndex = iRowCount - 4;
                    }
                    else if (dateInService > new DateTime(1985, 4, 2))
                    {
                        iRowIndex = iRowCount - 3;
                    }
                    else if (dateInService.Year > 1984)
                    {
                        iRowIndex = iRowCount - 2;
                    }
                    else
                    {
                        iRowIndex = iRowCount - 1;
                    }

                    for (; iAssetAge >= 0; iAssetAge--)
                    {
                        FAAutoLimit item = new FAAutoLimit();
                        item.Type = (bBonusData ? 
                                        AutoLimitType.Bonus_ 
                                        : AutoLimitType.Reg_);
                        item.Age = iAssetAge;
                        item.Limit = AutoLimitAmts[iRowIndex,
                                                   Math.Min(iAssetAge, maxYearsAfterRecovery)];
                        list.Add(item);
                    }
                }
                else if (eAuto == AutoTypes.Elec_)
                {
                    iRowCount = ElectricAutoLimits.Length / 4;
                    if (dateInService.Year > 2005)
                    {
                        iRowIndex = iRowCount - 14;
                    }
                    else if (dateInService.Year > 2004)
                    {
                        iRowIndex = iRowCount - 13;
                    }
                    else if (dateInService.Year > 2003 && !bBonusData)
                    {
                        bBonusData = true;
                        iRowIndex = iRowCount - 12;
                    }
                    else if (dateInService.Year > 2003)
                    {
                        bBonusData = false;
                        iRowIndex = iRowCount - 11;
                    }
                    else if (dateInService > new DateTime(2003, 5, 5) && !bBonusData)
                    {
                        bBonusData = true;
                        iRowIndex = iRowCount - 10;
                    }
                    else if (dateInService.Year > 2002 && !bBonusData)
                    {
                        bBonusData = true;
                        iRowIndex = iRowCount - 9;
                    }
                    else if (dateInService.Year > 2002)
                    {
                        bBonusData = false;
                        iRowIndex = iRowCount - 8;
                    }
                    else if (dateInService.Year > 2001 && !bBonusData)
                    {
                        bBonusData = true;
                        iRowIndex = iRowCount - 7;
                    }
                    else if (dateInService.Year > 2001)
                    {
                        bBonusData = false;
                        iRowIndex = iRowCount - 6;
                    }
                    else if (dateInService > new DateTime(2001, 9, 10) && !bBonusData)
                    {
                        bBonusData = true;
                        iRowIndex = iRowCount - 5;
                    }
                    else if (dateInService.Year > 1999)
                    {
                        bBonusData = false;
                        iRowIndex = iRowCount - 4;
                    }
                    else if (dateInService.Year > 1998)
                    {
                        iRowIndex = iRowCount - 3;
                    }
                    else if (dateInService.Year > 1997)
                    {
                        iRowIndex = iRowCount - 2;
                    }
                    else
                    {
                        iRowIndex = iRowCount - 1;
                    }

                    for (; iAssetAge >= 0; iAssetAge--)
                    {
                        FAAutoLimit item = new FAAutoLimit();
                        item.Type = (bBonusData ?
                                        AutoLimitType.Bonus_ 
                                        : AutoLimitType.Reg_);
                        item.Age = iAssetAge;
                        item.Limit = ElectricAutoLimits[iRowIndex,
                                                        Math.Min(iAssetAge, maxYearsAfterRecovery)];
                        list.Add(item);
                    }
                }
                else if (eAuto == AutoTypes.Truck_)
                {
                    iRowCount = TruckVanAutoLimits.Length / 4;
                    // Truck and van rows start in 2003. Any earlier date, and the regular pass for
                    // all of 2003, lands on the last row.
                    if (dateInService > new DateTime(2004, 12, 31))
                    {
                        iRowIndex = iRowCount - 6;
                    }
                    else if (dateInService > new DateTime(2003, 12, 31) && !bBonusData)
                    {
                        bBonusData = true;
                        iRowIndex = iRowCount - 5;
                    }
                    else if (dateInService > new DateTime(2003, 12, 31))
                    {
                        bBonusData = false;
                        iRowIndex = iRowCount - 4;
                    }
                    else if (dateInService > new DateTime(2003, 5, 5) && !bBonusData)
                    {
                        bBonusData = true;
                        iRowIndex = iRowCount - 3;
                    }
                    else if (dateInService > new DateTime(2002, 12, 31) && !bBonusData)
                    {
                        bBonusData = true;
                        iRowIndex = iRowCount - 2;
                    }
                    else
                    {
                        bBonusData = false;
                        iRowIndex = iRowCount - 1;
                    }

                    for (; iAssetAge >= 0; iAssetAge--)
                    {
                        FAAutoLimit item = new FAAutoLimit();
                        item.Type = (bBonusData ?
                                        AutoLimitType.Bonus_ 
                                        : AutoLimitType.Reg_);
                        item.Age = iAssetAge;
                        item.Limit = TruckVanAutoLimits[iRowIndex,
                                                        Math.Min(iAssetAge, maxYearsAfterRecovery)];
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// A December 31 year end is its own tax year; any other year end counts as the previous
        /// calendar year.
        /// </summary>
        private static int GetTaxYr(DateTime curYREnd)
        {
            if ((curYREnd.Month == 12) && (curYREnd.Day == 31))
                return curYREnd.Year;
            else
                return curYREnd.AddYears(-1).Year;
        }

        /// <summary>
        /// Steps back whole years from the year end until the window holds the date, then returns
        /// the calendar year of the day after the window start. Example: year end 2006-06-30 and
        /// date 2004-03-01 step back to 2003-06-30, giving 2003. Dates after the year end return
        /// the year end's year.
        /// </summary>
        private static int GetAssetsTaxYr(DateTime curYREnd,
                                          DateTime dateInService)
        {
            if (dateInService <= curYREnd)
            {
                // Are we past a year?
                DateTime dtPrior = curYREnd.AddYears(-1);
                while (dateInService < dtPrior)
                {
                    dtPrior = dtPrior.AddYears(-1);
                }
                return dtPrior.AddDays(1.0).Year;
            }
            else
            {
                return curYREnd.Year;
            }
        }

        /// <summary>
        /// The window excludes its start and includes the year end. With a 2005-12-31 year end,
        /// 2005-01-01 is current and 2004-12-31 is not.
        /// </summary>
        private static bool IsCurYrAst(DateTime curYREnd, DateTime dateToCheck)
        {
            DateTime dtPrior = curYREnd.AddYears(-1);
            return (dateToCheck > dtPrior && dateToCheck <= curYREnd);
        }

        /// <summary>
        /// Name and Comment values stay set until the next ones are read, so each following Key
        /// gets them. Each Key adds an entry to both lists, joined as "Name - Comment" for the
        /// Contains tests elsewhere. Farm names get a "FARM " prefix. A key found in both resources
        /// would make SortedList.Add throw.
        /// </summary>
        private void LoadMLW(MLW_TYPE type)
        {
            XmlReader reader;

            if (MLW_TYPE.GENERAL_MLW == type)
                reader = XmlReader.Create(
                    new StringReader(Properties.Resources.DEPWIZGA));
            else // Must be farm
                reader = XmlReader.Create(
                    new StringReader(Properties.Resources.DEPWIZFA));

            string strName = "", strComment = "";
            while (reader.Read())
            {
                if (XmlNodeType.Element == reader.NodeType)
                {
                    if ("Name" == reader.Name)
                    {
                        reader.Read();
                        if (MLW_TYPE.FARM_MLW == type) strName = "FARM " + reader.Value;
                        else strName = reader.Value;
                    }
                    if ("Comment" == reader.Name)
                    {
                        reader.Read();
                        if (reader.Value.Length > 0)
                            strComment = reader.Value.Trim();
                        else
                            strComment = "";
                    }
                    if ("Key" == reader.Name)
                    {
                        reader.Read();
                        _lstAssetClass.Add(Convert.ToInt32(reader.Value, CultureInfo.CurrentCulture),
                                              strName + " - " + strComment);
                        _lstAssetClassSep.Add(Convert.ToInt32(reader.Value, CultureInfo.CurrentCulture),
                                              new string[] { strName, strComment });
                    }
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Always offers Amortization (4) and Other (3). MACRS (1) is added only for tax, state,
        /// other and AMT treatments after 1986-07-31. The default comes from the class's TAX
        /// treatment in XML and is added if missing. Returns -1 when the class or its TAX treatment
        /// is not found.
        /// </summary>
        private int LoadSystems(ref SortedList<int, string> listSystems,
                                 int assetClassKey,
                                 int dateInService,
                                 TreatmentType eTrtmt)
        {
            int iDefault = -1;
                
            if (!listSystems.ContainsKey(4))
                listSystems.Add(4, IXDEVO2SBA._strTaxSystems[3]);
            if (!listSystems.ContainsKey(3))
                listSystems.Add(3, IXDEVO2SBA._strTaxSystems[2]);
            if (!listSystems.ContainsKey(1))
            {
                if ((eTrtmt == TreatmentType.TAX_ ||
                    eTrtmt == TreatmentType.STATE_ ||
                    eTrtmt == TreatmentType.OTHER_ ||
                    eTrtmt == TreatmentType.AMT_) &&
                        dateInService > 19860731)
                    listSystems.Add(1, IXDEVO2SBA._strTaxSystems[0]);
            }

            XmlReader reader;

            if (assetClassKey.ToString(CultureInfo.CurrentCulture).StartsWith("1"))
                reader = XmlReader.Create(
                    new StringReader(Properties.Resources.DEPWIZGA));
            else
                reader = XmlReader.Create(
                    new StringReader(Properties.Resources.DEPWIZFA));

            reader.ReadToFollowing("Key");
            while (reader.Read())
            {
                if (assetClassKey == reader.ReadContentAsInt())
                {
                    // Get Tax treatment item method and date
                    reader.ReadToFollowing("TrtID");
                    reader.Read();
                    // The first treatment after the key must be TAX; otherwise the search stops
                    // with no default.
                    if (!reader.Value.Equals("TAX"))
                        break;
                    iDefault = GetDefaultSystem(reader, dateInService);

                    if (!listSystems.ContainsKey(iDefault))
                        listSystems.Add(iDefault, IXDEVO2SBA._strTaxSystems[iDefault - 1]);
                    break;
                }
                reader.ReadToFollowing("Key");
            }

            // For book treatment, reading continues from the current position to the next TrtID;
            // if it is BOOK, its system replaces the tax default.
            if (TreatmentType.BOOK_ == eTrtmt)
            {
                reader.ReadToFollowing("TrtID");
                reader.Read();

                if (reader.Value.Equals("BOOK"))
                {
                    iDefault = GetDefaultSystem(reader, dateInService);
                    if (!listSystems.ContainsKey(iDefault))
                    {
                        listSystems.Add(iDefault, IXDEVO2SBA._strTaxSystems[iDefault - 1]);
                    }
                }
            }
            reader.Close();

            return iDefault;
        }

        /// <summary>
        /// Compares a description with each label of the system, with the "(System)" suffix
        /// removed. Other systems need an exact match, so "150% DB" maps to the "150% DB" label
        /// rather than "150% DB switch to SL". Unmatched MACRS returns 999, amortization straight
        /// line, and others 0.
        /// </summary>
        private static int GetMethodFromString(TaxSystemType taxSys, string method)
        {
            SortedList<int, string> tmpMethods = GetMethods(taxSys, OtherType.All_);

            foreach (KeyValuePair<int, string> tmp in tmpMethods)
            {
                string tmpDesc = tmp.Value.Substring(0, tmp.Value.IndexOf("(")).TrimEnd();
                // A MACRS method matches when its label text contains the description; any other
                // system's method only when its label text is the description.
                if ((taxSys == TaxSystemType.MACRS_ && !tmpDesc.Equals(method) && tmpDesc.Contains(method)) ||
                     tmpDesc.Equals(method))
                {
                    return tmp.Key;
                }
            }

            if (taxSys == TaxSystemType.MACRS_)
                return iTaxMethodMacrs;
            else if (taxSys == TaxSystemType.Amort_)
                return (int)TaxMethodType.StraightLine_;
            else
                return 0;
        }

        /// <summary>
        /// Same XML lookup as LoadSystems without building a list. Returns 0 when the class or its
        /// TAX treatment is missing. For book treatment a following BOOK treatment replaces the
        /// result.
        /// </summary>
        private int GetDefaultSystem(int assetClassKey, int dateInService, int treatmentKey)
        {
            int iDefaultTaxSystem = 0;
            XmlReader reader;

            if (assetClassKey.ToString(CultureInfo.CurrentCulture).StartsWith("1"))
                reader = XmlReader.Create(
                    new StringReader(Properties.Resources.DEPWIZGA));
            else
                reader = XmlReader.Create(
                    new StringReader(Properties.Resources.DEPWIZFA));

            reader.ReadToFollowing("Key");
            while (reader.Read())
            {
                if (assetClassKey == reader.ReadContentAsInt())
                {
                    // Get Tax treatment item method and date
                    reader.ReadToFollowing("TrtID");
                    reader.Read();
                    if (!reader.Value.Equals("TAX"))
                        break;
                    iDefaultTaxSystem = GetDefaultSystem(reader, dateInService);
                    break;
                }
                reader.ReadToFollowing("Key");
            }

            if ((int)TreatmentType.BOOK_ == treatmentKey)
            {
                reader.ReadToFollowing("TrtID");
                reader.Read();
                
                if (reader.Value.Equals("BOOK"))
                {
                    iDefaultTaxSystem = GetDefaultSystem(reader, dateInService);
                }
            }

            reader.Close();

            return iDefaultTaxSystem;
        }
        
        /// <summary>
        /// Reads method items forward from the reader's position. Start and End are yyyymmdd
        /// integers; the first End not before the date marks the match. A description with "MACRS"
        /// is applied even before a match, so it stands unless a matching item sets another. Fields
        /// carry over between items, since mItem is never reset. Stops at a Treatment element or
        /// the next MethodItem after a match, and replaces _defItem on every call.
        /// </summary>
        private int GetDefaultSystem(XmlReader reader, int dateInService)
        {
            int iTaxSystem = -1;
            bool bSystemFound = false;

            MethodItem mItem = new MethodItem();
            mItem.Initialize();

            string sTaxSysDesc = "";

            reader.ReadToFollowing("MethodItem");

            while (reader.Read())
            {
                if (reader.Name == "Start")
                {
                    reader.Read();
                    mItem.start = reader.ReadContentAsInt();
                }
                else if (reader.Name == "End")
                {
                    reader.Read();
                    mItem.finish = reader.ReadContentAsInt();

                    if (dateInService <= mItem.finish)
                        bSystemFound = true;
                }
                else if (reader.Name == "Method")
                {
                    reader.Read();
                    sTaxSysDesc = reader.ReadContentAsString();

                    if (bSystemFound || sTaxSysDesc.Contains("MACRS"))
                    {
                        if (sTaxSysDesc.Contains("MACRS SL"))
                        {
                            mItem.method = (int)TaxMethodType.StraightLine_;
                            iTaxSystem = (int)TaxSystemType.MACRS_;
                        }
                        else if (sTaxSysDesc.Contains("MACRS"))
                        {
                            mItem.method = GetMethodFromString(TaxSystemType.MACRS_, sTaxSysDesc);
                            iTaxSystem = (int)TaxSystemType.MACRS_;
                        }
                        else if (sTaxSysDesc.Equals("ACRS"))
                        {
                            mItem.method = GetMethodFromString(TaxSystemType.ACRS_, sTaxSysDesc);
                            iTaxSystem = (int)TaxSystemType.ACRS_;
                        }
                        else if (sTaxSysDesc.Contains(" DB")  || sTaxSysDesc.Equals("Straight Line") ||
                                 sTaxSysDesc.Equals("Land"))
                        {
                            mItem.method = GetMethodFromString(TaxSystemType.Other_, sTaxSysDesc);
                            iTaxSystem = (int)TaxSystemType.Other_;
                        }
                        else if (sTaxSysDesc.Equals("Amortization"))
                        {
                            mItem.method = GetMethodFromString(TaxSystemType.Amort_, sTaxSysDesc);
                            iTaxSystem = (int)TaxSystemType.Amort_;
                        }
                    }
                }
                else if (reader.Name == "Life")
                {
                    reader.Read();
                    mItem.life = reader.ReadContentAsDecimal();
                }
                else if (reader.Name == "ADSLife")
                {
                    reader.Read();
                    mItem.ads = reader.ReadContentAsDecimal();
                }
                else if (reader.Name == "RecPd")
                {
                    reader.Read();
                    mItem.recpd = reader.ReadContentAsDecimal();
                }
                else if (reader.Name == "Treatment" || 
                        (reader.Name == "MethodItem" && bSystemFound != false))
                {
                    break;
                }
            }

            _defItem = mItem;

            return iTaxSystem;
        }

        #endregion

        #region Struct Definition

        /// <summary>
        /// Holds one year's 179 limits: dDollar is the base ceiling, dProperty the cost level where
        /// phase-out starts and dTax a further cap. GetS179Details reads them in that role.
        /// </summary>
        private struct S179Limit
        {
            public decimal dDollar;
            public decimal dProperty;
            public decimal dTax;

            public S179Limit(decimal dollar, decimal property, decimal tax)
            {
                dDollar = dollar;
                dProperty = property;
                dTax = tax;
            }

            public void AddGOZone(decimal goZoneAmount)
            {
                // Example: 150000 added to the 2006 row gives 208000, 580000 and 208000; the added
                // amount is capped at 100000, 600000 and 100000.
                dDollar += Math.Min(goZoneAmount, 100000M);
                dProperty += Math.Min(goZoneAmount, 600000M);
                dTax += Math.Min(goZoneAmount, 100000M);
            }
            public List<KeyValuePair<int, decimal>> GetLimits()
            {
                List<KeyValuePair<int, decimal>> lst = new List<KeyValuePair<int, decimal>>();

                lst.Add(new KeyValuePair<int, decimal>(0, dDollar));
                lst.Add(new KeyValuePair<int, decimal>(1, dProperty));
                lst.Add(new KeyValuePair<int, decimal>(2, dTax));

                return lst;
            }
        }

        #endregion

        #region Private Enums

        private enum AssetClassType { Gen_, Farm_ }
        /// <summary>
        /// None_ marks a non-auto class, and IsAuto returns false for it.
        /// </summary>
        private enum AutoTypes { Lux_, Elec_, Truck_, None_ }
        /// <summary>
        /// Selects which Other methods GetMethods offers: all of them, all but Land, or Land alone.
        /// </summary>
        private enum OtherType { All_, NoLand_, LandOnly_ }

        #endregion

        #region Private members

        /// <summary>
        /// Sentinel outside the 1 to 14 method range for a MACRS description with no label match;
        /// GetDepDetails replaces it by life.
        /// </summary>
        private const int iTaxMethodMacrs = 999;

        /// <summary>
        /// Set by GetTaxSystem from the class label and read by the bonus and 179 eligibility
        /// tests.
        /// </summary>
        private bool _bComputerSoftware = false;

        /// <summary>
        /// Row order must match the cases in Get179Limit. It is an instance array of structs, so
        /// Get179Limit hands out copies and the rows are not changed.
        /// </summary>
        private S179Limit[] S179Limits = new S179Limit[]
            {
                new S179Limit(20000M, 200000M, 20000M),     // 2000
                new S179Limit(24000M, 200000M, 24000M),     // 2001, 2002
                new S179Limit(100000M, 400000M, 100000M),   // 2003
                new S179Limit(102000M, 410000M, 102000M),   // 2004
                new S179Limit(105000M, 420000M, 105000M),   // 2005
                new S179Limit(108000M, 430000M, 108000M),   // 2006-2009
                new S179Limit(25000M, 200000M, 25000M)      // 2010
            };

        /// <summary>
        /// Four columns for years 0, 1, 2 and 3 onward, in 20 rows. GetAutoLimit counts rows from
        /// the end and divides Length by 4 to get the row count.
        /// </summary>
        private decimal[,] AutoLimitAmts = 
        {
            {2960.0M, 4800.0M, 2850.0M, 1775.0M},
            {2960.0M, 4700.0M, 2850.0M, 1675.0M},
            {10610.0M, 4800.0M, 2850.0M, 1675.0M},
            {2960.0M, 4800.0M, 2850.0M, 1675.0M},
            {10710.0M, 4900.0M, 2950.0M, 1775.0M},
            {7660.0M, 4900.0M, 2950.0M, 1775.0M},
            {3060.0M, 4900.0M, 2950.0M, 1775.0M},
            {3060.0M, 5000.0M, 2950.0M, 1775.0M},
            {3160.0M, 5000.0M, 2950.0M, 1775.0M},
            {3160.0M, 5000.0M, 3050.0M, 1775.0M},
            {3060.0M, 4900.0M, 2950.0M, 1775.0M},
            {2960.0M, 4700.0M, 2850.0M, 1675.0M},
            {2860.0M, 4600.0M, 2750.0M, 1675.0M},
            {2760.0M, 4400.0M, 2650.0M, 1575.0M},
            {2660.0M, 4300.0M, 2550.0M, 1575.0M},
            {2660.0M, 4200.0M, 2550.0M, 1475.0M},
            {2560.0M, 4100.0M, 2450.0M, 1475.0M},
            {3200.0M, 4800.0M, 4800.0M, 4800.0M},
            {4100.0M, 6200.0M, 6200.0M, 6200.0M},
            {4000.0M, 6000.0M, 6000.0M, 6000.0M},
        };

        /// <summary>
        /// Same layout as AutoLimitAmts, with 14 rows for electric autos.
        /// </summary>
        private decimal[,] ElectricAutoLimits =
        {
            {8980.0M, 14400.0M, 8650.0M, 5225.0M},
            {8880.0M, 14200.0M, 8450.0M, 5125.0M},
            {31830.0M, 14300.0M, 8550.0M, 5125.0M},
            {8880.0M, 14300.0M, 8550.0M, 5125.0M},
            {32030.0M, 14600.0M, 8750.0M, 5225.0M},
            {22880.0M, 14600.0M, 8750.0M, 5225.0M},
            {9080.0M, 14600.0M, 8750.0M, 5225.0M},
            {22980.0M, 14700.0M, 8750.0M, 5325.0M},
            {9180.0M, 14700.0M, 8750.0M, 5325.0M},
            {23080.0M, 14800.0M, 8850.0M, 5325.0M},
            {9280.0M, 14800.0M, 8850.0M, 5325.0M},
            {9280.0M, 14900.0M, 8950.0M, 5325.0M},
            {9380.0M, 15000.0M, 8950.0M, 5425.0M},
            {9480.0M, 15100.0M, 9050.0M, 5425.0M},
        };

        /// <summary>
        /// Same layout, with 6 rows for vans and light trucks.
        /// </summary>
        private decimal[,] TruckVanAutoLimits =
        {
            {3260.0M, 5200.0M, 3150.0M, 1875.0M},
            {10910.0M, 5300.0M, 3150.0M, 1875.0M},
            {3260.0M, 5300.0M, 3150.0M, 1875.0M},
            {11010.0M, 5400.0M, 3250.0M, 1975.0M},
            {7960.0M, 5400.0M, 3250.0M, 1975.0M},
            {3360.0M, 5400.0M, 3250.0M, 1975.0M},
        };

        /// <summary>
        /// Key to "Name - Comment" label, searched by every Contains test. IndexOfKey returns -1
        /// for an unloaded key, and Values[-1] then throws ArgumentOutOfRangeException.
        /// </summary>
        private SortedList<int, string> _lstAssetClass = new SortedList<int, string>();
        /// <summary>
        /// Same keys as _lstAssetClass, with the name and comment kept apart; GetFixedAssetClass
        /// returns it.
        /// </summary>
        private SortedList<int, string[]> _lstAssetClassSep = new SortedList<int, string[]>();

        /// <summary>
        /// Default method, life, ADS life and date range for the current class. Each
        /// GetDefaultSystem call replaces it, and GetDepDetails changes its method in place.
        /// </summary>
        private MethodItem _defItem = new MethodItem();
        private TreatmentType _eTreatment;

        /// <summary>
        /// Farm or general, set by GetTaxSystem from key ranges; it picks 150% or 200% DB for
        /// default MACRS.
        /// </summary>
        private MLW_TYPE _eMLWType;
        /// <summary>
        /// Set by GetDepDetails and read by Is179Eligible, so a 179 check reflects the last
        /// GetDepDetails call.
        /// </summary>
        private bool _bRealProperty = false;
        private DateTime _dtInService = new DateTime();

        /// <summary>
        /// Set by GetTaxSystem; selects the auto limit table and the auto business-use and cap
        /// rules.
        /// </summary>
        private AutoTypes _eAutoType = AutoTypes.None_;
        /// <summary>
        /// The last default or chosen system; GetAutoLimit reads it for the pre-1987 row choice.
        /// </summary>
        private TaxSystemType _eTaxSystem;

        #endregion
    }
}
