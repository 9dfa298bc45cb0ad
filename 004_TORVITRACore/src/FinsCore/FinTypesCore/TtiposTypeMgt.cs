/*
 * Converts the Ttipos document-type enum to and from short numbers and strings, gives each type a
 * Greek abbreviation or full title, and groups the types into named sets with membership tests.
 * Most conversions and tests come in a plain and a nullable overload; the nullable tests treat
 * null as not a member. Every set property builds a new collection on each read. DebitingTtipos
 * and TtiposList_myDATA are unions of the smaller sets, so editing a base set also changes them.
 * An optional except argument removes types from a set before the test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORVITRA.Core.Generics;
namespace TORVITRA.Core.FinsCore.FinTypesCore
{
    public static class TtiposTypeMgt {
        // Επιστρέφει Short
        public static short ToNum(this Ttipos ttipo) { return (short)ttipo; }
        /// <summary>
        /// Null stays null instead of becoming 0, so callers can tell a missing type from a numeric
        /// one.
        /// </summary>
        public static short? ToNum(this Ttipos? ttipo) {
            return (ttipo.HasValue ? (short?)ttipo.Value : null);
        }
        // Επιστρέφει String
        public static string ToStr(this Ttipos ttipo) { return ToNum(ttipo).ToStr(); }
        /// <summary>
        /// A null type gives an empty string, not "0".
        /// </summary>
        public static string ToStr(this Ttipos? ttipo) { return ttipo.HasValue ? ToNum(ttipo.Value).ToStr() : ""; }

        // Επιστρέφει Ttipo μέσω της εσωτερικής ToEnum()
        public static Ttipos ToTtipo(this short ttipo) { return ToX.ToEnum(ttipo, Ttipos.NONE); }

        // Επιστρέφει Nullable Ttipo -Τύπο που «δέχεται» null τιμές- μέσω της εσωτερικής ToEnum()
        public static Ttipos? ToTtipo(this short? ttipo) { return ttipo.ToEnum(Ttipos.NONE); }

        // Επιστρέφει τιμή -Ttipo- με default τιμή για NULL
        public static Ttipos ToTtipo(this short? ttipo, Ttipos nullTo) { return ToX.ToEnum(ttipo, nullTo); }

        /// <summary>
        /// A short that maps to no member falls back to Ttipos.NONE, which then goes through the
        /// same switch as every other value.
        /// </summary>
        public static string ToTxt(short ttipo, bool shrt = true) { return ToTxt(ToX.ToEnum(ttipo, Ttipos.NONE), shrt); }
        /// <summary>
        /// Casting to the nullable type sends all three ToTxt overloads to one switch, so a new
        /// type needs only one new case.
        /// </summary>
        public static string ToTxt(this Ttipos ttipo, bool shrt = true) { return ToTxt((Ttipos?)ttipo, shrt); }
        /// <summary>
        /// With shrt true (the default) the abbreviation is returned, otherwise the full title. For
        /// example, Tt319 gives "ΠΤ" or "ΠΙΣΤΩΤΙΚΟ ΤΙΜΟΛΟΓΙΟ". Null and any value without a case
        /// both give "?".
        /// </summary>
        public static string ToTxt(this Ttipos? ttipo, bool shrt = true) {
            if (ttipo == null) return "?";
            switch (ttipo) {
                case Ttipos.Tt301: return shrt ? "ΤΠΥ" : "ΤΙΜΟΛΟΓΙΟ ΠΑΡΟΧΗΣ ΥΠΗΡΕΣΙΩΝ";
                case Ttipos.Tt302: return shrt ? "ΔΑ-ΤΠ" : "ΔΕΛΤΙΟ ΑΠΟΣΤΟΛΗΣ - ΤΙΜΟΛΟΓΙΟ ΠΩΛΗΣΗΣ";
                case Ttipos.Tt303: return shrt ? "ΔΑ" : "ΔΕΛΤΙΟ ΑΠΟΣΤΟΛΗΣ";
                case Ttipos.Tt304: return shrt ? "ΑΛΠ" : "ΑΠΟΔΕΙΞΗ ΛΙΑΝΙΚΗΣ ΠΩΛΗΣΗΣ";
                case Ttipos.Tt305: return shrt ? "ΑΠΥ" : "ΑΠΟΔΕΙΞΗ ΠΑΡΟΧΗΣ ΥΠΗΡΕΣΙΩΝ";
                case Ttipos.Tt306: return shrt ? "ΤΠ" : "ΤΙΜΟΛΟΓΙΟ ΠΩΛΗΣΗΣ";
                case Ttipos.Tt307: return shrt ? "ΔΑ-ΑΛΠ" : "ΔΕΛΤΙΟ ΑΠΟΣΤΟΛΗΣ - ΑΠΟΔΕΙΞΗ ΛΙΑΝΙΚΗΣ ΠΩΛΗΣΗΣ";
                case Ttipos.Tt308: return shrt ? "ΗΔΖ" : "ΗΜΕΡΗΣΙΟ ΔΕΛΤΙΟ Ζ ΤΑΜΕΙΑΚΗΣ ΜΗΧΑΝΗΣ";
                case Ttipos.Tt309: return shrt ? "ΔΑ-ΤΠΥ" : "ΔΕΛΤΙΟ ΑΠΟΣΤΟΛΗΣ - ΤΙΜΟΛΟΓΙΟ ΠΑΡΟΧΗΣ ΥΠΗΡΕΣΙΩΝ";
                case Ttipos.Tt310: return shrt ? "ΤΑΥ" : "ΤΙΜΟΛΟΓΙΟ (ΑΥΤΟΤΙΜΟΛΟΓΗΣΗ)";
                case Ttipos.Tt311: return shrt ? "ΤΚΤ" : "ΤΙΤΛΟΣ ΚΤΗΣΗΣ";
                case Ttipos.Tt312: return shrt ? "ΕΙΔΕΣ" : "ΕΙΔΙΚΟ ΣΤΟΙΧΕΙΟ (ΕΣΟΔΟ)";
                // The short code "ΔΑ" is shared with Tt303, so an abbreviation cannot be mapped
                // back to one type. Only the long titles tell the two apart.
                case Ttipos.Tt313: return shrt ? "ΔΑ" : "ΔΕΛΤΙΟ ΑΠΟΣΤΟΛΗΣ (ΤΡΙΤΩΝ)";
                case Ttipos.Tt317: return shrt ? "ΔΑ-ΠΤ" : "ΔΕΛΤΙΟ ΑΠΟΣΤΟΛΗΣ - ΠΙΣΤΩΤΙΚΟ ΤΙΜΟΛΟΓΙΟ";
                case Ttipos.Tt318: return shrt ? "ΑΕΠ" : "ΑΠΟΔΕΙΞΗ ΕΠΙΣΤΡΟΦΗΣ";
                case Ttipos.Tt319: return shrt ? "ΠΤ" : "ΠΙΣΤΩΤΙΚΟ ΤΙΜΟΛΟΓΙΟ";
                case Ttipos.Tt320: return shrt ? "ΑΤΥΠ" : "ΑΛΛΟΙ ΤΥΠΟΙ ΠΑΡΑΣΤΑΤΙΚΩΝ";
                case Ttipos.Tt321: return shrt ? "ΤΑΑΠ" : "ΤΙΜΟΛΟΓΙΟ ΑΓΟΡΑΣ ΑΓΡΟΤΙΚΩΝ ΠΡΟΪΟΝΤΩΝ";
                case Ttipos.Tt322: return shrt ? "ΔΑ-ΤΑΑΠ" : "ΔΕΛΤΙΟ ΑΠΟΣΤΟΛΗΣ - ΤΙΜΟΛΟΓΙΟ ΑΓΟΡΑΣ ΑΓΡΟΤΙΚΩΝ ΠΡΟΪΟΝΤΩΝ";
                case Ttipos.Tt323: return shrt ? "ΔΑ-ΤΠΥΕ" : "ΔΕΛΤΙΟ ΑΠΟΣΤΟΛΗΣ - ΤΙΜΟΛΟΓΙΟ ΠΑΡΟΧΗΣ ΥΠΗΡΕΣΙΩΝ (ΕΚΘΛΙΨΗ)";
                case Ttipos.Tt324: return shrt ? "ΤΠΥΕ" : "ΤΙΜΟΛΟΓΙΟ ΠΑΡΟΧΗΣ ΥΠΗΡΕΣΙΩΝ (ΕΚΘΛΙΨΗ)";
                case Ttipos.Tt325: return shrt ? "ΔΑ-ΑΠΥΕ" : "ΔΕΛΤΙΟ ΑΠΟΣΤΟΛΗΣ - ΑΠΟΔΕΙΞΗ ΠΑΡΟΧΗΣ ΥΠΗΡΕΣΙΩΝ (ΕΚΘΛΙΨΗ)";
                case Ttipos.Tt326: return shrt ? "ΑΠΥΕ" : "ΑΠΟΔΕΙΞΗ ΠΑΡΟΧΗΣ ΥΠΗΡΕΣΙΩΝ (ΕΚΘΛΙΨΗ)";
                case Ttipos.Tt327: return shrt ? "ΔΑ-ΑΛΠΘ" : "ΔΕΛΤΙΟ ΑΠΟΣΤΟΛΗΣ - ΑΠΟΔΕΙΞΗ ΛΙΑΝΙΚΗΣ ΠΩΛΗΣΗΣ ΠΕΤΡΕΛΑΙΟΥ ΕΣΩΤ ΚΑΥΣΗΣ";
                case Ttipos.Tt328: return shrt ? "ΑΛΠΘ" : "ΑΠΟΔΕΙΞΗ ΛΙΑΝΙΚΗΣ ΠΩΛΗΣΗΣ ΠΕΤΡΕΛΑΙΟΥ ΕΣΩΤΕΡΙΚΗΣ ΚΑΥΣΗΣ";
                case Ttipos.Tt329: return shrt ? "ΑΚΥ" : "ΕΙΔΙΚΟ ΑΚΥΡΩΤΙΚΟ ΣΤΟΙΧΕΙΟ";
                case Ttipos.Tt391: return shrt ? "ΑEM" : "ΑΠΟΔΕΙΞΗ ΕΙΣΠΡΑΞΗΣ ΜΕΤΡΗΤΩΝ";
                case Ttipos.Tt392: return shrt ? "ΠΛΑ" : "ΠΙΝΑΚΙΟ ΠΑΡΑΛΑΒΗΣ ΑΞΙΟΓΡΑΦΩΝ";
                case Ttipos.Tt393: return shrt ? "ΑΕΚ" : "ΑΠΟΔΕΙΞΗ ΕΙΣΠΡΑΞΗΣ";
                case Ttipos.Tt394: return shrt ? "ΑΠΜ" : "ΑΠΟΔΕΙΞΗ ΠΛΗΡΩΜΗΣ ΜΕΤΡΗΤΩΝ";
                case Ttipos.Tt395: return shrt ? "ΠΔΑ" : "ΠΙΝΑΚΙΟ ΠΑΡΑΔΟΣΗΣ ΑΞΙΟΓΡΑΦΩΝ";
                case Ttipos.Tt396: return shrt ? "ΑΠΚ" : "ΑΠΟΔΕΙΞΗ ΠΛΗΡΩΜΗΣ";
                case Ttipos.Tt397: return shrt ? "ΣΥΜ" : "ΑΠΟΔΕΙΞΗ ΣΥΜΨΗΦΙΣΜΟΥ";
                default: return "?";
            }
        }
        /// <summary>
        /// Starts from the abbreviation that ToTxt gives, or "?" for null. The series and a
        /// separating space are added only when tser passes the vs() check. tnum is appended
        /// unchanged at the end.
        /// </summary>
        public static string Czt(this Ttipos? ttipo, string tser, string tnum) {
            var t = ToTxt(ttipo);
            t = t.vs() ? t + " " : ToTxt(ttipo);
            return t + (tser.vs() ?  tser + " " : "") + tnum;
        }
        // ΤΙΜΟΛΟΓΙΟ ΠΩΛΗΣΗΣ ή ΤΙΜΟΛΟΓΙΟ ΠΑΡΟΧΗΣ ΥΠΗΡΕΣΙΩΝ 
        public static bool AsService(Ttipos? ttipo) { return ttipo?.IsIn(Ttipos.Tt301, Ttipos.Tt309, Ttipos.Tt310, Ttipos.Tt311, Ttipos.Tt324, Ttipos.Tt318, Ttipos.Tt323, Ttipos.Tt326, Ttipos.Tt305, Ttipos.Tt325) == true; }
        /// <summary>
        /// The product and service sets overlap: Tt310, Tt311 and Tt318 are in both, so one
        /// document can test true for both.
        /// </summary>
        public static bool AsProduct(Ttipos? ttipo) { return ttipo?.IsIn(Ttipos.Tt302, Ttipos.Tt303, Ttipos.Tt304, Ttipos.Tt307, Ttipos.Tt306, Ttipos.Tt310, Ttipos.Tt313, Ttipos.Tt311, Ttipos.Tt321, Ttipos.Tt322, Ttipos.Tt327, Ttipos.Tt328, Ttipos.Tt317, Ttipos.Tt318) == true; }

        // Παραστατικά διακίνησης
        public static bool IsTransportTtipo(Ttipos? ttipo) { return ttipo?.IsIn(Ttipos.Tt302, Ttipos.Tt303, Ttipos.Tt304, Ttipos.Tt307, Ttipos.Tt309, Ttipos.Tt313, Ttipos.Tt317, Ttipos.Tt322, Ttipos.Tt323, Ttipos.Tt325, Ttipos.Tt327) == true; }

        // Νομισματικά παραστατικά
        public static bool IsMonetTtipo(Ttipos? ttipo) {
            // Of the types ToTxt names, only Tt303, Tt313, Tt329 and the Tt391–Tt397 group are
            // left out of this set.
            return ttipo?.IsIn(Ttipos.Tt301, Ttipos.Tt302, Ttipos.Tt304, Ttipos.Tt305, Ttipos.Tt306, Ttipos.Tt307, Ttipos.Tt308, Ttipos.Tt309, Ttipos.Tt310, Ttipos.Tt311, Ttipos.Tt312, Ttipos.Tt317, Ttipos.Tt318,
            Ttipos.Tt319, Ttipos.Tt320, Ttipos.Tt321, Ttipos.Tt322, Ttipos.Tt323, Ttipos.Tt324, Ttipos.Tt325, Ttipos.Tt326, Ttipos.Tt327, Ttipos.Tt328) == true;
        }

        // Πιστωτικά, Τίτλοι Κτήσης, Aυτοτιμολόγηση και ΤΑΑΠ
        public static IEnumerable<Ttipos> DebitingTtipos => PistotikaTtipos.Union(TitlosKtisis).Union(SelfInvoicingTtipos).Union(TAAP);
        /// <summary>
        /// The union holds seven types: Tt317, Tt318, Tt319, Tt311, Tt310, Tt321 and Tt322. Union
        /// drops duplicates, so a type added to two base sets is counted once.
        /// </summary>
        public static bool IsDebiting(this Ttipos ttipo, IEnumerable<Ttipos> except = null) { return ttipo.IsIn(except == null ? DebitingTtipos : DebitingTtipos.Except(except)); }
        /// <summary>
        /// ttipo?.IsIn gives null for a null type, and comparing with true turns that into false.
        /// </summary>
        public static bool IsDebiting(this Ttipos? ttipo, IEnumerable<Ttipos> except = null) { return ttipo?.IsIn(except == null ? DebitingTtipos : DebitingTtipos.Except(except)) == true; }

        // Πιστωτικά
        public static IEnumerable<Ttipos> PistotikaTtipos => new List<Ttipos>() { Ttipos.Tt317, Ttipos.Tt318, Ttipos.Tt319 };
        /// <summary>
        /// except narrows the set before the test. For example, IsPistotika(Tt318, new[] { Tt318 })
        /// returns false, because only Tt317 and Tt319 remain.
        /// </summary>
        public static bool IsPistotika(this Ttipos ttipo, IEnumerable<Ttipos> except = null) { return ttipo.IsIn(except == null ? PistotikaTtipos : PistotikaTtipos.Except(except)); }
        public static bool IsPistotika(this Ttipos? ttipo, IEnumerable<Ttipos> except = null) { return ttipo?.IsIn(except == null ? PistotikaTtipos : PistotikaTtipos.Except(except)) == true; }

        // Aυτοτιμολόγηση
        public static IEnumerable<Ttipos> SelfInvoicingTtipos => new Ttipos[] { Ttipos.Tt310 };
        /// <summary>
        /// Unlike most tests here, this one has no this modifier, so it is called as a static
        /// method and not as an extension.
        /// </summary>
        public static bool IsSelfInvoicing(Ttipos ttipo) { return ttipo.IsIn(SelfInvoicingTtipos); }
        public static bool IsSelfInvoicing(Ttipos? ttipo) { return ttipo?.IsIn(SelfInvoicingTtipos) == true; }

        // Τιμολόγια αγοράς αγροτικών προϊόντων
        public static IEnumerable<Ttipos> TAAP => new Ttipos[] { Ttipos.Tt321, Ttipos.Tt322 };
        /// <summary>
        /// Tt321 and Tt322 are the agricultural-purchase types. Both also belong to DebitingTtipos
        /// through the union.
        /// </summary>
        public static bool IsTAAP(this Ttipos ttipo) { return ttipo.IsIn(TAAP); }
        public static bool IsTAAP(this Ttipos? ttipo) { return ttipo?.IsIn(TAAP) == true; }

        // Τίτλοι Κτήσης
        public static IEnumerable<Ttipos> TitlosKtisis => new Ttipos[] { Ttipos.Tt311 };
        /// <summary>
        /// Tt311 is the only acquisition-title type, and it also appears in the retail, myDATA,
        /// debiting, service and product sets.
        /// </summary>
        public static bool IsTitlosKtisis(this Ttipos ttipo) { return ttipo.IsIn(TitlosKtisis); }
        public static bool IsTitlosKtisis(this Ttipos? ttipo) { return ttipo?.IsIn(TitlosKtisis) == true; }

        // RETAIL Ttypes
        public static IEnumerable<Ttipos> RetailsTtipos => new Ttipos[] { Ttipos.Tt304,Ttipos.Tt305,Ttipos.Tt307,Ttipos.Tt311,Ttipos.Tt318,
            Ttipos.Tt325,Ttipos.Tt326,Ttipos.Tt327,Ttipos.Tt328 };
        /// <summary>
        /// The nine retail types can be narrowed with except in the same way as the credit set.
        /// </summary>
        public static bool IsRetail(this Ttipos ttipo, IEnumerable<Ttipos> except = null) { return ttipo.IsIn(except == null ? RetailsTtipos : RetailsTtipos.Except(except)); }
        public static bool IsRetail(this Ttipos? ttipo, IEnumerable<Ttipos> except = null) { return ttipo?.IsIn(except == null ? RetailsTtipos : RetailsTtipos.Except(except)) == true; }

        // ΑΑΔΕ myDATA Invoice Ttypes
        private static IEnumerable<Ttipos> BasicTtipos_myDATA => new Ttipos[] { Ttipos.Tt301,Ttipos.Tt302,Ttipos.Tt304,Ttipos.Tt305,Ttipos.Tt306,
            Ttipos.Tt307,Ttipos.Tt309,Ttipos.Tt310,Ttipos.Tt311,Ttipos.Tt312,Ttipos.Tt317,Ttipos.Tt318,Ttipos.Tt319,Ttipos.Tt321,Ttipos.Tt322,
            Ttipos.Tt323,Ttipos.Tt324,Ttipos.Tt325,Ttipos.Tt326,Ttipos.Tt327,Ttipos.Tt328 };
        /// <summary>
        /// Union keeps the basic list's order and then adds any retail types not already present.
        /// Every retail type is already in the basic list, so the result is the same 21 types.
        /// Tt303, Tt308, Tt313, Tt320, Tt329 and Tt391–Tt397 are not included.
        /// </summary>
        public static IEnumerable<Ttipos> TtiposList_myDATA => BasicTtipos_myDATA.Union(RetailsTtipos);
        /// <summary>
        /// Because the union is rebuilt on every call, this check always reflects the current
        /// contents of both lists.
        /// </summary>
        public static bool IsInvc_myDATA(Ttipos ttipo) { return ttipo.IsIn(TtiposList_myDATA); }
        public static bool IsInvc_myDATA(Ttipos? ttipo) { return ttipo?.IsIn(TtiposList_myDATA) == true; }
    }
}
