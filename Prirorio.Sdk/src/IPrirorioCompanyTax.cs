/*
 * Models the taxes a company is registered for. A common company tax carries jurisdiction, tax
 * type, deposit frequency and identification number, and is specialised into federal, state and
 * local interfaces. Only the state variant adds a member, its experience-rate view. The tax view
 * has typed getters for each level plus generic ones returning the common interface, each by
 * DataRow or integer primary key.
 */
using System;
using System.Data;
using Prirorio.Office.SmallBusinessAccounting;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Sdk
{
    [ComVisible(true)]
    [Guid("4C4BAC24-BE33-4343-8D7C-A217E61D6BDA")]
    public interface IPrirorioCompanyTax : IPrirorioBaseChildEntity
    {
        #region Native Data Members
        int CompanyTaxID { get; }

        IPrirorioJurisdiction Jurisdiction { get; }

        IPrirorioTaxType TaxType { get; }

        PrirorioTaxDepositFrequency DepositFrequency { get; }

        string IdentificationNumber { get; }

        /// <summary>
        /// The check digit is a separate string from IdentificationNumber.
        /// </summary>
        string IdentificationNumberCheckDigit { get; }

        IPrirorioCompany Company { get; }

        #endregion
    }

    /// <summary>
    /// Federal taxes add no members to the common company tax.
    /// </summary>
    [ComVisible(true)]
    [Guid("D00152FA-A197-4EBF-A99B-D4B0D129EB3C")]
    public interface IPrirorioCompanyFederalTax : IPrirorioCompanyTax
    {
    }

    [ComVisible(true)]
    [Guid("FC4FDE6E-EF0B-46c0-B06E-35752E2B92D1")]
    public interface IPrirorioCompanyStateTax : IPrirorioCompanyTax
    {
        /// <summary>
        /// Experience rates belong to the state tax only and are reached through their own view.
        /// </summary>
        IPrirorioExperienceRateView ExperienceRates { get; }
    }

    /// <summary>
    /// Local taxes add no members to the common company tax.
    /// </summary>
    [ComVisible(true)]
    [Guid("1A595D1F-EA5A-4CE8-B89F-E7CBA42E71F3")]
    public interface IPrirorioCompanyLocalTax : IPrirorioCompanyTax
    {
    }

    [ComVisible(true)]
    [Guid("71A7FAF1-23AB-4eaa-8F5F-D969F342AC0E")]
    public interface IPrirorioCompanyTaxView : IPrirorioBaseChildView
    {
        IPrirorioCompanyFederalTax GetFederalTax(DataRow row);

        IPrirorioCompanyFederalTax GetFederalTax(int primaryKey);

        IPrirorioCompanyStateTax GetStateTax(DataRow row);

        IPrirorioCompanyStateTax GetStateTax(int primaryKey);

        IPrirorioCompanyLocalTax GetLocalTax(DataRow row);

        IPrirorioCompanyLocalTax GetLocalTax(int primaryKey);

        /// <summary>
        /// The generic getters return the common interface, for callers that do not need a
        /// level-specific type.
        /// </summary>
        IPrirorioCompanyTax GetCompanyTax(DataRow row);

        IPrirorioCompanyTax GetCompanyTax(int primaryKey);
    }

}
