namespace TORVITRA.Core;

/// <summary>
/// The company's applications and names.
/// </summary>
public static class CompanyTools
{
    public const string AktinaComp = "Aktina";

    public const string ZentevioComp = "Zentevio";

    /// <summary>
    /// The company's contact number; with <paramref name="intl"/> in international form.
    /// </summary>
    public static string ZentevioPhones(bool intl) => intl ? "+30 2100000000" : "2100000000";

    public static readonly Guid AppGUID_Launcher = new("7D1A6C52-3F0E-4B8A-9C61-2E5B0F4A9D13");

    public static readonly Guid AppGUID_FS = new("4B9E2F07-8A3C-4D51-B6E2-91C0D7A5F348");

    public static readonly Guid AppGUID_HelpDesk = new("C05F3A91-6D2B-4E78-A4C3-5B8E1F2D0A67");

    public static readonly Guid AppGUID_CybetixConfig = new("9A3E7C15-2B64-4F0D-8E91-C7D25B4A6F08");

    /// <summary>
    /// The running application, as AppsPreparation set it.
    /// </summary>
    public static Guid AppGUID { get; set; }

    private static readonly Dictionary<Guid, string> AppNames = new()
    {
        [AppGUID_Launcher] = "Launcher",
        [AppGUID_FS] = "Filesaver",
        [AppGUID_HelpDesk] = "HelpDesk",
        [AppGUID_CybetixConfig] = "Cybetix configurator"
    };

    public static string AppNameByGuid(Guid? appGuid = null) => AppNames.TryGetValue(appGuid ?? AppGUID, out var name) ? name : "";
}
