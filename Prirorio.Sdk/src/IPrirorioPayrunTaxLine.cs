/*
 * Describes one tax line of a pay run as a read-only COM contract. It combines the shared pay-run
 * line members with tax data such as jurisdiction, tax type, wage bases and the company and
 * employee tax setup.
 */
namespace Prirorio.Sdk
{
    using System;
    using System.Runtime.InteropServices;
    using Prirorio.Office.SmallBusinessAccounting;
    using Microsoft.BusinessSolutions.SmallBusinessAccounting;

    [ComVisible(true), Guid("6B235741-6EE6-4563-A40D-584477E953CE")]
    public interface IPrirorioPayrunTaxLine : 
        IPrirorioPayrunLine,
        IPrirorioBaseChildEntity,
        IExternalChildEntityV2
        
    {
        bool EmployerPaid { get; }
        IPrirorioJurisdiction Jurisdiction { get; }
        IPrirorioTaxType TaxType { get; }
        decimal SubjectToWage { get; }
        decimal TaxableWage { get; }
        bool ThirdPartySickPay { get; }

        decimal UncollectedAmount { get; }
        bool RecalcRecovery { get; }
        IPrirorioEmployeeJurisdiction EmployeeJurisdiction { get; }
        IPrirorioCompanyTax CompanyTax { get; }

        /// <summary>
        /// General-ledger transactions for this tax line, returned through the same view type the
        /// summary line uses.
        /// </summary>
        IPrirorioGLTransView GLTransactions { get; }
    }
}
