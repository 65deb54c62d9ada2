using System;
using System.Globalization;

namespace FA2SBA.Exceptions
{
    /// <summary>
    /// The asset-class key is in neither asset-class resource.
    /// </summary>
    public class FAInvalidAssetClass : Exception
    {
        public FAInvalidAssetClass(int assetClassKey)
            : base(String.Format(CultureInfo.CurrentCulture, "Invalid asset class: {0}", assetClassKey))
        { }
    }

    /// <summary>
    /// The business-use percentage is outside 0 to 100.
    /// </summary>
    public class FAInvalidBusinessUsePercent : Exception
    {
        public FAInvalidBusinessUsePercent(decimal businessUsePercentage)
            : base(String.Format(CultureInfo.CurrentCulture, "Invalid business-use percentage: {0}", businessUsePercentage))
        { }
    }

    /// <summary>
    /// The tax-system key is outside 1 to 5.
    /// </summary>
    public class FAInvalidTaxSystem : Exception
    {
        public FAInvalidTaxSystem(int taxSystemKey)
            : base(String.Format(CultureInfo.CurrentCulture, "Invalid tax system: {0}", taxSystemKey))
        { }
    }

    /// <summary>
    /// The special-depreciation type is outside 0 to 4.
    /// </summary>
    public class FAInvalidSepcialDepreciationType : Exception
    {
        public FAInvalidSepcialDepreciationType(int spcDeprType)
            : base(String.Format(CultureInfo.CurrentCulture, "Invalid special depreciation type: {0}", spcDeprType))
        { }
    }

    /// <summary>
    /// The life is negative or 1000 years or more.
    /// </summary>
    public class FAInvalidLifeValue : Exception
    {
        public FAInvalidLifeValue(decimal life)
            : base(String.Format(CultureInfo.CurrentCulture, "Invalid life: {0}", life))
        { }
    }

    /// <summary>
    /// The tax-method key is outside 1 to 14.
    /// </summary>
    public class FAInvalidTaxMethod : Exception
    {
        public FAInvalidTaxMethod(int taxMethodKey)
            : base(String.Format(CultureInfo.CurrentCulture, "Invalid tax method: {0}", taxMethodKey))
        { }
    }

    /// <summary>
    /// The treatment key is outside 1 to 6.
    /// </summary>
    public class FAInvalidTreatment : Exception
    {
        public FAInvalidTreatment(int treatmentKey)
            : base(String.Format(CultureInfo.CurrentCulture, "Invalid treatment: {0}", treatmentKey))
        { }
    }

    /// <summary>
    /// The fourth-quarter MACRS total is greater than the current-year MACRS total.
    /// </summary>
    public class FAMACRSInvalid4thQtrValue : Exception
    {
        public FAMACRSInvalid4thQtrValue(decimal totMACRS4thQtr, decimal totMACRSCurYR)
            : base(String.Format(CultureInfo.CurrentCulture,
                                 "Invalid 4th-quarter MACRS total: {0} is greater than the current-year total {1}",
                                 totMACRS4thQtr, totMACRSCurYR))
        { }
    }

    /// <summary>
    /// The current-year MACRS total is zero while the fourth-quarter total is not.
    /// </summary>
    public class FAMACRSDivideByZero : Exception
    {
        public FAMACRSDivideByZero()
            : base("The current-year MACRS total is zero, so the 4th-quarter share cannot be computed")
        { }
    }
}
