/*
 * Normalizes a city name through two ordered replacements; the second matches the first one's
 * output.
 */
namespace TORVITRA.Core.Biz {
	public static class CityTools {
		public static string CityFix (string city) {
			city = StrTools.Replc (city, "ΑΧΑΙΑ", "ΑΧΑΪΑ");
			city = StrTools.Replc (city, "Κ ΑΧΑΪΑ", "ΚΑΤΩ ΑΧΑΪΑ");
			return city;
		}
	}
}
