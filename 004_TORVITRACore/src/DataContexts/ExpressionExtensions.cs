using System;
using System.Linq.Expressions;

namespace TORVITRA.Core.DataContexts
{
    /// <summary>
    /// Comparisons between a nullable and a plain (or null) expression: the plain side is lifted
    /// to the nullable type first, so the lifted operator applies (a null side gives false).
    /// </summary>
    public static class ExpressionExtensions
    {
        public static Expression GreaterThanOrEqualNullable(this Expression e1, Expression e2)
        {
            LiftToSameType(ref e1, ref e2);
            return Expression.GreaterThanOrEqual(e1, e2);
        }

        public static Expression LessThanOrEqualNullable(this Expression e1, Expression e2)
        {
            LiftToSameType(ref e1, ref e2);
            return Expression.LessThanOrEqual(e1, e2);
        }

        private static bool IsNullable(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>);

        // A boxed TKey? constant arrives as TKey, or as object when null; both become the other side's nullable type.
        private static void LiftToSameType(ref Expression e1, ref Expression e2)
        {
            if (e1.Type == e2.Type) return;
            if (IsNullable(e1.Type) && !IsNullable(e2.Type))
                e2 = Expression.Convert(e2, e1.Type);
            else if (!IsNullable(e1.Type) && IsNullable(e2.Type))
                e1 = Expression.Convert(e1, e2.Type);
        }
    }
}
