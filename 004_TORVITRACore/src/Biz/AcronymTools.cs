/*
 * Rewrites the legal-form part of a company name into one fixed acronym and, when asked, strips
 * it. EpnFixAcronym first repairs two spellings, then tries phrase groups in a fixed order, each
 * listing spelled-out, dotted, spaced and Latin-lettered variants for one acronym. The first group
 * whose ReplcByAcronym call reports a match (Item2) ends the search, and its text goes through
 * FixAcr. If nothing matches and cutting is requested, the name is tested against the Acrs list
 * instead. Because the first match wins, the single-person forms are tried before their plain
 * counterparts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORVITRA.Core.Biz {
	public static class AcronymTools {
		/// <summary>
		/// Canonical acronyms that matched variants are rewritten to. Their lengths decide how much
		/// FixAcr and the fallback cut.
		/// </summary>
		public const String AE = "ΑΕ";
		public const String OE = "ΟΕ";
		public const String EE = "ΕΕ";
		public const String ABE = "ΑΒΕ";
		public const String AEE = "ΑΕΕ";
		public const String AEBE = "ΑΕΒΕ";
		public const String IKE = "ΙΚΕ";
		public const String EPE = "ΕΠΕ";
		public const String MON = "ΜΟΝ";
		public const String MIKE = "ΜΙΚΕ";
		/// <summary>
		/// Holds a space, so cutting a ΜΟΝ ΕΠΕ match passes 8 (seven characters plus one) to
		/// Shrink.
		/// </summary>
		public const String MEPE = "ΜΟΝ ΕΠΕ";
		public const String ABEE = "ΑΒΕΕ";
		public const String ADE = "ΑΔΕ";
		public const String ATE = "ΑΤΕ";
		public const String NPDD = "ΝΠΔΔ";
		public const String NPID = "ΝΠΙΔ";


		/// <summary>
		/// Returns the name as is unless cutting is on and an acronym is given. Otherwise Shrink
		/// receives the acronym length plus one, e.g. 3 for ΑΕ.
		/// </summary>
		static String FixAcr (String epn, Boolean cutAcronym, String shrAcronym) {
			if (!cutAcronym || shrAcronym.nvs ()) return epn;
			return epn.Shrink (shrAcronym.Length + 1, false);
		}


		public static String EpnFixAcronym (String epn, Boolean cutAcronym = false) {
			// Blank input, as nvs judges it, yields an empty string rather than null.
			if (epn.nvs ()) return "";
			// Latin KAI becomes Greek ΚΑΙ so that the Greek ΚΑΙ ΣΙΑ pattern below can match it.
			epn = epn.Replc ("KAI", "ΚΑΙ");
			// Repairs a misspelling so the ΕΤΑΙΡΕΙΑ ΠΕΡΙΟΡΙΣΜΕΝΗΣ ΕΥΘΥΝΗΣ variants further down
			// can match.
			epn = epn.Replc ("ΠΕΡΙΡΙΣΜΕΝΗΣ", "ΠΕΡΙΟΡΙΣΜΕΝΗΣ");
			if (cutAcronym) {
				// Partner and son suffixes are replaced with nothing. Because FixAcr then gets an
				// empty acronym, a match returns the replaced text unchanged and no later group is
				// tried.
				var xx = epn.ReplcByAcronym (new[] {
					"& ΥΙΟΣ", "& ΥΙΟΙ", "& ΥΙΟΙ Ε.Π.Ε.",
					"Κ. ΣΙΑ Ο.Ε.", "Κ. ΣΙΑ", "Κ ΣΙΑ",
					"ΚΑΙ ΣΙΑ Ε Ε", "& ΣΙΑ Ε.Ε.", "& ΣΙΑ Ε.Ε", "& ΣΙΑ Ε Ε", "& ΣΙΑ ΕΕ", "& ΣΙΑ Ο.Ε.", "& ΣΙΑ Ο.Ε", "& ΣΙΑ Ο Ε", "& ΣΙΑ ΟΕ", "ΣΥΝ.Π.Ε."
				}, "", false);
				if (xx.Item2) return FixAcr (xx.Item1, true, "");
			}
			else {
				// Without cutting, only the spaced ΚΑΙ ΣΙΑ Ε Ε form is tightened, and FixAcr with
				// cutting off returns that text directly.
				var xx = epn.ReplcByAcronym (new[] { "ΚΑΙ ΣΙΑ Ε Ε" }, "ΚΑΙ ΣΙΑ ΕΕ", false);
				if (xx.Item2) return FixAcr (xx.Item1, false, EE);
			}

			var yy = epn.ReplcByAcronym (new[] {
				"ΟΜΟΡΡΥΘΜΗ ΕΤΑΙΡΕΙΑ", "ΟΜΟΡΡΥΘΜΗ ΕΤΑΙΡΙΑ", "ΟΜΟΡΥΘΜΗ ΕΤΑΙΡΕΙΑ", "ΟΜΟΡΥΘΜΗ ΕΤΑΙΡΙΑ", "OE", "Ο.Ε", "O.E", "Ο.Ε.", "O.E.", "ΟΕ.", "OE.", "Ο. Ε", "O. E", "Ο. Ε.",
				"O. E.", "Ο Ε", "O E"
			}, OE, false);
			if (yy.Item2) return FixAcr (yy.Item1, cutAcronym, OE);

			// Tried before the plain ΙΚΕ group so the single-person ΙΚΕ variants get the first
			// chance to match.
			var zz = epn.ReplcByAcronym (new[] {
				"ΜΟΝΟΠΡΟΣΩΠΗ ΙΔΙΩΤΙΚΗ ΚΕΦΑΛΑΙΟΥΧΙΚΗ ΕΤΑΙΡΕΙΑ", "ΜΟΝΟΠΡΟΣΩΠΗ ΙΔΙΩΤΙΚΗ ΚΕΦΑΛΑΙΟΥΧΙΚΗ ΕΤΑΙΡΙΑ", "ΜΟΝΟΠΡΟΣΩΠΗ ΙΚΕ",
				"ΜΟΝΟΠΡΟΣΩΠΗ Ι Κ Ε", "Μ ΙΚΕ", "Μ Ι Κ Ε"
			}, MIKE, false);
			if (zz.Item2) return FixAcr (zz.Item1, cutAcronym, MIKE);

			var ww = epn.ReplcByAcronym (new[] { "ΙΔΙΩΤΙΚΗ ΚΕΦΑΛΑΙΟΥΧΙΚΗ ΕΤΑΙΡΕΙΑ", "ΙΔΙΩΤΙΚΗ ΚΕΦΑΛΑΙΟΥΧΙΚΗ ΕΤΑΙΡΙΑ", "IKE", "Ι.Κ.Ε.", "I.K.E.", "Ι.Κ.Ε", "I.K.E", "Ι Κ Ε", "I K E " }, IKE, false);
			if (ww.Item2) return FixAcr (ww.Item1, cutAcronym, IKE);

			// Likewise placed ahead of the ΕΠΕ group so the single-person forms are tried first.
			var vv = epn.ReplcByAcronym (new[] {
				"ΜΟΝΟΠΡΟΣΩΠΗ ΕΤΑΙΡΕΙΑ ΠΕΡΙΟΡΙΣΜΕΝΗΣ ΕΥΘΥΝΗΣ", "ΜΟΝΟΠΡΟΣΩΠΗ ΕΤΑΙΡΕΙΑ ΠΕΡΙΩΡΙΣΜΕΝΗΣ ΕΥΘΥΝΗΣ",
				"ΜΟΝΟΠΡΟΣΩΠΗ ΕΤΑΙΡΙΑ ΠΕΡΙΟΡΙΣΜΕΝΗΣ ΕΥΘΥΝΗΣ", "ΜΟΝΟΠΡΟΣΩΠΗ ΕΤΑΙΡΙΑ ΠΕΡΙΩΡΙΣΜΕΝΗΣ ΕΥΘΥΝΗΣ",
				"ΜΟΝΟΠΡΟΣΩΠΗ ΕΠΕ", "ΜΟΝΟΠΡΟΣΩΠΗ Ε Π Ε", "ΜΟΝΟΠΡΟΣΩΠΗ Ε.Π.Ε", "ΜΟΝΟΠΡΟΣΩΠΗ Ε.Π.Ε.", "MONΟΠΡ.ΕΠΕ", "Μ ΕΠΕ", "ΜΟΝ.ΕΠΕ", "Μ Ε Π Ε"
			}, MEPE, false);
			if (vv.Item2) return FixAcr (vv.Item1, cutAcronym, MEPE);

			var tt = epn.ReplcByAcronym (new[] {
				"ΕΤΑΙΡΕΙΑ ΠΕΡΙΟΡΙΣΜΕΝΗΣ ΕΥΘΥΝΗΣ", "ΕΤΑΙΡΕΙΑ ΠΕΡΙΩΡΙΣΜΕΝΗΣ ΕΥΘΥΝΗΣ",
				"ΕΤΑΙΡΙΑ ΠΕΡΙΟΡΙΣΜΕΝΗΣ ΕΥΘΥΝΗΣ", "ΕΤΑΙΡΙΑ ΠΕΡΙΩΡΙΣΜΕΝΗΣ ΕΥΘΥΝΗΣ", "Ε.Π.Ε.", "E.P.E.", "Ε.Π.Ε", "E.P.E", "Ε Π Ε", "E P E"
			}, EPE, false);
			if (tt.Item2) return FixAcr (tt.Item1, cutAcronym, EPE);

			// Bare ΜΟΝΟΠΡΟΣΩΠΗ is only reached after the ΙΚΕ and ΕΠΕ groups found nothing.
			var ss = epn.ReplcByAcronym (new[] { "ΜΟΝΟΠΡΟΣΩΠΗ ΑΝΩΝΥΜΗ ΕΜΠΟΡΙΚΗ ΕΤΑΙΡΕΙΑ", "ΜΟΝΟΠΡΟΣΩΠΗ", "ΜΑΕΕ" }, MON, false);
			if (ss.Item2) return FixAcr (ss.Item1, cutAcronym, MON);

			// Variants become SA, yet the cut length comes from AE. Both have two letters, so
			// Shrink gets 3 either way.
			var rr = epn.ReplcByAcronym (new[] { "S.A.", "S.A", "S. A.", "S A" }, "SA", false);
			if (rr.Item2) return FixAcr (rr.Item1, cutAcronym, AE);

			var qq = epn.ReplcByAcronym (new[] {
				"ΑΝΩΝΥΜΗ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΗ ΕΤΑΙΡΙΑ", "ΑΝΩΝΥΜΟΣ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΟΣ ΕΤΑΙΡΙΑ", "Α.Ε.", "A.E.", "Α.Ε",
				"A.E", "ΑΕ.", "AE.", "Α. Ε", "A. E", "Α. Ε.", "A. E.", "Α Ε", "A E"
			}, AE, false);
			if (qq.Item2) return FixAcr (qq.Item1, cutAcronym, AE);

			var pp = epn.ReplcByAcronym (new[] {
				"ΑΝΩΝΥΜΗ ΕΜΠΟΡΙΚΗ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΗ ΕΜΠΟΡΙΚΗ ΕΤΑΙΡΙΑ", "ΑΝΩΝΥΜΟΣ ΕΜΠΟΡΙΚΗ ΕΤΑΙΡΕΙΑ",
				"ΑΝΩΝΥΜΟΣ ΕΜΠΟΡΙΚΗ ΕΤΑΙΡΙΑ", "Α.Ε.Ε.", "A.E.E.", "Α.Ε.Ε", "A.E.E", "Α Ε Ε", "A E E"
			}, AEE, false);
			if (pp.Item2) return FixAcr (pp.Item1, cutAcronym, AEE);

			var oo = epn.ReplcByAcronym (new[] {
				"ΑΝΩΝΥΜΗ ΕΜΠΟΡΙΚΗ ΚΑΙ ΒΙΟΜΗΧΑΝΙΚΗ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΗ ΕΜΠΟΡΙΚΗ ΚΑΙ ΒΙΟΜΗΧΑΝΙΚΗ ΕΤΑΙΡΙΑ",
				"ΑΝΩΝΥΜΟΣ ΕΜΠΟΡΙΚΗ ΚΑΙ ΒΙΟΜΗΧΑΝΙΚΗ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΟΣ ΕΜΠΟΡΙΚΗ ΚΑΙ ΒΙΟΜΗΧΑΝΙΚΗ ΕΤΑΙΡΙΑ",
				"ΑΝΩΝΥΜΗ ΕΜΠΟΡΙΚΗ ΒΙΟΜΗΧΑΝΙΚΗ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΗ ΕΜΠΟΡΙΚΗ ΒΙΟΜΗΧΑΝΙΚΗ ΕΤΑΙΡΙΑ",
				"ΑΝΩΝΥΜΟΣ ΕΜΠΟΡΙΚΗ ΒΙΟΜΗΧΑΝΙΚΗ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΟΣ ΕΜΠΟΡΙΚΗ ΒΙΟΜΗΧΑΝΙΚΗ ΕΤΑΙΡΙΑ",
				"AEBE", "Α.Ε.Β.Ε.", "A.E.B.E.", "Α.Ε.Β.Ε", "A.E.B.E", "Α Ε Β Ε", "A E B E"
			}, AEBE, false);
			if (oo.Item2) return FixAcr (oo.Item1, cutAcronym, AEBE);

			var nn = epn.ReplcByAcronym (new[] {
				"ΑΝΩΝΥΜΗ ΒΙΟΜΗΧΑΝΙΚΗ ΚΑΙ ΕΜΠΟΡΙΚΗ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΗ ΒΙΟΜΗΧΑΝΙΚΗ ΚΑΙ ΕΜΠΟΡΙΚΗ ΕΤΑΙΡΙΑ",
				"ΑΝΩΝΥΜΟΣ ΒΙΟΜΗΧΑΝΙΚΗ ΚΑΙ ΕΜΠΟΡΙΚΗ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΟΣ ΒΙΟΜΗΧΑΝΙΚΗ ΚΑΙ ΕΜΠΟΡΙΚΗ ΕΤΑΙΡΙΑ",
				"ΑΝΩΝΥΜΗ ΒΙΟΜΗΧΑΝΙΚΗ ΕΜΠΟΡΙΚΗ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΗ ΒΙΟΜΗΧΑΝΙΚΗ ΕΜΠΟΡΙΚΗ ΕΤΑΙΡΙΑ",
				"ΑΝΩΝΥΜΟΣ ΒΙΟΜΗΧΑΝΙΚΗ ΕΜΠΟΡΙΚΗ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΟΣ ΒΙΟΜΗΧΑΝΙΚΗ ΕΜΠΟΡΙΚΗ ΕΤΑΙΡΙΑ",
				"ABEE", "Α.Β.Ε.Ε.", "A.B.E.E.", "Α.Β.Ε.Ε", "A.B.E.E", "Α Β Ε Ε", "A B E E", "Α.Β.ΕΕ"
			}, ABEE, false);
			if (nn.Item2) return FixAcr (nn.Item1, cutAcronym, ABEE);

			var mm = epn.ReplcByAcronym (new[] {
				"ΑΝΩΝΥΜΗ ΒΙΟΜΗΧΑΝΙΚΗ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΗ ΒΙΟΜΗΧΑΝΙΚΗ ΕΤΑΙΡΙΑ", "ΑΝΩΝΥΜΟΣ ΒΙΟΜΗΧΑΝΙΚΗ ΕΤΑΙΡΕΙΑ",
				"ΑΝΩΝΥΜΟΣ ΒΙΟΜΗΧΑΝΙΚΗ ΕΤΑΙΡΙΑ", "ABE", "Α.Β.Ε.", "A.B.E.", "Α.Β.Ε", "A.B.E", "Α Β Ε", "A B E"
			}, ABE, false);
			if (mm.Item2) return FixAcr (mm.Item1, cutAcronym, ABE);

			var ll = epn.ReplcByAcronym (new[] {
				"ΑΝΩΝΥΜΗ ΤΕΧΝΙΚΗ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΗ ΤΕΧΝΙΚΗ ΕΤΑΙΡΙΑ", "ΑΝΩΝΥΜΟΣ ΤΕΧΝΙΚΗ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΟΣ ΤΕΧΝΙΚΗ ΕΤΑΙΡΙΑ",
				"Α.Τ.Ε.", "Α.Τ.Ε", "Α Τ Ε"
			}, ATE, false);
			if (ll.Item2) return FixAcr (ll.Item1, cutAcronym, ATE);

			var kk = epn.ReplcByAcronym (new[] {
				"ΑΝΩΝΥΜΗ ΔΙΑΦΗΜΙΣΤΙΚΗ ΕΤΑΙΡΕΙΑ", "ΑΝΩΝΥΜΗ ΔΙΑΦΗΜΙΣΤΙΚΗ ΕΤΑΙΡΙΑ", "ΑΝΩΝΥΜΟΣ ΔΙΑΦΗΜΙΣΤΙΚΗ ΕΤΑΙΡΕΙΑ",
				"ΑΝΩΝΥΜΟΣ ΔΙΑΦΗΜΙΣΤΙΚΗ ΕΤΑΙΡΙΑ", "Α.Δ.Ε.", "Α.Δ.Ε", "Α Δ Ε"
			}, ADE, false);
			if (kk.Item2) return FixAcr (kk.Item1, cutAcronym, ADE);

			var jj = epn.ReplcByAcronym (new[] {
				"ΕΤΕΡΟΡΡΥΘΜΗ ΕΤΑΙΡΕΙΑ", "ΕΤΕΡΟΡΡΥΘΜΗ ΕΤΑΙΡΙΑ", "ΕΤΕΡΟΡΥΘΜΗ ΕΤΑΙΡΕΙΑ", "ΕΤΕΡΟΡΥΘΜΗ ΕΤΑΙΡΙΑ", "Ε.Ε",
				"Ε.Ε.", "ΕΕ.", "Ε. Ε", "Ε. Ε.", "Ε Ε"
			}, EE, false);
			if (jj.Item2) return FixAcr (jj.Item1, cutAcronym, EE);

			var hh = epn.ReplcByAcronym (new[] {
				"ΝΟΜΙΚΟ ΠΡΟΣΩΠΟ ΔΗΜΟΣΙΟΥ ΔΙΚΑΙΟΥ", "Ν.Π.Δ.Δ.", "Ν.Π.Δ.Δ", "Ν Π Δ Δ"
			}, NPDD, false);
			if (hh.Item2) return FixAcr (hh.Item1, cutAcronym, NPDD);

			var gg = epn.ReplcByAcronym (new[] {
				"ΝΟΜΙΚΟ ΠΡΟΣΩΠΟ ΙΔΙΩΤΙΚΟΥ ΔΙΚΑΙΟΥ", "Ν.Π.Ι.Δ.", "Ν.Π.Ι.Δ", "Ν Π Ι Δ"
			}, NPID, false);
			if (gg.Item2) return FixAcr (gg.Item1, cutAcronym, NPID);
			// Fallback: returns on the first Acrs entry, in list order, that the uppercased name
			// ends with. For example, a name ending ΑΕΕ passes over ABE, ABEE, ADE, AE and AEBE
			// and matches AEE, so Shrink gets 4 and the result is trimmed.
			if (cutAcronym) {
				Func<String, Boolean> isValidTo = (" " + epn.UpCase (true, true)).EndsWith;
				foreach (String acr in Acrs.Where (isValidTo)) {
					return epn.Shrink (acr.Length + 1, false).Trimx ();
				}
			}
			// Reached when no group matched and the fallback, if it ran, found nothing. Only this
			// path and the fallback trim their result.
			return epn.Trimx ();
		}

		/// <summary>
		/// The order is the fallback's priority, since its loop returns on the first hit.
		/// </summary>
		static readonly List<String> Acrs = new() {
			ABE, ABEE, ADE, AE, AEBE, AEE, ATE, EE, EPE, IKE, MEPE, MIKE, MON, NPDD, NPID, OE
		};
	}
}
