/*
 * Holds a plain record of integer and decimal fields, plus two enums: one for treatment kinds and
 * one for a general-versus-farm selector. Nothing here reads or fills the record beyond zeroing
 * it.
 */
using FA2SBA.IXDEVOTypes;

namespace FA2SBA.APIs
{
    struct MethodItem
    {
        public int key;
        public int start;
        public int finish;
        
        public int method;
        
        public decimal life;
        public decimal ads;
        public decimal recpd;

        /// <summary>
        /// Sets every field to zero, the same state as default(MethodItem), so an instance can be
        /// reset in place.
        /// </summary>
        public void Initialize() 
        {
            key = 0; start = 0; finish = 0; method = 0;
            life = 0.0m;
            ads = 0.0m;
            recpd = 0.0m;
        }
    }

    /// <summary>
    /// Numbering starts at 1, so a zero default is not a named member.
    /// </summary>
    enum TreatmentType
    {
        TAX_ = 1,
        BOOK_ = 2,
        AMT_ = 3,
        STATE_ = 4,
        OTHER_ = 5,
        NoValue_ = 6
    }

    enum MLW_TYPE
    {
        GENERAL_MLW = 0,
        FARM_MLW = 1,
    }

}
