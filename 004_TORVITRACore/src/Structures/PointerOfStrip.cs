/*
 * Generic holder of two values of one type, Cnt and Pos, with no logic.
 */
namespace TORVITRA.Core.Structures
{
    public class PointerOfStrip<T>
    {
        public T Cnt { get; set; }
        public T Pos { get; set; }
    }
}
