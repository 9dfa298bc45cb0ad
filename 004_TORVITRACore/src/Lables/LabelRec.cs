/*
 * Holds ten string fields, F01 through F10, as a plain record with public getters and setters and
 * no logic of its own.
 */
namespace TORVITRA.Core.Lables
{
    public class LabelRec
    {
        #region Properties
        public string F01 { get; set; }
        public string F02 { get; set; }
        public string F03 { get; set; }
        public string F04 { get; set; }
        public string F05 { get; set; }
        public string F06 { get; set; }
        public string F07 { get; set; }
        public string F08 { get; set; }
        public string F09 { get; set; }
        public string F10 { get; set; }
        #endregion

    }
}
