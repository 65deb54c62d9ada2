/*
 * Holds one automatic-limit entry: an age, a decimal limit, and whether that limit is regular or
 * bonus. The properties are pass-through accessors with no checks.
 */
using System;
using System.Security.Permissions;

namespace FA2SBA.IXDEVOTypes
{
    /// <summary>
    /// With SecurityAction.Demand, the runtime stack walk requires callers to carry the strong name
    /// with this public key; others get a security exception.
    /// </summary>
    [StrongNameIdentityPermission(SecurityAction.Demand, PublicKey = "0024000004800000940000000602000000240000525341310004000001000100B5FC90E7027F67871E773A8FDE8938C81DD402BA65B9201D60593E96C492651E889CC13F1415EBB53FAC1131AE0BD333C5EE6021672D9718EA31A8AEBD0DA0072F25D87DBA6FC90FFD598ED4DA35E44C398C454307E8E33B8426143DAEC9F596836F97C8F74750E5975C64E2189F45DEF46B2A2B1247ADC3652BF5C308055DA9")]
    public struct FAAutoLimit
    {
        private int _Age;
        private decimal _Limit;
        /// <summary>
        /// A default struct has Age 0, Limit 0 and Type Reg_, because Reg_ is the zero value.
        /// </summary>
        private AutoLimitType _Type;
        public int Age
        {
            get { return this._Age; }
            set { this._Age = value; }
        }
        public decimal Limit
        {
            get { return this._Limit; }
            set { this._Limit = value; }
        }
        public AutoLimitType Type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }
    }
}
