/*
 * Builds a fixed in-memory table of country rows and hands it out through the static RS property.
 * Each read of RS calls the private constructor, which appends 233 EU.CountryRow rows to a new
 * list in a fixed order and returns that list as an IEnumerable. No state is kept between reads,
 * so callers never share a list. Every row sets all eight members, with empty strings where no
 * value is recorded, and the CtryCodes member used climbs from Cc101 to Cc333, one per row.
 * Callers find a row by enumerating RS and matching one field, so which fields repeat decides what
 * such a lookup returns.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data.Linq;

namespace TORVITRA.Core.Cults
{
	/// <summary>
	/// Has no static state to share. The private constructor means no outside code can create an
	/// instance or reach its list except through RS. An instance lives only long enough for RS to
	/// fill one list and return it; after that this code holds no reference to the instance.
	/// </summary>
	public class CountriesRows
	{
		/// <summary>
		/// Being expression-bodied, the body runs on every read. Each access constructs a new
		/// instance, runs the whole constructor and returns its list, so 233 fresh rows are built
		/// each time. The work happens at the property read, not during enumeration. The value
		/// returned is the List itself, so enumerating one returned sequence twice gives the same
		/// rows without rebuilding, while two separate reads of RS give two separate lists. Because
		/// each read gets its own list, a caller that casts the result back to a list and changes
		/// it changes only its own copy.
		/// </summary>
		public static IEnumerable<EU.CountryRow> RS => new CountriesRows().T;			// read only

		/// <summary>
		/// Filled only by the constructor and read only through RS. Here readonly fixes the
		/// reference, not the contents, so the constructor can still call Add on it. The field
		/// initializer runs before the constructor body, so the empty list already exists when the
		/// first Add executes.
		/// </summary>
		private readonly List<EU.CountryRow> T = new List<EU.CountryRow>();

		/// <summary>
		/// Appends every row through consecutive Add calls, with no loop, check or lookup. The list
		/// order is therefore exactly the order written below, and it is the same on every read of
		/// RS. Each initializer assigns all eight members and uses "" rather than leaving a string
		/// unset, so an absent value shows up as an empty string. Nothing here detects repeated
		/// codes. A new row is simply another Add block, and its position among the blocks is the
		/// position callers see.
		/// </summary>
		private CountriesRows()
		{
			// The list does not start alphabetically. Greece and Cyprus come before Afghanistan,
			// so a first-match scan or an unsorted display meets them ahead of every other row,
			// and alphabetical output has to be sorted by the caller. Here Vies is "EL" while
			// ISO3166a2 is "GR". This is the only row whose non-empty Vies differs from its
			// ISO3166a2, so neither column can be filled by copying the other. DomName is written
			// in Greek script, so this string is not ASCII.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc101, CtryName = "Greece", DomName = "Ελλάδα", EUC = 3, Vies = "EL", Curcy = "EUR", VehicleReg = "GR", ISO3166a2 = "GR"
				}
			);
			// Like Greece, DomName here is in Greek script, while other values such as
			// "Osterreich" and "Espana" use only ASCII letters, so DomName mixes scripts across
			// rows. EUC 3 with Vies "CY" and Curcy "EUR" matches every EUC 3 row in this list:
			// each of the 17 has a non-empty Vies and Curcy "EUR".
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc102, CtryName = "Cyprus", DomName = "Κύπρος", EUC = 3, Vies = "CY", Curcy = "EUR", VehicleReg = "CY", ISO3166a2 = "CY"
				}
			);
			// From here the rows run alphabetically by CtryName, with the exceptions noted further
			// down. DomName repeats CtryName here, while most rows leave DomName empty. An empty
			// DomName therefore says nothing about whether the local name differs, and a caller
			// showing DomName gets "" for most rows.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc103, CtryName = "Afghanistan", DomName = "Afghanistan", EUC = 0, Vies = "", Curcy = "", VehicleReg = "AFG", ISO3166a2 = "AF"
				}
			);
			// EUC 1 with an empty Vies, but Curcy is "ALL". Curcy does not follow EUC: it is
			// filled for some rows at every EUC value ("ALL" here at 1, "ARS" at 0, "BGN" at 2,
			// "EUR" at 3) and empty for others. Only 31 of the 233 rows carry a Curcy at all.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc104, CtryName = "Albania", DomName = "", EUC = 1, Vies = "", Curcy = "ALL", VehicleReg = "AL", ISO3166a2 = "AL"
				}
			);
			// VehicleReg and ISO3166a2 are equal here ("DZ"), as in many rows but not all; the
			// next row has "AND" against "AD".
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc105, CtryName = "Algeria", DomName = "", EUC = 0, Vies = "", Curcy = "", VehicleReg = "DZ", ISO3166a2 = "DZ"
				}
			);
			// VehicleReg ranges from 0 to 3 characters across the list: one letter (Austria "A"),
			// two (Albania "AL"), three (here "AND"), or "" as for Angola below. ISO3166a2 has
			// exactly two letters in every row. Any fixed-width column or substring taken from
			// VehicleReg has to allow for that spread.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc106, CtryName = "Andorra", DomName = "", EUC = 1, Vies = "", Curcy = "", VehicleReg = "AND", ISO3166a2 = "AD"
				}
			);
			// A minimal row: only CtryName, EUC 0 and ISO3166a2 carry information, and DomName,
			// Vies, Curcy and VehicleReg are all "". Many rows below have the same shape. A lookup
			// by VehicleReg with an empty key therefore matches dozens of rows, and a first-match
			// lookup returns this one.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc107, CtryName = "Angola", DomName = "", EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "AO"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc108, CtryName = "Antigua and Barbuda", DomName = "", EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "AG"
				}
			);
			// Curcy "ARS" with EUC 0 and no Vies shows that a currency can appear on a row that
			// has no Vies value at all.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc109, CtryName = "Argentina", DomName = "", EUC = 0, Vies = "", Curcy = "ARS", VehicleReg = "RA", ISO3166a2 = "AR"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc110, CtryName = "Armenia", DomName = "", EUC = 1, Vies = "", Curcy = "", VehicleReg = "AM", ISO3166a2 = "AM"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc111, CtryName = "Australia", DomName = "", EUC = 0, Vies = "", Curcy = "", VehicleReg = "AUS", ISO3166a2 = "AU"
				}
			);
			// VehicleReg is the single letter "A", which begins many other VehicleReg and
			// ISO3166a2 values. A prefix or StartsWith match on "A" hits far more than this row;
			// only an exact comparison singles it out. DomName "Osterreich" is plain ASCII.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc112, CtryName = "Austria", DomName = "Osterreich", EUC = 3, Vies = "AT", Curcy = "EUR", VehicleReg = "A", ISO3166a2 = "AT"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc113, CtryName = "Azerbaijan", DomName = "", EUC = 1, Vies = "", Curcy = "", VehicleReg = "AZ", ISO3166a2 = "AZ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc114, CtryName = "Bahamas", DomName = "", EUC = 0, Vies = "", Curcy = "", VehicleReg = "BS", ISO3166a2 = "BS"
				}
			);
			// VehicleReg "BRN" differs from Brunei's "BRU" by one letter. The ISO3166a2 "BH" is
			// also Belize's VehicleReg, so one input tested against both columns finds two
			// different countries.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc115, CtryName = "Bahrain", DomName = "", EUC = 0, Vies = "", Curcy = "", VehicleReg = "BRN", ISO3166a2 = "BH"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc116, CtryName = "Bangladesh", DomName = "", EUC = 0, Vies = "", Curcy = "", VehicleReg = "BD", ISO3166a2 = "BD"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc117, CtryName = "Barbados", DomName = "", EUC = 0, Vies = "", Curcy = "", VehicleReg = "BDS", ISO3166a2 = "BB"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc118, CtryName = "Belarus", DomName = "", EUC = 1, Vies = "", Curcy = "", VehicleReg = "BY", ISO3166a2 = "BY"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc119, CtryName = "Belgium", DomName = "Belgique", EUC = 3, Vies = "BE", Curcy = "EUR", VehicleReg = "B", ISO3166a2 = "BE"
				}
			);
			// VehicleReg "BH" equals Bahrain's ISO3166a2. The two columns use the same letter
			// space without being the same code set. Burundi "RU", Egypt "ET", El Salvador "ES",
			// Liberia "LB", Mauritius "MS", Seychelles "SY", Sri Lanka "CL" and Vatican City "CV"
			// each collide with another row's ISO3166a2 in the same way. A lookup therefore has to
			// know which column its key belongs to.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc120, CtryName = "Belize", DomName = "", EUC = 0, Vies = "", Curcy = "", VehicleReg = "BH", ISO3166a2 = "BZ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc121, CtryName = "Benin", DomName = "", EUC = 0, Vies = "", Curcy = "", VehicleReg = "DY", ISO3166a2 = "BJ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc122, CtryName = "Bhutan", DomName = "", EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "BT"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc123, CtryName = "Bolivia", DomName = "", EUC = 0, Vies = "", Curcy = "", VehicleReg = "BOL", ISO3166a2 = "BO"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc124, CtryName = "Bosnia and Herzegovina", DomName = "" , EUC = 1, Vies = "", Curcy = "", VehicleReg = "BIH", ISO3166a2 = "BA"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc125, CtryName = "Botswana", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "BW", ISO3166a2 = "BW"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc126, CtryName = "Brazil", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "BR", ISO3166a2 = "BR"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc127, CtryName = "Brunei", DomName = "Brunei Darussalam", EUC = 0, Vies = "", Curcy = "", VehicleReg = "BRU", ISO3166a2 = "BN"
				}
			);
			// EUC 2 with Curcy "BGN". Every EUC 2 row has a non-empty Vies, but among the ten of
			// them only Bulgaria, Romania and Sweden carry a Curcy. Croatia, the Czech Republic,
			// Denmark, Hungary, Latvia, Lithuania and Poland leave it empty.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc128, CtryName = "Bulgaria", DomName = "", EUC = 2, Vies = "BG", Curcy = "BGN", VehicleReg = "BG", ISO3166a2 = "BG"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc129, CtryName = "Burkina Faso", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "BF", ISO3166a2 = "BF"
				}
			);
			// VehicleReg "RU" is Russia's ISO3166a2. Matching "RU" in the wrong column lands on
			// Burundi instead of Russia, whose own VehicleReg is "RUS".
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc130, CtryName = "Burundi", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RU", ISO3166a2 = "BI"
				}
			);
			// VehicleReg "K" and ISO3166a2 "KH" share only their first letter. No one-letter
			// VehicleReg in this list can equal its row's ISO3166a2, since every ISO3166a2 value
			// has two letters.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc131, CtryName = "Cambodia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "K", ISO3166a2 = "KH"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc132, CtryName = "Cameroon", DomName = "Cameroun" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "CAM", ISO3166a2 = "CM"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc133, CtryName = "Canada", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "CDN", ISO3166a2 = "CA"
				}
			);
			// VehicleReg is empty and ISO3166a2 is "CV", the same text Vatican City uses as its
			// VehicleReg near the end of the list.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc134, CtryName = "Cape Verde", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "CV"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc135, CtryName = "Central African Republic", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RCA", ISO3166a2 = "CF"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc136, CtryName = "Chad", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "TCH", ISO3166a2 = "TD"
				}
			);
			// ISO3166a2 "CL" is also Sri Lanka's VehicleReg, while Chile's own VehicleReg is
			// "RCH".
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc137, CtryName = "Chile", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RCH", ISO3166a2 = "CL"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc138, CtryName = "China", DomName = "" , EUC = 0, Vies = "", Curcy = "CNY", VehicleReg = "CHN", ISO3166a2 = "CN"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc139, CtryName = "Colombia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "CO", ISO3166a2 = "CO"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc140, CtryName = "Comoros", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "KM"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc141, CtryName = "Congo-Kinshasa", DomName = "Democratic Republic of the Congo" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "CGO", ISO3166a2 = "CD"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc142, CtryName = "Costa Rica", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "CR", ISO3166a2 = "CR"
				}
			);
			// Listed between Costa Rica and Croatia rather than under I, one of the places where
			// the CtryName order breaks. DomName contains a backtick, a character that some output
			// formats or query strings treat specially when the value is embedded in them.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc143, CtryName = "Ivory Coast", DomName = "Cote d`Ivoire" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "CI", ISO3166a2 = "CI"
				}
			);
			// EUC 2 with Vies "HR" but an empty Curcy, unlike Bulgaria. DomName "Hrvatska" is set,
			// whereas most EUC 2 rows leave DomName empty.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc144, CtryName = "Croatia", DomName = "Hrvatska" , EUC = 2, Vies = "HR", Curcy = "", VehicleReg = "HR", ISO3166a2 = "HR"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc145, CtryName = "Cuba", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "C", ISO3166a2 = "CU"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc146, CtryName = "Czech Republic", DomName = "" , EUC = 2, Vies = "CZ", Curcy = "", VehicleReg = "CZ", ISO3166a2 = "CZ"
				}
			);
			// Placed between the Czech Republic and Congo-Brazzaville instead of under N. Together
			// with South Korea, Moldova, North Macedonia and Tanzania further down, it breaks the
			// CtryName order. A binary search over RS by name can miss these rows, while a linear
			// scan finds them.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc147, CtryName = "North Korea", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "KP"
				}
			);
			// The two Congo rows are told apart by VehicleReg ("CGO" and "RCB" here) and by
			// ISO3166a2 ("CD" and "CG"). Their CtryName values differ only after the hyphen, so a
			// prefix match on "Congo" returns Congo-Kinshasa first.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc148, CtryName = "Congo-Brazzaville", DomName = "Republic of the Congo" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RCB", ISO3166a2 = "CG"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc149, CtryName = "Denmark", DomName = "" , EUC = 2, Vies = "DK", Curcy = "", VehicleReg = "DK", ISO3166a2 = "DK"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc150, CtryName = "Djibouti", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "DJ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc151, CtryName = "Dominica", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "WD", ISO3166a2 = "DM"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc152, CtryName = "Dominican Republic", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "DOM", ISO3166a2 = "DO"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc153, CtryName = "Ecuador", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "EC", ISO3166a2 = "EC"
				}
			);
			// VehicleReg "ET" is Ethiopia's ISO3166a2, and Ethiopia's own VehicleReg is "ETH".
			// Resolving "ET" through the wrong column swaps the two countries.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc154, CtryName = "Egypt", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "ET", ISO3166a2 = "EG"
				}
			);
			// VehicleReg "ES" equals both the Vies and the ISO3166a2 of Spain. "ES" therefore
			// names El Salvador in one column and Spain in two others.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc155, CtryName = "El Salvador", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "ES", ISO3166a2 = "SV"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc156, CtryName = "Equatorial Guinea", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "GQ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc157, CtryName = "Eritrea", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "ER", ISO3166a2 = "ER"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc158, CtryName = "Estonia", DomName = "Eesti" , EUC = 3, Vies = "EE", Curcy = "EUR", VehicleReg = "EST", ISO3166a2 = "EE"
				}
			);
			// ISO3166a2 "ET" is also Egypt's VehicleReg, so only a lookup restricted to ISO3166a2
			// reaches this row with "ET".
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc159, CtryName = "Ethiopia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "ETH", ISO3166a2 = "ET"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc160, CtryName = "Fiji", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "FJI", ISO3166a2 = "FJ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc161, CtryName = "Finland", DomName = "Suomi" , EUC = 3, Vies = "FI", Curcy = "EUR", VehicleReg = "FIN", ISO3166a2 = "FI"
				}
			);
			// DomName repeats CtryName here, and VehicleReg is the single letter "F".
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc162, CtryName = "France", DomName = "France" , EUC = 3, Vies = "FR", Curcy = "EUR", VehicleReg = "F", ISO3166a2 = "FR"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc163, CtryName = "Gabon", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "G", ISO3166a2 = "GA"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc164, CtryName = "Gambia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "WAG", ISO3166a2 = "GM"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc165, CtryName = "Georgia", DomName = "" , EUC = 1, Vies = "", Curcy = "", VehicleReg = "GE", ISO3166a2 = "GE"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc166, CtryName = "Germany", DomName = "Deutschland" , EUC = 3, Vies = "DE", Curcy = "EUR", VehicleReg = "D", ISO3166a2 = "DE"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc167, CtryName = "Ghana", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "GH", ISO3166a2 = "GH"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc168, CtryName = "Grenada", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "WG", ISO3166a2 = "GD"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc169, CtryName = "Guatemala", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "GCA", ISO3166a2 = "GT"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc170, CtryName = "Guinea", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RG", ISO3166a2 = "GN"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc171, CtryName = "Guinea-Bissau", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "GW"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc172, CtryName = "Guyana", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "GUY", ISO3166a2 = "GY"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc173, CtryName = "Haiti", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RH", ISO3166a2 = "HT"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc174, CtryName = "Honduras", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "HN", ISO3166a2 = "HN"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc175, CtryName = "Hungary", DomName = "" , EUC = 2, Vies = "HU", Curcy = "", VehicleReg = "H", ISO3166a2 = "HU"
				}
			);
			// EUC 1 with Vies and Curcy both empty, the same shape as most EUC 1 rows.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc176, CtryName = "Iceland", DomName = "" , EUC = 1, Vies = "", Curcy = "", VehicleReg = "IS", ISO3166a2 = "IS"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc177, CtryName = "India", DomName = "India" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "IND", ISO3166a2 = "IN"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc178, CtryName = "Indonesia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RI", ISO3166a2 = "ID"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc179, CtryName = "Iran", DomName = "Iran" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "IR", ISO3166a2 = "IR"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc180, CtryName = "Iraq", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "IRQ", ISO3166a2 = "IQ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc181, CtryName = "Ireland", DomName = "Ireland" , EUC = 3, Vies = "IE", Curcy = "EUR", VehicleReg = "IRL", ISO3166a2 = "IE"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc182, CtryName = "Israel", DomName = "Israel" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "IL", ISO3166a2 = "IL"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc183, CtryName = "Italy", DomName = "Italia" , EUC = 3, Vies = "IT", Curcy = "EUR", VehicleReg = "I", ISO3166a2 = "IT"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc184, CtryName = "Jamaica", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "JA", ISO3166a2 = "JM"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc185, CtryName = "Japan", DomName = "" , EUC = 0, Vies = "", Curcy = "JPY", VehicleReg = "J", ISO3166a2 = "JP"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc186, CtryName = "Jordan", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "HKJ", ISO3166a2 = "JO"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc187, CtryName = "Kazakhstan", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "KZ", ISO3166a2 = "KZ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc188, CtryName = "Kenya", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "EAK", ISO3166a2 = "KE"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc189, CtryName = "Kiribati", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "KI"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc190, CtryName = "Kuwait", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "KWT", ISO3166a2 = "KW"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc191, CtryName = "Kyrgyzstan", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "KS", ISO3166a2 = "KG"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc192, CtryName = "Laos", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "LAO", ISO3166a2 = "LA"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc193, CtryName = "Latvia", DomName = "" , EUC = 2, Vies = "LV", Curcy = "", VehicleReg = "LV", ISO3166a2 = "LV"
				}
			);
			// ISO3166a2 "LB" is Liberia's VehicleReg, while Lebanon's own VehicleReg is "RL".
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc194, CtryName = "Lebanon", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RL", ISO3166a2 = "LB"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc195, CtryName = "Lesotho", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "LS", ISO3166a2 = "LS"
				}
			);
			// VehicleReg "LB" matches Lebanon's ISO3166a2, another cross-column collision.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc196, CtryName = "Liberia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "LB", ISO3166a2 = "LR"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc197, CtryName = "Libya", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "LAR", ISO3166a2 = "LY"
				}
			);
			// EUC 1 with empty Vies and Curcy. Among the EUC 1 rows only the United Kingdom has a
			// Vies, so EUC alone does not say whether a Vies value is present.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc198, CtryName = "Liechtenstein", DomName = "Liechtenstein" , EUC = 1, Vies = "", Curcy = "", VehicleReg = "FL", ISO3166a2 = "LI"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc199, CtryName = "Lithuania", DomName = "Lietuva" , EUC = 2, Vies = "LT", Curcy = "", VehicleReg = "LT", ISO3166a2 = "LT"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc200, CtryName = "Luxembourg", DomName = "Luxembourg" , EUC = 3, Vies = "LU", Curcy = "EUR", VehicleReg = "L", ISO3166a2 = "LU"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc201, CtryName = "Madagascar", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RM", ISO3166a2 = "MG"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc202, CtryName = "Malawi", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "MW", ISO3166a2 = "MW"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc203, CtryName = "Malaysia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "MAL", ISO3166a2 = "MY"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc204, CtryName = "Maldives", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "MV"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc205, CtryName = "Mali", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RMM", ISO3166a2 = "ML"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc206, CtryName = "Malta", DomName = "Malta" , EUC = 3, Vies = "MT", Curcy = "EUR", VehicleReg = "M", ISO3166a2 = "MT"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc207, CtryName = "Marshall Islands", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "MH"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc208, CtryName = "Mauritania", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RIM", ISO3166a2 = "MR"
				}
			);
			// VehicleReg "MS" matches Montserrat's ISO3166a2 in the second run of rows.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc209, CtryName = "Mauritius", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "MS", ISO3166a2 = "MU"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc210, CtryName = "Mexico", DomName = "" , EUC = 0, Vies = "", Curcy = "MXN", VehicleReg = "MEX", ISO3166a2 = "MX"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc211, CtryName = "Micronesia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "FM"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc212, CtryName = "Monaco", DomName = "" , EUC = 1, Vies = "", Curcy = "", VehicleReg = "MC", ISO3166a2 = "MC"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc213, CtryName = "Mongolia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "MGL", ISO3166a2 = "MN"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc214, CtryName = "Montenegro", DomName = "" , EUC = 1, Vies = "", Curcy = "", VehicleReg = "MNE", ISO3166a2 = "ME"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc215, CtryName = "Morocco", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "MA", ISO3166a2 = "MA"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc216, CtryName = "Mozambique", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "MOC", ISO3166a2 = "MZ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc217, CtryName = "Myanmar", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "BUR", ISO3166a2 = "MM"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc218, CtryName = "Namibia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "NAM", ISO3166a2 = "NA"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc219, CtryName = "Nauru", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "NAU", ISO3166a2 = "NR"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc220, CtryName = "Nepal", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "NEP", ISO3166a2 = "NP"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc221, CtryName = "Netherlands", DomName = "Nederland" , EUC = 3, Vies = "NL", Curcy = "EUR", VehicleReg = "NL", ISO3166a2 = "NL"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc222, CtryName = "New Zealand", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "NZ", ISO3166a2 = "NZ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc223, CtryName = "Nicaragua", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "NIC", ISO3166a2 = "NI"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc224, CtryName = "Niger", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RN", ISO3166a2 = "NE"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc225, CtryName = "Nigeria", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "WAN", ISO3166a2 = "NG"
				}
			);
			// EUC 1 with Curcy "NOK" but no Vies, so a row can carry a currency without a Vies at
			// EUC 0 or 1. DomName "Norge" differs from CtryName.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc226, CtryName = "Norway", DomName = "Norge" , EUC = 1, Vies = "", Curcy = "NOK", VehicleReg = "N", ISO3166a2 = "NO"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc227, CtryName = "Oman", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "OM"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc228, CtryName = "Pakistan", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "PK", ISO3166a2 = "PK"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc229, CtryName = "Palau", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "PW"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc230, CtryName = "Panama", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "PA", ISO3166a2 = "PA"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc231, CtryName = "Papua New Guinea", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "PNG", ISO3166a2 = "PG"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc232, CtryName = "Paraguay", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "PY", ISO3166a2 = "PY"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc233, CtryName = "Peru", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "PE", ISO3166a2 = "PE"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc234, CtryName = "Philippines", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RP", ISO3166a2 = "PH"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc235, CtryName = "Poland", DomName = "" , EUC = 2, Vies = "PL", Curcy = "", VehicleReg = "PL", ISO3166a2 = "PL"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc236, CtryName = "Portugal", DomName = "Portugal" , EUC = 3, Vies = "PT", Curcy = "EUR", VehicleReg = "P", ISO3166a2 = "PT"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc237, CtryName = "Qatar", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "Q", ISO3166a2 = "QA"
				}
			);
			// Placed after Qatar and followed by Moldova before Romania, so two rows here sit away
			// from their alphabetical CtryName slots. Any ordered display has to be produced by
			// the caller.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc238, CtryName = "South Korea", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "ROK", ISO3166a2 = "KR"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc239, CtryName = "Moldova", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "MD", ISO3166a2 = "MD"
				}
			);
			// Curcy "RON" makes this one of the three EUC 2 rows that carry a currency.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc240, CtryName = "Romania", DomName = "" , EUC = 2, Vies = "RO", Curcy = "RON", VehicleReg = "RO", ISO3166a2 = "RO"
				}
			);
			// ISO3166a2 "RU" is also Burundi's VehicleReg, and Russia's own VehicleReg is "RUS".
			// EUC 1 with Curcy "RUB" and no Vies.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc241, CtryName = "Russia", DomName = "" , EUC = 1, Vies = "", Curcy = "RUB", VehicleReg = "RUS", ISO3166a2 = "RU"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc242, CtryName = "Rwanda", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RWA", ISO3166a2 = "RW"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc243, CtryName = "Saint Kitts and Nevis", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "KN"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc244, CtryName = "Saint Lucia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "WL", ISO3166a2 = "LC"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc245, CtryName = "Saint Vincent and the Grenadines", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "WV", ISO3166a2 = "VC"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc246, CtryName = "Samoa", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "WS", ISO3166a2 = "WS"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc247, CtryName = "San Marino", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RSM", ISO3166a2 = "SM"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc248, CtryName = "Sao Tome and Principe", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "ST"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc249, CtryName = "Saudi Arabia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "KSA", ISO3166a2 = "SA"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc250, CtryName = "Senegal", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "SN", ISO3166a2 = "SN"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc251, CtryName = "Serbia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "SRB", ISO3166a2 = "RS"
				}
			);
			// VehicleReg "SY" is Syria's ISO3166a2, while Syria's own VehicleReg is "SYR".
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc252, CtryName = "Seychelles", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "SY", ISO3166a2 = "SC"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc253, CtryName = "Sierra Leone", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "WAL", ISO3166a2 = "SL"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc254, CtryName = "Singapore", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "SGP", ISO3166a2 = "SG"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc255, CtryName = "Slovakia", DomName = "Slovensko" , EUC = 3, Vies = "SK", Curcy = "EUR", VehicleReg = "SK", ISO3166a2 = "SK"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc256, CtryName = "Slovenia", DomName = "Slovenija" , EUC = 3, Vies = "SI", Curcy = "EUR", VehicleReg = "SLO", ISO3166a2 = "SI"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc257, CtryName = "Solomon Islands", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "SB"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc258, CtryName = "Somalia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "SO", ISO3166a2 = "SO"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc259, CtryName = "South Africa", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "ZA", ISO3166a2 = "ZA"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc260, CtryName = "South Sudan", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "SS"
				}
			);
			// DomName "Espana" is plain ASCII. "ES" appears here as both Vies and ISO3166a2, and
			// as El Salvador's VehicleReg, so the text alone does not identify the country.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc261, CtryName = "Spain", DomName = "Espana" , EUC = 3, Vies = "ES", Curcy = "EUR", VehicleReg = "E", ISO3166a2 = "ES"
				}
			);
			// VehicleReg "CL" is Chile's ISO3166a2, while Chile's VehicleReg is "RCH".
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc262, CtryName = "Sri Lanka", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "CL", ISO3166a2 = "LK"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc263, CtryName = "Sudan", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "SUD", ISO3166a2 = "SD"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc264, CtryName = "Suriname", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "SME", ISO3166a2 = "SR"
				}
			);
			// Ashmore & Cartier Islands, Clipperton Island, Coral Sea Islands, Juan de Nova
			// Island, Kosovo, Navassa Island and Netherland Antilles all carry ISO3166a2 "OC".
			// ISO3166a2 is therefore not unique in this list. A lookup by it that takes the first
			// match returns Ashmore & Cartier Islands for "OC", and a dictionary keyed on it
			// would throw on the duplicate keys.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc265, CtryName = "Swaziland", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "SZ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc266, CtryName = "Sweden", DomName = "Sverige" , EUC = 2, Vies = "SE", Curcy = "SEK", VehicleReg = "S", ISO3166a2 = "SE"
				}
			);
			// EUC 1 with Curcy "CHF" and DomName "Suisse", one of several DomName values in a
			// language other than that of CtryName.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc267, CtryName = "Switzerland", DomName = "Suisse" , EUC = 1, Vies = "", Curcy = "CHF", VehicleReg = "CH", ISO3166a2 = "CH"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc268, CtryName = "Syria", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "SYR", ISO3166a2 = "SY"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc269, CtryName = "Tajikistan", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "TJ", ISO3166a2 = "TJ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc270, CtryName = "Thailand", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "T", ISO3166a2 = "TH"
				}
			);
			// Listed after Thailand rather than under N, another break in the CtryName order.
			// DomName is set here even though EUC is 0.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc271, CtryName = "North Macedonia", DomName = "Severna Makedonija" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "NMK", ISO3166a2 = "MK"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc272, CtryName = "Timor-Leste", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "TL"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc273, CtryName = "Togo", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "TG", ISO3166a2 = "TG"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc274, CtryName = "Tonga", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "TO"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc275, CtryName = "Trinidad and Tobago", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "TT", ISO3166a2 = "TT"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc276, CtryName = "Tunisia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "TN", ISO3166a2 = "TN"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc277, CtryName = "Turkey", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "TR", ISO3166a2 = "TR"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc278, CtryName = "Turkmenistan", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "TM", ISO3166a2 = "TM"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc279, CtryName = "Tuvalu", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "TV"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc280, CtryName = "Uganda", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "EAU", ISO3166a2 = "UG"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc281, CtryName = "Ukraine", DomName = "Ukraina" , EUC = 1, Vies = "", Curcy = "UAH", VehicleReg = "UA", ISO3166a2 = "UA"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc282, CtryName = "United Arab Emirates", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "UAE", ISO3166a2 = "AE"
				}
			);
			// The only EUC 1 row with a non-empty Vies ("GB"). Filtering Vies rows by EUC of 2 or
			// more leaves this row out, while filtering on a non-empty Vies keeps it. Vies,
			// VehicleReg and ISO3166a2 all read "GB", and Curcy is "GBP".
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc283, CtryName = "United Kingdom", DomName = "" , EUC = 1, Vies = "GB", Curcy = "GBP", VehicleReg = "GB", ISO3166a2 = "GB"
				}
			);
			// Sits between the United Kingdom and USA rather than near Tajikistan and Thailand,
			// the last row of the first run that is out of CtryName order.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc284, CtryName = "Tanzania", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "EAT", ISO3166a2 = "TZ"
				}
			);
			// CtryName "USA" is the same text as VehicleReg "USA", so a search that tries names
			// and codes alike lands on this one row either way. ISO3166a2 is "US" and Curcy is
			// "USD".
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc285, CtryName = "USA", DomName = "" , EUC = 0, Vies = "", Curcy = "USD", VehicleReg = "USA", ISO3166a2 = "US"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc286, CtryName = "Uruguay", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "UY", ISO3166a2 = "UY"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc287, CtryName = "Uzbekistan", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "UZ", ISO3166a2 = "UZ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc288, CtryName = "Vanuatu", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "VU"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc289, CtryName = "Venezuela", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "YV", ISO3166a2 = "VE"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc290, CtryName = "Viet Nam", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "VN", ISO3166a2 = "VN"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc291, CtryName = "Yemen", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "YAR", ISO3166a2 = "YE"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc292, CtryName = "Zambia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "Z", ISO3166a2 = "ZM"
				}
			);
			// Last row of the first alphabetical run, Cc101 to Cc293; the rows after it start
			// again at A.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc293, CtryName = "Zimbabwe", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "ZW", ISO3166a2 = "ZW"
				}
			);
			// Starts a second alphabetical run, Cc294 to Cc333, that is not merged with the first,
			// so CtryName order resets here. EUC is 0 in every row of this run, and most of its
			// rows fill only CtryName and ISO3166a2.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc294, CtryName = "American Samoa", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "AS"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc295, CtryName = "Anguilla", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "AI"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc296, CtryName = "Antarctica", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "AQ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc297, CtryName = "Aruba", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "AW"
				}
			);
			// This is the first row with ISO3166a2 "OC". It shadows the later "OC" rows in any
			// first-match lookup by ISO code.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc298, CtryName = "Ashmore & Cartier Islands", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "OC"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc299, CtryName = "Bermuda", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "BM"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc300, CtryName = "Bouvet Island", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "BV"
				}
			);
			// VehicleReg "BVI" recurs on the last row, Virgin Islands, making it the only
			// non-empty VehicleReg that appears twice. A first-match lookup on "BVI" returns this
			// row and never the later one, while ISO3166a2 ("VG" and "VI") tells the two apart.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc301, CtryName = "British Virgin Islands", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "BVI", ISO3166a2 = "VG"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc302, CtryName = "Cayman Islands", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "KY"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc303, CtryName = "Christmas Island", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "CX"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc304, CtryName = "Clipperton Island", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "OC"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc305, CtryName = "Cocos (Keeling) Islands", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "CC"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc306, CtryName = "Cook Islands", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "CK"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc307, CtryName = "Coral Sea Islands", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "OC"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc308, CtryName = "Falkland Islands", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "FK"
				}
			);
			// VehicleReg "FO" equals its own ISO3166a2. This is one of the few rows in the second
			// run with any VehicleReg.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc309, CtryName = "Faroe Islands", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "FO", ISO3166a2 = "FO"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc310, CtryName = "French Guiana", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "GF"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc311, CtryName = "French Polynesia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "PF"
				}
			);
			// Gibraltar's "GBZ" and Guernsey's "GBG" begin with "GB", the United Kingdom's code.
			// Only exact matching keeps them apart from it.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc312, CtryName = "Gibraltar", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "GBZ", ISO3166a2 = "GI"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc313, CtryName = "Greenland", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "GL"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc314, CtryName = "Guadeloupe", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "GP"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc315, CtryName = "Guam", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "GU"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc316, CtryName = "Guernsey", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "GBG", ISO3166a2 = "GG"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc317, CtryName = "Hong Kong", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "HK"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc318, CtryName = "Juan de Nova Island", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "OC"
				}
			);
			// Kosovo has a VehicleReg, "RKS", but shares ISO3166a2 "OC" with the other rows listed
			// above Swaziland. A match on the ISO code alone cannot tell these rows apart, while
			// CtryCode can.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc319, CtryName = "Kosovo", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RKS", ISO3166a2 = "OC"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc320, CtryName = "Macau", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "MO"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc321, CtryName = "Martinique", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "MQ"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc322, CtryName = "Mayotte", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "YT"
				}
			);
			// ISO3166a2 "MS" is also Mauritius's VehicleReg, so "MS" resolves to different rows
			// depending on the column searched.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc323, CtryName = "Montserrat", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "MS"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc324, CtryName = "Navassa Island", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "OC"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc325, CtryName = "Netherland Antilles", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "OC"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc326, CtryName = "New Caledonia", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "NC"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc327, CtryName = "Niue", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "NU"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc328, CtryName = "Norfolk Island", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "NF"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc329, CtryName = "Puerto Rico", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "PR"
				}
			);
			// One of two rows in the second run with a DomName. VehicleReg is "RC".
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc330, CtryName = "Taiwan", DomName = "Republic of China" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "RC", ISO3166a2 = "TW"
				}
			);
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc331, CtryName = "Tokelau", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "", ISO3166a2 = "TK"
				}
			);
			// VehicleReg "CV" is Cape Verde's ISO3166a2. Cape Verde has no VehicleReg, so "CV"
			// looked up as a VehicleReg can only find this row.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc332, CtryName = "Vatican City", DomName = "" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "CV", ISO3166a2 = "VA"
				}
			);
			// Last row: after this Add the list holds 233 rows, Cc101 through Cc333 in order, and
			// control returns to RS, which hands the list out. VehicleReg "BVI" repeats the
			// British Virgin Islands value, so this row is reached by VehicleReg only through a
			// lookup that returns all matches.
			T.Add
			(
			    new EU.CountryRow
			    {
				    CtryCode = CtryCodes.Cc333, CtryName = "Virgin Islands", DomName = "American Virgin Islands" , EUC = 0, Vies = "", Curcy = "", VehicleReg = "BVI", ISO3166a2 = "VI"
				}
			);
		}
	}
}
