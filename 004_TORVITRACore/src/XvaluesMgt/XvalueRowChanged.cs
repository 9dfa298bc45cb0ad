using System.Linq;

namespace TORVITRA.Core.XvaluesMgt
{
    /// <summary>
    /// Provides us with potential selection of xvalues from FieldRow/XvalueRow.
    /// </summary>
    public class XvalueRowChanged
    { 
      /// <summary>
      /// Setters are internal, so only this assembly fills in the row pair.
      /// </summary>
      public FieldRow FR { get; internal set; }
      public XvalueRow XVR { get; internal set; }
    }
}
