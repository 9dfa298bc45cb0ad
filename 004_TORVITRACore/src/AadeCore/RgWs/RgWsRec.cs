/*
 * Holds one business registry record (tax number, tax office, names, address, dates, flags and
 * activity list) and derives classification codes and Greek display text from it. BC comes from
 * INiFlagDescr. BizCat1 uses INiFlagDescr and the activity codes, BizCat2 combines BC with
 * BizCat1, and Bcat uses BC, the activity count and FirmFlagDescr. KathestosFPA and AfmActice then
 * read Bcat. AgrotisAttr and EleoAttr test activity codes. ToStr assembles all of these into a
 * multi-line report. Nothing is cached, so every member recomputes from the current properties and
 * BizActivities.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using TORVITRA.Core.Biz;
using TORVITRA.Core.Biz.BizTypes;
using TORVITRA.Core.Generics;

/*
        Η υπηρεσία RgWsPublicBasicRt επιστρέφει το βασικό μητρώο επιχείρησης
        Παρόμοια και με το "ΒΑΣΙΚΑ ΣΤΟΙΧΕΙΑ ΜΗΤΡΩΟΥ ΕΠΙΧΕΙΡΗΣΗΣ"
        https://www1.gsis.gr/wsaade/RgWsPublic/RgWsPublic?WSDL
*/

namespace TORVITRA.Core.AadeCore.RgWs
{
        /*
<xs:complexType name="rgWsPublicFirmActi">
        <xs:all>
                <xs:element minOccurs="0" name="firmActiCode" type="xs:decimal"/>
                <xs:element minOccurs="0" name="firmActiDescr" type="xs:string"/>
                <xs:element minOccurs="0" name="firmActiKindDescr" type="xs:string"/>
                <xs:element minOccurs="0" name="firmActiKind" type="xs:string"/>
        </xs:all>
</xs:complexType>

Out: rgWsPublicBasicRtnType.xsd
<!-- Complex Types -->
<xs:complexType name="rgWsPublicFirmActPar">
	<xs:all>
		<xs:element name="afmCalledBy" type="xs:string"/>
		<xs:element name="afmCalledFor" type="stypes:RgWsAFMType"/>
	</xs:all>
</xs:complexType>

<xs:complexType name="rgWsPublicFirmActType">
	<xs:sequence>
		<xs:element name="basicRecords" type="types:rgWsPublicBasicFirmActiType"/>
	</xs:sequence>
</xs:complexType>

<xs:complexType name="rgWsPublicBasicFirmActiType">
	<xs:all>
		<xs:element  name="afmCalledFor" type="stypes:RgWsAFMType"/>
		<xs:element  name="arFPAPegas" type="xs:string"/>
		<xs:element  name="commerTitle" type="xs:string"/>
		<xs:element  name="deactivationFlag" type="xs:string"/>
		<xs:element  name="deactivationFlagDescr" type="xs:string"/>
		<xs:element  name="doyDescr" type="xs:string"/>
		<xs:element  name="epwnimia" type="xs:string"/>
		<xs:element  name="fpaFlag" type="xs:string"/>
		<xs:element  name="fpaFlagDescr" type="xs:string"/>
		<xs:element  name="iNiFlagDescr" type="xs:string"/>
		<xs:element  name="postalAddress" type="xs:string"/>
		<xs:element  name="postalAddressNo" type="xs:string"/>
		<xs:element  name="postalZipCode" type="xs:string"/>
		<xs:element  name="postalAreaDescription" type="xs:string"/>
		<xs:element  name="registDate" type="xs:date"/>
		<xs:element  name="stopDate" type="xs:string"/>
	</xs:all>
</xs:complexType>		
	*/

        [Serializable]
        public sealed class RgWsRec
        {
                #region ReadOnly Fields

                /// <summary>
                /// The list instance cannot be replaced, but its contents can; most classifications
                /// below read it. An empty list gives Bc101 for "ΦΠ" records and can make Bcat
                /// return Bs98.
                /// </summary>
                public readonly List<BizActivityRec> BizActivities = new List<BizActivityRec>();

                #endregion

                #region Methods

                /// <summary>
                /// Exact string comparison: only "ΦΠ" gives Bc91, and any other value, null
                /// included, gives Bc92.
                /// </summary>
                public Bcats BC => INiFlagDescr == "ΦΠ" ? Bcats.Bc91 : Bcats.Bc92;

                /// <summary>
                /// For "ΦΠ": no activities gives Bc101, exactly one activity with code 1000000
                /// gives Bc102, and anything else gives Bc103. For other records: any code 84111000
                /// gives Bc105, otherwise Bc103. For example, a "ΦΠ" record with activities 1000000
                /// and 1500000 gets Bc103.
                /// </summary>
                public BizCats BizCat1()
                {
                        var result = INiFlagDescr == "ΦΠ"
                                ? BizActivities.Count == 0
                                        ? BizCats.Bc101
                                        : BizActivities.Count == 1 && BizActivities.Any(x => x.Code == 1000000)
                                                ? BizCats.Bc102
                                                : BizCats.Bc103
                                : BizActivities.Any(x => x.Code == 84111000)
                                        ? BizCats.Bc105
                                        : BizCats.Bc103;

                        return result;
                }

                /// <summary>
                /// For Bc91, passes whether BizCat1 is Bc101 as InsPrefix's last argument along
                /// with the "ΠΡΩΗΝ" prefix. For Bc92, BizCat1 can only be Bc103 or Bc105, since its
                /// other results need "ΦΠ", so the empty default there is not hit.
                /// </summary>
                public string BizCat2() =>
                        BC switch
                        {
                                Bcats.Bc91 => StrTools.InsPrefix("ΕΠΙΤΗΔΕΥΜΑΤΙΑΣ", "ΠΡΩΗΝ", " ", false, BizCat1() == BizCats.Bc101),
                                Bcats.Bc92 => BizCat1() switch
                                {
                                        BizCats.Bc103 => "ΕΠΙΧΕΙΡΗΣΗ",
                                        BizCats.Bc105 => "ΔΗΜΟΣΙΟ",
                                        _ => ""
                                },
                                _ => ""
                        };

                /// <summary>
                /// Tests run in order and the first match wins. Exact comparisons come before
                /// substring searches, so a status that equals "ΑΕ" never reaches the InStr tests.
                /// Returns null when nothing matches.
                /// </summary>
                public BizTipos? BizTipo()
                {
                        var s = LegalStatusDescr;

                        // Bt401 needs both FirmFlagDescr equal to "ΕΠΙΤΗΔΕΥΜΑΤΙΑΣ" and s passing
                        // nvs(); otherwise the legal-status tests below still run.
                        if (FirmFlagDescr == "ΕΠΙΤΗΔΕΥΜΑΤΙΑΣ") if (s.nvs()) return BizTipos.Bt401;

                        if (StrTools.AreEqual(s, "ΟΕ")) return BizTipos.Bt402;
                        if (StrTools.AreEqual(s, "ΕΕ")) return BizTipos.Bt403;
                        if (StrTools.AreEqual(s, "ΜΟΝΟΠΡΟΣ ΙΔΙΩΤΙΚΗ ΚΕΦΑΛΑΙΟΥΧΙΚΗ ΕΤΑΙΡΕΙΑ")) return BizTipos.Bt404;
                        if (StrTools.AreEqual(s, "ΙΔΙΩΤΙΚΗ ΚΕΦΑΛΑΙΟΥΧΙΚΗ ΕΤΑΙΡΕΙΑ")) return BizTipos.Bt404;
                        if (StrTools.AreEqual(s, "ΕΠΕ ΜΟΝΟΠΡΟΣΩΠΗ")) return BizTipos.Bt405;
                        if (StrTools.AreEqual(s, "ΕΠΕ")) return BizTipos.Bt405;
                        if (StrTools.AreEqual(s, "ΑΕ")) return BizTipos.Bt406;
                        // Order decides overlaps: "ΚΟΙΝΟΠΡΑΞΙΑ" is checked before "ΚΟΙΝΩΝΙΑ", and
                        // "ΔΗΜΟΣΙ" before "ΔΗΜΟΤ" and "ΟΤΑ". A status containing several keywords
                        // gets the earliest one's type.
                        if (StrTools.InStr(s, "ΚΟΙΝΟΠΡΑΞΙΑ") > 0) return BizTipos.Bt407;
                        if (StrTools.InStr(s, "ΚΟΙΝΩΝΙΑ") > 0) return BizTipos.Bt408;
                        if (StrTools.InStr(s, "ΣΥΝΕΤΑΙΡΙΣΜΟΣ") > 0) return BizTipos.Bt409;
                        if (StrTools.InStr(s, "ΣΩΜΑΤΕΙΟ") > 0) return BizTipos.Bt410;
                        if (StrTools.InStr(s, "ΔΗΜΟΣΙ") > 0) return BizTipos.Bt411;
                        if (StrTools.InStr(s, "ΔΗΜΟΤ") > 0) return BizTipos.Bt412;
                        if (StrTools.InStr(s, "ΟΤΑ") > 0) return BizTipos.Bt412;
                        return StrTools.InStr(s, "ΙΔΡΥΜΑ") > 0 ? BizTipos.Bt418 : null;
                }

                /// <summary>
                /// Bs98 only when the record is not "ΦΠ", has no activities, and FirmFlagDescr is
                /// exactly "ΠΡΩΗΝ ΕΠΙΤΗΔΕΥΜΑΤΙΑΣ"; every other case is Bs97. KathestosFPA and
                /// AfmActice depend on this.
                /// </summary>
                public Bstatus Bcat() =>
                        BC == Bcats.Bc92
                        && BizActivities.Count == 0
                        && FirmFlagDescr is "ΠΡΩΗΝ ΕΠΙΤΗΔΕΥΜΑΤΙΑΣ" ? Bstatus.Bs98 : Bstatus.Bs97;

                /// <summary>
                /// Empty when NormalVatSystem fails vs() or Bcat is Bs98. Otherwise "Y" selects the
                /// first text, and any other value selects "ΑΠΑΛΛΑΓΗ".
                /// </summary>
                public string KathestosFPA() => !NormalVatSystem.vs() || Bcat() != Bstatus.Bs97
                        ? ""
                        : "Καθεστώς Φ.Π.Α.: " + (NormalVatSystem == "Y" ? "KANONIKO" : "ΑΠΑΛΛΑΓΗ");


                /// <summary>
                /// Returns -1 when code 1000000 appears among more than one activity (e.g.
                /// {1000000, 1500000}). Returns 2 when 1000000 is present otherwise. Returns 1 when
                /// ArgoBizActivities matches, and 0 for everything else. The 1000000 checks must
                /// stay first, or a mixed list would be classed as 1.
                /// </summary>
                public short AgrotisAttr()
                {
                        if (BizActivities.Any(x => x.Code == 1000000) && BizActivities.Count > 1) return -1;
                        if (BizActivities.Any(x => x.Code == 1000000)) return 2;
                        return ArgoBizActivities ? (short)1 : (short)0;
                }

                /// <summary>
                /// The switch binds to AgrotisAttr() alone, so each case is the suffix appended to
                /// "Αγρότης"; the "_" case covers values AgrotisAttr does not return.
                /// </summary>
                public string AgrotisAttrToStr() =>
                        "Αγρότης" + AgrotisAttr() switch
                        {
                                -1 => ": Ο ΚΑΔ 1000000 συνυπάρχει με άλλους ΚΑΔ",
                                2 => ", ΝΑΙ, ειδικό καθεστώς χωρίς ΦΠΑ",
                                1 => ", ΝΑΙ, κανονικό ΦΠΑ",
                                0 => ": ΟΧΙ",
                                _ => ": *"
                        };

                /// <summary>
                /// Shared by AgrotisAttr and by option 0 of EleoAttr: true when any code falls in
                /// IsBtwn(1000001, 1399999) or equals 1500000.
                /// </summary>
                bool ArgoBizActivities =>
                        BizActivities.Any(x => x.Code.IsBtwn(1000001, 1399999) || x.Code == 1500000);

                /// <summary>
                /// Handles code 1000000 as AgrotisAttr does, returning -1 or 3. EleoAttrOpt then
                /// picks which codes count: 0 reuses ArgoBizActivities, 1 means 1260000–1261999 or
                /// 1500000, 2 means that range only, and 3 means only 1261200; a match returns 1.
                /// With no match, or an option above 3, "ΦΠ" records get 2 and others 0. For
                /// example, option 3 with activity 1261100 on a "ΦΠ" record returns 2.
                /// </summary>
                public short EleoAttr()
                {
                        if (BizActivities.Any(x => x.Code == 1000000) && BizActivities.Count > 1) return -1;
                        if (BizActivities.Any(x => x.Code == 1000000)) return 3;

                        switch (EleoAttrOpt)
                        {
                                case 0:
                                        if (ArgoBizActivities) return 1;
                                        break;
                                case 1:
                                        if (BizActivities.Any(x => x.Code.IsBtwn(1260000, 1261999) || x.Code == 1500000)) return 1;
                                        break;
                                case 2:
                                        if (BizActivities.Any(x => x.Code.IsBtwn(1260000, 1261999))) return 1;
                                        break;
                                case 3:
                                        if (BizActivities.Any(x => x.Code == 1261200)) return 1;
                                        break;
                        }

                        return INiFlagDescr == "ΦΠ" ? (short)2 : (short)0;
                }

                /// <summary>
                /// As in AgrotisAttrToStr, the switch picks only the suffix appended to
                /// "Ελαιοπαραγωγός".
                /// </summary>
                public string EleoAttrToStr() =>
                        "Ελαιοπαραγωγός" + EleoAttr() switch
                        {
                                -1 => ": Ο ΚΑΔ 1000000 συνυπάρχει με άλλους ΚΑΔ",
                                3 => ", ΕΙΔΙΚΟ ΚΑΘΕΣΤΩΣ (ΧΩΡΙΣ ΦΠΑ)",
                                1 => ", ΚΑΝΟΝΙΚΑ (ΜΕ ΦΠΑ)",
                                2 => ", ΙΔΙΩΤΙΚΑ",
                                0 => ": ΟΧΙ",
                                _ => ": *"
                        };

                /// <summary>
                /// s is computed up front and serves as the fallback on both paths.
                /// </summary>
                public string Bshort()
                {
                        var s = AcronymTools.EpnFixAcronym(PureEPN);

                        // For "ΦΠ" names with exactly three space-separated parts, rebuilds them
                        // as part 1, the first character of part 3, then part 2. This path skips
                        // EpnFixAcronym; any other part count returns s.
                        if (INiFlagDescr == "ΦΠ"
                        ) return StrTools.CountArgs(PureEPN, " ") != 3
                                ? s
                                : StrTools.GetArg(PureEPN, 1, " ") + " " + StrTools.Left(StrTools.GetArg(PureEPN, 3, " "), 1) + " " + StrTools.GetArg(PureEPN, 2, " ");

                        // Other records prefer the acronym-fixed commercial title and fall back to
                        // the acronym-fixed PureEPN.
                        return !CommerTitle.vs() ? s : AcronymTools.EpnFixAcronym(CommerTitle);
                }

                #endregion

                #region Properties

                public string AFM { get; set; }
                public string DOY { get; set; }
                public string DOYdescr { get; set; }
                public string INiFlagDescr { get; set; }

                public bool IsHumman { get; set; }

                public string DeactivationFlag { get; set; }

                public string DeactivationFlagDescr { get; set; }
                public bool IsActive { get; set; }

                /// <remarks>N = apall or Y =normal</remarks>
                public string NormalVatSystem { get; set; }

                public string FirmFlagDescr { get; set; }

                /// <summary>
                /// Excluded from XML, so a record read back by XmlSerializer has PureEPN null, and
                /// Bshort then works from that.
                /// </summary>
                [XmlIgnore] public string PureEPN { get; set; }
                public string EPN { get; set; }
                public string CommerTitle { get; set; }
                public string LegalStatusDescr { get; set; }
                public string PostalAddress { get; set; }
                public string PostalAddressNo { get; set; }
                public string PostalZipCode { get; set; }
                public string PostalAreaDescription { get; set; }
                public DateTime? RegistDate { get; set; }
                public DateTime? StopDate { get; set; }

                /// <summary>
                /// Shown only for records that are not "ΦΠ" and have a commercial title.
                /// </summary>
                public string CommercialTitle => CommerTitle.vs() && BC == Bcats.Bc92 ? "Διακρ. τίτλος: " + AcronymTools.EpnFixAcronym(CommerTitle, false) : "";
                public string RegistDateStr => RegistDate != null ? "Έναρξη: " + RegistDate.ToStd() : "";
                /// <summary>
                /// When Bcat is Bs98, passes true to InsPrefix with the "ΑΝ" prefix and an empty
                /// separator.
                /// </summary>
                public string AfmActice => "ΑΦΜ " + StrTools.InsPrefix("ΕΝΕΡΓΟΣ", "ΑΝ", "", false, Bcat() == Bstatus.Bs98);

                /// <summary>
                /// Selects the code set EleoAttr tests; values 0 to 3 have meaning there, and 0 is
                /// the default.
                /// </summary>
                public byte EleoAttrOpt { get; set; }

                /// <summary>
                /// Builds the report top-down: header, name, address lines only when present, tax
                /// number, then classifications, start date and active status.
                /// </summary>
                public string ToStr()
                {
                        var sb = new StringBuilder();

                        sb.AppendLine("Βασικά στοιχεία μητρώου επιχείρησης / επιτηδευματία από το Taxis - ΤΩΡΑ");
                        sb.AppendLine();
                        sb.AppendLine(EPN);

                        if (PostalAddress.vs() || PostalAddressNo.vs()) sb.AppendLine((PostalAddress + " " + PostalAddressNo).Trimx());
                        if (PostalAreaDescription.vs() || PostalZipCode.vs()) sb.AppendLine((PostalAreaDescription + "  " + PostalZipCode).Trimx());
                        sb.AppendLine("ΑΦΜ: " + AFM);
                        sb.AppendLine();
                        // A null flag still produces an empty line, keeping the block layout.
                        sb.AppendLine(INiFlagDescr ?? "");
                        if (BizCat2().vs()) sb.AppendLine(BizCat2());
                        if (CommerTitle.vs()) sb.AppendLine(CommerTitle);
                        if (LegalStatusDescr.vs()) sb.AppendLine(LegalStatusDescr ?? "");

                        // Both lines are always appended; RegistDateStr is empty when RegistDate
                        // is null, leaving a blank line.
                        sb.AppendLine(RegistDateStr);
                        sb.AppendLine(AfmActice);

                        if (KathestosFPA().vs()) sb.AppendLine(KathestosFPA());

                        // Omits the farmer line for 0; the olive line below omits only 0. Each is
                        // prefixed with "\r\n", so a blank line precedes it.
                        if (AgrotisAttr().IsIn<short>(-1, 1, 2)) sb.AppendLine("\r\n" + AgrotisAttrToStr());
                        if (EleoAttr().IsIn<short>(-1, 1, 2, 3)) sb.AppendLine("\r\n" + EleoAttrToStr());


                        // With no activities the report ends here, with no activity block or
                        // count.
                        if (BizActivities.Count == 0) return sb.ToStr();

                        sb.AppendLine();
                        // Activities are sorted by Kind, then Code, and each is written as "code
                        // description".
                        sb.Append(BizActivities
                                .OrderBy(x => x.Kind)
                                .ThenBy(x => x.Code)
                                .Select(x => x.Code + " " + x.Descr)
                                .ToStrs());

                        // The count footer appears only for two or more activities; the leading
                        // "\r\n\r\n" separates it from the list.
                        if (BizActivities.Count > 1) sb.AppendLine($"{"\r\n\r\n"}Πλήθος ΚΑΔ: {BizActivities.Count}");
                        return sb.ToStr();
                }

                #endregion
        }
}
