/*
 * Trims vatNum and prefixes the country's Vies code plus sep only when apply is set, ctryCode is
 * neither null nor Cc000, euc isn't below 2 and ToByteN reads the first character.
 */
#nullable enable

namespace TORVITRA.Core.Cults.EU;

public static class CountriesTools {
	public static string VatNumPrefix(string vatNum, CtryCodes? ctryCode = null, byte? euc = null, string sep = "", bool apply = true) {
		if (vatNum.nvs()) {
			return "";
		}

		vatNum = vatNum.Trimx();
		if (!apply || !ctryCode.HasValue || ctryCode.Value == CtryCodes.Cc000 || euc < 2) {
			return vatNum;
		}

		var num = vatNum.Left(1).ToByteN();
		if (!num.HasValue) {
			return vatNum;
		}

		var country = CtryCodesTypeMgt.GetCountry(ctryCode.Value);
		return country != null ? country.Vies + sep + vatNum : vatNum;
	}
}
