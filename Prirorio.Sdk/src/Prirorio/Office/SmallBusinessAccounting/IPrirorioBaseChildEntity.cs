using System;
using Prirorio.Sdk;
using System.Runtime.InteropServices;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;

namespace Prirorio.Office.SmallBusinessAccounting
{
    /// <summary>
    /// Child entities are reached through their owner's child views and carry no Guid identity
    /// of their own.
    /// </summary>
    [ComVisible(true)]
    [Guid("B42DBEE0-2FE6-4BC3-AAE0-C24EF76EE5C8")]
    public interface IPrirorioBaseChildEntity : IPrirorioBaseEntity, IExternalChildEntityV2
    {
    }
}
