using TORVITRA.Core.FoFi;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.XvaluesMgt.XVctrls;

namespace TORVITRA.Core.XvaluesMgt
{
    public static class XVTools
    {
        public enum XVpart
        {
            AsComp,
            AsTxt,
            AsValue
        }
        /// <summary>
        /// Composites are stored in this version as : txt·value, no whitespaces around · are allowed.
        /// </summary>
        public static string GetValPart(string composite, XVpart part) => part switch
        {
            XVpart.AsComp => composite,
            XVpart.AsTxt => StrTools.GetArg(composite, 1, "·", true, true),
            XVpart.AsValue => StrTools.GetArg(composite, 2, "·", true, true),
            _ => null,
        };
      
    }
}
