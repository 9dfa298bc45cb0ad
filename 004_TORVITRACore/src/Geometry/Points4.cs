/*
 * Holds four values of one type in X1 to X4; Excel's range helpers read them as row1, col1, row2,
 * col2.
 */
namespace TORVITRA.Core.Geometry;

public sealed class Points4<T> {
    public Points4() {
    }

    public Points4(T x1, T x2, T x3, T x4) {
        X1 = x1;
        X2 = x2;
        X3 = x3;
        X4 = x4;
    }

    public T X1 { get; set; }

    public T X3 { get; set; }

    public T X2 { get; set; }

    public T X4 { get; set; }
}
