/*
 * Pairs a key of any type with an integer count.
 */
namespace TORVITRA.Core.Abstract
{
    public class CountOfT<T>
    {
        public T   Key   { get; set; }
        public int Count { get; set; }
    }
}
