using System;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;
using Prirorio.Office.SmallBusinessAccounting;
using System.Data;

namespace Prirorio.Sdk
{
    /// <summary>
    /// An employer experience rate, owned by one CompanyTax as a child entity. Because it is
    /// date-effective, one CompanyTax can hold several rates over time, each for its own span. Rate
    /// is a decimal and its scale, such as percent or fraction, is not fixed here.
    /// </summary>
    [ComVisible(true)]
    [Guid("CE3CCF01-7CC8-44bb-B64E-F233692C5AD3")]
    public interface IPrirorioExperienceRate
        : IPrirorioBaseChildEntity,
          IPrirorioDateEffectiveEntity
    {
        /// <summary>
        ///   The identifier of the experience rate object
        /// </summary>
        int ExperienceRateID { get;}
        /// <summary>
        ///   The Rate itself 
        /// </summary>    
        decimal Rate { get;}

        /// <summary>
        ///   The parent CompanyTax object to which this Experience rate belongs too
        /// </summary>
        IPrirorioCompanyTax CompanyTax { get;}
    }
    /// <summary>
    /// The view for the experience rate dataset
    /// </summary>
    [ComVisible(true)]
    [Guid("46126B1C-85C9-40d7-AE0C-E6A2268D8239")]
    public interface IPrirorioExperienceRateView : IPrirorioBaseChildView
    {
        /// <summary>
        /// Gets the experience rate from a data row
        /// </summary>
        /// <param name="row">The row</param>
        /// <returns>The instance as a experience rate object</returns>
        IPrirorioExperienceRate GetExperienceRate(DataRow row);
        /// <summary>
        /// Using the primary key, return a experience rate object mapped to 
        /// the corresponding record
        /// </summary>
        /// <param name="primaryKey">Experience rate ID</param>
        /// <returns>The object</returns>
        IPrirorioExperienceRate GetExperienceRate(int primaryKey);
    }
}
