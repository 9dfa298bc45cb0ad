/*
 * Holds one country's record: CtryCodes key, names, EUC byte, Vies code, currency, vehicle
 * registration and ISO 3166 alpha-2 code.
 */
#nullable enable
namespace TORVITRA.Core.Cults.EU;

public class CountryRow {

	public CtryCodes CtryCode { get; set; }

	public string? CtryName { get; set; }

	public string? DomName { get; set; }

	public byte EUC { get; set; }

	public string? Vies { get; set; }

	public string? Curcy { get; set; }

	public string? VehicleReg { get; set; }

	public string? ISO3166a2 { get; set; }
}
