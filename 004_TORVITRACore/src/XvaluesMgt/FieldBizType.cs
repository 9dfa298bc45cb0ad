/*
 * Defines a closed set of field business types as static instances of a sealed class, each holding
 * its name string. Each instance registers itself in a shared static list as it is built, and
 * GetBizType searches that list by name. Fixed groupings sort the types into text, integer,
 * decimal, percent, date and composite kinds. The Is* predicates and DefByBizType read those
 * groupings to decide how a field's value is treated and what default it gets.
 */
using TORVITRA.Core.Generics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORVITRA.Core.XvaluesMgt
{
    /// <summary>
    /// The enumeration-type values from all possible biztypes within xva
    /// </summary>
    public sealed class FieldBizType
    {
        #region [1.1 List of BizTypes]
        /// <summary>
        /// Static fields initialize in declaration order, so the lookup list fills in this order;
        /// because these are the only instances, comparing two types with == compares identity.
        /// </summary>
        public static readonly FieldBizType ADT = new("ADT");
        public static readonly FieldBizType AliasName = new("AliasName");
        public static readonly FieldBizType BizCat = new("BizCat");
        public static readonly FieldBizType BizGroup = new("BizGroup");
        public static readonly FieldBizType BizTipo = new("BizTipo");
        public static readonly FieldBizType BizTitle = new("BizTitle");
        public static readonly FieldBizType BrowseFile = new("BrowseFile");
        public static readonly FieldBizType BrowseFolder = new("BrowseFolder");
        public static readonly FieldBizType ChkList = new("ChkList");
        public static readonly FieldBizType CoefPercent = new("CoefPercent");
        public static readonly FieldBizType Email = new("Email");
        public static readonly FieldBizType EuroDate = new("EuroDate");
        public static readonly FieldBizType EuroYear = new("EuroYear");
        public static readonly FieldBizType Evaluate = new("Evaluate");
        public static readonly FieldBizType FatherFirstName = new("FatherFirstName");
        public static readonly FieldBizType FatherSurName = new("FatherSurName");
        public static readonly FieldBizType Fax = new("Fax");
        public static readonly FieldBizType FirstName = new("FirstName");
        public static readonly FieldBizType LogAddress = new("LogAddress");
        public static readonly FieldBizType LogArea = new("LogArea");
        public static readonly FieldBizType LogName = new("LogName");
        public static readonly FieldBizType LogTown = new("LogTown");
        public static readonly FieldBizType LogZipcode = new("LogZipcode");
        public static readonly FieldBizType Lookup = new("Lookup");
        public static readonly FieldBizType MainAddress = new("MainAddress");
        public static readonly FieldBizType MainArea = new("MainArea");
        public static readonly FieldBizType MainCountry = new("MainCountry");
        public static readonly FieldBizType MainTown = new("MainTown");
        public static readonly FieldBizType MainZipcode = new("MainZipcode");
        public static readonly FieldBizType Mobile = new("Mobile");
        public static readonly FieldBizType MotherFirstName = new("MotherFirstName");
        public static readonly FieldBizType MotherSurName = new("MotherSurName");
        public static readonly FieldBizType Password = new("Password");
        public static readonly FieldBizType PasswordRev = new("PasswordRev");
        public static readonly FieldBizType PlainDate = new("PlainDate");
        public static readonly FieldBizType PlainDecimal = new("PlainDecimal");
        public static readonly FieldBizType PlainNatural = new("PlainNatural");
        public static readonly FieldBizType PlainPercent = new("PlainPercent");
        public static readonly FieldBizType PlainText = new("PlainText");
        public static readonly FieldBizType PlainMemo = new("PlainMemo");
        public static readonly FieldBizType PlainYear = new("PlainYear");
        public static readonly FieldBizType PlainZnatural = new("PlainZnatural");
        public static readonly FieldBizType Query = new("Query");
        public static readonly FieldBizType SurName = new("SurName");
        public static readonly FieldBizType ValueList = new("ValueList");
        public static readonly FieldBizType VatNo = new("VatNo");
        public static readonly FieldBizType Voice = new("Voice");
        public static readonly FieldBizType Web = new("Web");
        public static readonly FieldBizType YesNo = new("YesNo");
        #endregion List of BizTypes]
    
        /// <summary>
        /// Exposes the name given to the constructor, the same string GetBizType matches against.
        /// </summary>
        public string ToStr => BizType;
        private string BizType { get; }

        /// <summary>
        /// Has no initializer because the field initializers above run first and each constructor
        /// creates the list on demand; an initializer here would run after them and replace the
        /// filled list.
        /// </summary>
        static List<FieldBizType> BizTypes { get; set; }

        // txt fields .. 
        private static IEnumerable<FieldBizType> AllTxts => new[] { ADT, AliasName, BizGroup, BizTitle, Email, Fax, LogAddress, LogName, MainAddress, Mobile, PlainText, Voice, Web };
     
        // int fields
        private static IEnumerable<FieldBizType> AllInts => new[] { EuroYear, PlainNatural, PlainYear, PlainZnatural };

        // dec fields
        private static IEnumerable<FieldBizType> AllDecs => new[] { PlainDecimal };

        // prc fields
        private static IEnumerable<FieldBizType> AllPrcs => new[] { CoefPercent, PlainPercent };
 
        // date fields
        private static IEnumerable<FieldBizType> AllDates => new[] { PlainDate, EuroDate };

        // composite (more or less lookup) fields
        private static IEnumerable<FieldBizType> AllComposites => new[] { BizCat, BizTipo, Evaluate, MainCountry, Query, ValueList };

        // considered the same as lookup for xvctrl lookup
        private static IEnumerable<FieldBizType> AllAsLookup => new[] { Lookup, FatherFirstName, FatherSurName, FirstName, LogArea, LogTown, LogZipcode, MainArea, MainTown, MainZipcode, MotherFirstName, MotherSurName, SurName, Voice };


        /// <summary>
        /// A type counts as text when it is in either the text group or the lookup-like group, so
        /// SurName and Voice both report true.
        /// </summary>
        public static bool IsTxt(FieldBizType bizType) => bizType.IsIn(AllTxts) || bizType.IsIn(AllAsLookup);
        public static bool IsInt(FieldBizType bizType) => bizType.IsIn(AllInts);
        public static bool IsDec(FieldBizType bizType) => bizType.IsIn(AllDecs);
        public static bool IsPrc(FieldBizType bizType) => bizType.IsIn(AllPrcs);
        /// <summary>
        /// YesNo counts as numeric unless incYesNo is false: IsNum(YesNo) is true but IsNum(YesNo,
        /// false) is false, while IsNum(PlainPercent) is true through the percent group.
        /// </summary>
        public static bool IsNum(FieldBizType bizType, bool incYesNo = true) => IsInt(bizType) || IsDec(bizType) || IsPrc(bizType) || (incYesNo && bizType == YesNo);
        public static bool IsDate(FieldBizType bizType) => bizType.IsIn(AllDates);
        public static bool IsComposite(FieldBizType bizType) => bizType.IsIn(AllComposites);


        /// <summary>
        /// Matches names with string ==, so the match is exact and case-sensitive; an unknown or
        /// differently cased name such as "plaintext", or a null name, yields null.
        /// </summary>
        public static FieldBizType GetBizType(string bizType) => BizTypes.FirstOrDefault(w => bizType == w.BizType);


        /// <summary>
        /// Numeric types default to "0" except the two year types, which default to the current
        /// year as text; non-numeric types give null. YesNo is numeric here, so it gets "0", while
        /// PlainText gets null.
        /// </summary>
        public static string DefByBizType(FieldBizType bizType) => IsNum(bizType) ? (bizType == PlainYear || bizType == EuroYear) ? DateTime.Now.Year.ToStr() : "0" : null;

        /// <summary>
        /// Private, so the static fields above are the only instances; each one appends itself to
        /// BizTypes, creating the list on the first call.
        /// </summary>
        private FieldBizType(string bizType)
        {
            this.BizType = bizType;
            if (BizTypes == null)
            {
                BizTypes = new List<FieldBizType>();
            }
            BizTypes.Add(this);
        }
    }
}
