/*
 * Plain settable holder of two bytes, a short and a string.
 */
namespace TORVITRA.Core.UI;

public sealed class AmenuItem
{
    public byte Pos { get; set; }
    public short Fnc { get; set; }
    public byte Atr { get; set; }
    public string Cap { get; set; }
}
