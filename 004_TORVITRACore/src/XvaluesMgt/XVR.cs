/*
 * Raw value record from storage: value id, field code and stored text.
 */
namespace TORVITRA.Core.XvaluesMgt
{
    public class XVR
    {
        public int? ValueID { get; set; }
        public int FieldCode { get; set; }
        public string Value { get; set; }
    }
}
