using System.Security.Permissions;

namespace FA2SBA.IXDEVOTypes
  {
      #region TaxMethodType
      /// <summary>
      /// emumerator for legal depreciation method types
      /// </summary>
      public enum TaxMethodType
      {
          /// <summary>
          /// 125DB With Switch to StraightLine
          /// </summary>
          DB125toSL_ = 1,
          
          /// <summary>
          /// 150DB With Switch to StraightLine
          /// </summary>
          DB150toSL_ = 2,
          
          /// <summary>
          /// 200DB With Switch to StraightLine
          /// </summary>
          DB200toSL_ = 3,

          /// <summary>
          /// 125DB Without Switch to StraightLine
          /// </summary>
          DB125_ = 4,

          /// <summary>
          /// 150DB Without Switch to StraightLine
          /// </summary>
          DB150_ = 5,

          /// <summary>
          /// 200DB Without Switch to StraightLine
          /// </summary>
          DB200_ = 6,

          /// <summary>
          /// Explicit values start at one, so a zeroed field matches no method.
          /// </summary>
          StraightLine_ = 7,

          Ads150_ = 8,

          SLAds_ = 9,

          SLClassLife_ = 10,

          Acrs_ = 11,

          AcrsSL_ = 12,

          Land_ = 13,

          NoDep_ = 14
      }

      /// <summary>
      /// Values start at one, so zero matches no convention.
      /// </summary>
      public enum TaxConventionType
      {
          ActualMon_ = 1,
          ActualDays_ = 2,
          HalfYear_ = 3,
          FullMon_ = 4,
          MidMonth_ = 5,
          MidQtr_ = 6
      }

      /// <summary>
      /// Values start at one, so zero matches no system.
      /// </summary>
      public enum TaxSystemType
      {
          MACRS_ = 1,
          ACRS_ = 2,
          Other_ = 3,
          Amort_ = 4,
          S168F1_ = 5
      }

      public enum AutoLimitType 
      {
          /// <summary>
          /// Reg_ is zero, so a default FAAutoLimit is a regular limit.
          /// </summary>
          Reg_ = 0,
          Bonus_ = 1
      }

      internal enum SentinalValues
      {
          /// <summary>
          /// S168F1_ lies past this end marker, so loops that stop at TaxSystemEnd_ skip it.
          /// </summary>
          TaxSystemEnd_ = (int)TaxSystemType.Amort_ + 1,
          /// <summary>
          /// NoDep_ equals this end marker, so it falls inside a loop only if the bound is
          /// inclusive.
          /// </summary>
          TaxMethodEnd_ = (int)TaxMethodType.NoDep_,
          /// <summary>
          /// Ties the end marker to the last GOZone_JGTRRA member; adding members after
          /// SpcDepEnterpriseZoneRenewal_ leaves them outside the range.
          /// </summary>
          SpecialDeprTypeEnd_ = (int)GOZone_JGTRRA.SpcDepEnterpriseZoneRenewal_
      }

      /// <summary>
      /// limit types
      /// </summary>
      public enum LimitType : int
      {
          /// <summary>
          /// Total Dollar Amounts
          /// </summary>
          Dollar_,
          /// <summary>
          /// Total # of items
          /// </summary>
          Property_,
          /// <summary>
          /// Total Cost that must be less than Taxable Income
          /// </summary>
          Tax_
      }

      /// <summary>
      /// Values are implicit from zero, so SpcDepNoChoice_ is also the default.
      /// </summary>
      public enum GOZone_JGTRRA
      {
          SpcDepNoChoice_,
          SpcDepGOZone_,
          SpcDepLongProdPeriod_,
          SpcDepQualifiedLibertyZone_,
          SpcDepEnterpriseZoneRenewal_
      }
      #endregion
  }
