/*
 * Builds a fixed tree of development folder paths from one drive root through constant
 * concatenation, and reports whether the running executable's folder equals the build output
 * folder.
 */
namespace TORVITRA.Core.FoFi;

public static class DevFoFi
{
    public const string DevRoot = @"D:\";
    public const string DevSWFo = DevRoot + @"Production\Software\";
    public const string DevDotNetFo = DevSWFo + @".net\";
    public const string DevAppsFo = DevDotNetFo + @"Apps\";
    public const string DevCommonsFo = DevDotNetFo + @"Commons\";
    const string DevSupFo = DevDotNetFo + @"Sup\";
    public const string DevToolsFo = DevSupFo + @"Tools\";
    public const string DevSupBuildFo = DevDotNetFo + @"Sup.Build\Static\Bin\";
    public const string DevPartyFo = DevSupFo + @"3rdParty\";
    public const string DevXtraELFo = DevPartyFo + @"DevExpress\Bin\EL\";
    public const string KENIXsolution = DevDotNetFo + "TORVITRA.sln";

    private static bool? runOnDevFo = null;
    public static bool RunOnDevFo
    {
        get
        {
            // The first read compares SysFoFi.ExeFo with DevSupBuildFo and stores the result in
            // the nullable field, so later reads skip the comparison.
            if (runOnDevFo is null)
                runOnDevFo = StrTools.AreEqual(SysFoFi.ExeFo, DevSupBuildFo);
            return runOnDevFo.Value;
        }
    }
}
