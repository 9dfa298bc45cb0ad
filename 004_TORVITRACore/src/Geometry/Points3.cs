/*
 * Holds three values of one type as settable X1 to X3, set via constructor or individually.
 */
namespace TORVITRA.Core.Geometry;

public sealed class Points3<T> {
    public Points3() {
    }

    public Points3(T x1, T x2, T x3) {
        X1 = x1;
        X2 = x2;
        X3 = x3;
    }

    public T X1 { get; set; }

    public T X2 { get; set; }

    public T X3 { get; set; }
}
