/*
 * Query-building extensions for IQueryable and IEnumerable sources. They provide first-match field
 * lookup, conditional filters, ordering by a property name given as text, inclusive range filters,
 * inclusion and exclusion against value lists, and duplicate detection by a grouping key. Filters
 * are built as expression trees: IQueryable overloads hand them to the provider, while IEnumerable
 * overloads compile them and filter in memory. Each IsBtwn overload without the aplly flag
 * forwards to the flagged one with aplly true, and each flagged overload returns the source
 * untouched when aplly is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using TORVITRA.Core.Abstract;
using TORVITRA.Core.Generics;
using TORVITRA.Core.SqlSrv;

namespace TORVITRA.Core.DataContexts
{
    public static class QueryExtensions
    {
        public static TResult GetAny<TSource, TResult>(this IQueryable<TSource> source, Expression<Func<TSource, bool>> whereExpression, Expression<Func<TSource, TResult>> field)
        {
            // FirstOrDefault executes the query, and the field selector is compiled on each call
            // and run in memory on the fetched object. When nothing matches, default(TResult) is
            // returned, so for a value type a missing row and a stored zero look the same.
            var rec = source.FirstOrDefault(whereExpression);
            return rec != null ? field.Compile().Invoke(rec) : default;
        }
        public static IQueryable<TSource> WhereIf<TSource>(this IQueryable<TSource> source, bool condition, Expression<Func<TSource, bool>> predicate)
        {
            return condition ? source.Where(predicate) : source;
        }
        public static IQueryable<TSource> OrderBy<TSource>(this IQueryable<TSource> source, string orderByField, bool ascendingOrder = true)
        {
            // Names rejected by nvs, and names matching no public property of TSource, both return
            // the source unordered without error. The property lookup is case-sensitive.
            if (orderByField.nvs()) { return source; }

            string orderType = ascendingOrder ? "OrderBy" : "OrderByDescending";

            Type type = typeof(TSource);
            PropertyInfo property = type.GetProperty(orderByField);
            ParameterExpression parameter = Expression.Parameter(type, "p");
            if (property != null)
            {
                // Builds p => p.Prop and a call to Queryable.OrderBy or OrderByDescending, with
                // the property's type as the key type. For example, "Name" with ascendingOrder
                // false yields source.OrderByDescending(p => p.Name). Because this is a fresh
                // OrderBy, it replaces any earlier ordering rather than adding a secondary sort.
                LambdaExpression lambdaExpression = Expression.Lambda(Expression.MakeMemberAccess(parameter, property), parameter);

                MethodCallExpression resultExpression = Expression.Call(
                    typeof(Queryable),
                    orderType,
                    new Type[] { type, property.PropertyType },
                    source.Expression,
                    Expression.Quote(lambdaExpression));

                return source.Provider.CreateQuery<TSource>(resultExpression);
            }

            return source;
        }

        public static IEnumerable<TSource> IsBtwn<TSource, TKey>(this IEnumerable<TSource> source, Expression<Func<TSource, TKey?>> field, TKey? frm, TKey? to) where TKey : struct, IComparable<TKey>
        {
            return source.IsBtwn(field, frm, to, aplly: true);
        }
        public static IEnumerable<TSource> IsBtwn<TSource, TKey>(this IEnumerable<TSource> source, Expression<Func<TSource, TKey?>> field, TKey? frm, TKey? to, bool aplly) where TKey : struct, IComparable<TKey>
        {
            if (!aplly) return source;

            // The selector is invoked inside the new lambda with its own parameters. Both bounds
            // are inclusive and are combined with Expression.And, so both comparisons are
            // evaluated: frm 10 and to 20 keep 10, 15 and 20 and drop 9 and 21. The Nullable
            // comparison helpers decide how null keys or null bounds compare.
            var body = Expression.Invoke(field, field.Parameters);
            Expression f = body.GreaterThanOrEqualNullable(Expression.Constant(frm));
            Expression t = body.LessThanOrEqualNullable(Expression.Constant(to));

            // The predicate is compiled once per call and applied with Enumerable.Where, so the
            // filtering runs in memory.
            Func<TSource, bool> predicate = Expression.Lambda<Func<TSource, bool>>(Expression.And(f, t), field.Parameters).Compile();
            return source.Where(predicate);
        }

        public static IEnumerable<TSource> IsBtwn<TSource, TKey>(this IEnumerable<TSource> source, Expression<Func<TSource, TKey>> field, TKey frm, TKey to) where TKey : IComparable<TKey>
        {
            return source.IsBtwn(field, frm, to, aplly: true);
        }
        public static IEnumerable<TSource> IsBtwn<TSource, TKey>(this IEnumerable<TSource> source, Expression<Func<TSource, TKey>> field, TKey frm, TKey to, bool aplly) where TKey : IComparable<TKey>
        {
            if (!aplly) return source;

            var body = Expression.Invoke(field, field.Parameters);
            // Expression.GreaterThanOrEqual requires TKey to define the >= and <= operators, as
            // numeric types and DateTime do. IComparable<TKey> is not used here, so a key type
            // without those operators makes this call throw.
            Expression f = Expression.GreaterThanOrEqual(body, Expression.Constant(frm));
            Expression t = Expression.LessThanOrEqual(body, Expression.Constant(to));

            Func<TSource, bool> predicate = Expression.Lambda<Func<TSource, bool>>(Expression.And(f, t), field.Parameters).Compile();
            return source.Where(predicate);
        }

        public static IQueryable<TSource> IsBtwn<TSource, TKey>(this IQueryable<TSource> source, Expression<Func<TSource, TKey?>> field, TKey? frm, TKey? to) where TKey : struct, IComparable<TKey>
        {
            return source.IsBtwn(field, frm, to, aplly: true);
        }
        public static IQueryable<TSource> IsBtwn<TSource, TKey>(this IQueryable<TSource> source, Expression<Func<TSource, TKey?>> field, TKey? frm, TKey? to, bool aplly) where TKey : struct, IComparable<TKey>
        {
            if (!aplly) return source;

            var body = Expression.Invoke(field, field.Parameters);
            Expression f = body.GreaterThanOrEqualNullable(Expression.Constant(frm));
            Expression t = body.LessThanOrEqualNullable(Expression.Constant(to));

            var lambda = Expression.Lambda<Func<TSource, bool>>(Expression.And(f, t), field.Parameters);
            // The lambda stays an expression tree, so the query provider translates the range test
            // instead of running it in memory.
            return source.Where(lambda);
        }

        public static IQueryable<TSource> IsBtwn<TSource, TKey>(this IQueryable<TSource> source, Expression<Func<TSource, TKey>> field, TKey frm, TKey to) where TKey : IComparable<TKey>
        {
            return source.IsBtwn(field, frm, to, aplly: true);
        }
        public static IQueryable<TSource> IsBtwn<TSource, TKey>(this IQueryable<TSource> source, Expression<Func<TSource, TKey>> field, TKey frm, TKey to, bool aplly) where TKey : IComparable<TKey>
        {
            if (!aplly) return source;

            var body = Expression.Invoke(field, field.Parameters);
            Expression f = Expression.GreaterThanOrEqual(body, Expression.Constant(frm));
            Expression t = Expression.LessThanOrEqual(body, Expression.Constant(to));

            var lambda = Expression.Lambda<Func<TSource, bool>>(Expression.And(f, t), field.Parameters);
            return source.Where(lambda);
        }

        public static IQueryable<TElement> IsIn<TElement, TValue>(this IQueryable<TElement> source, Expression<Func<TElement, TValue>> propertySelector, params TValue[] values)
        {
            return source.Where(WhereInExpression(propertySelector, values));
        }
        public static IQueryable<TElement> IsIn<TElement, TValue>(this IQueryable<TElement> source, Expression<Func<TElement, TValue>> propertySelector, IEnumerable<TValue> values)
        {
            return source.Where(WhereInExpression(propertySelector, values));
        }

        private static Expression<Func<TElement, bool>> WhereInExpression<TElement, TValue>(Expression<Func<TElement, TValue>> propertySelector, IEnumerable<TValue> values)
        {
            ParameterExpression p = propertySelector.Parameters.Single();
            IList<TValue> valList = values as IList<TValue> ?? values.ToList();

            // p => valList.Contains(p.PropertyName)
            if (!valList.Any()) return x => false;
            // Each value becomes selector == constant, typed as TValue so that null can be
            // compared, and the tests are joined with Expression.Or. For example, values {3, 5}
            // give p => p.Id == 3 | p.Id == 5. An empty list yields a predicate that is always
            // false, so no row passes.
            return Expression.Lambda<Func<TElement, bool>>(valList.Select(value => Expression.Equal(propertySelector.Body, Expression.Constant(value, typeof(TValue)))).Aggregate(Expression.Or), p);
        }

        public static IQueryable<TElement> NotIsIn<TElement, TValue>(this IQueryable<TElement> source, Expression<Func<TElement, TValue>> propertySelector, params TValue[] values)
        {
            return source.Where(GetWhereNotInExpression(propertySelector, values));
        }
        public static IQueryable<TElement> NotIsIn<TElement, TValue>(this IQueryable<TElement> source, Expression<Func<TElement, TValue>> propertySelector, IEnumerable<TValue> values)
        {
            return source.Where(GetWhereNotInExpression(propertySelector, values));
        }

        /// <summary>
        /// An empty value list yields a predicate that is always true, so no row is excluded.
        /// </summary>
        private static Expression<Func<TElement, bool>> GetWhereNotInExpression<TElement, TValue>(Expression<Func<TElement, TValue>> propertySelector, IEnumerable<TValue> values)
        {
            // The selector's own parameter is reused, so its body can be placed directly into the
            // new lambda.
            var p = propertySelector.Parameters.Single();
            var valList = values as IList<TValue> ?? values.ToList();

            if (!valList.Any())
            {
                return x => true;
            }
            // p => p.PropertyName != val1           AND   p.PropertyName != val2         AND etc
            return Expression.Lambda<Func<TElement, bool>>(valList.Select(value => Expression.NotEqual(propertySelector.Body, Expression.Constant(value, typeof(TValue)))).Aggregate(Expression.And), p);
        }
        /// <summary>
        /// Returns each key that occurs in more than one row, once per key; keys A, A, B give just
        /// A.
        /// </summary>
        public static IQueryable<TKey> Duplicates<TSource, TKey>(this IQueryable<TSource> source, Expression<Func<TSource, TKey>> groupBy)
        {
            return
                from x in source.GroupBy(groupBy) // from Linq.Queryable
                where x.Count() > 1               // from Linq.Enumerable
                select x.Key;
        }

        public static IQueryable<TSource> GetDuplicates<TSource, TKey>(this IQueryable<TSource> source, Expression<Func<TSource, TKey>> groupBy)
        {
            // Returns every source row whose key occurs more than once, flattening the qualifying
            // groups back into rows.
            var li = source.GroupBy(groupBy).Where(w => w.Count() > 1).SelectMany(s => s);
            return li;
        }
        public static IQueryable<CountOfT<TKey>> DuplicatesCounts<TSource, TKey>(this IQueryable<TSource> source, Expression<Func<TSource, TKey>> groupBy)
        {
            IQueryable<IGrouping<TKey, TSource>> g = source.GroupBy(groupBy).Where(w => w.Count() > 1);
            // Builds y => new CountOfT<TKey> { Key = y.Key, Count = Enumerable.Count<TSource>(y) }
            // by hand. CountOfT<TKey> needs a parameterless constructor and settable Key and int
            // Count properties, whose setter methods Bind accepts. The Single lookup picks the
            // Count overload whose only parameter is IEnumerable<T>, which excludes the overload
            // taking a predicate. Keys A, A, B, C, C, C give {A, 2} and {C, 3}.
            ParameterExpression ypar = Expression.Parameter((typeof(IGrouping<TKey, TSource>)), "y");
            Expression<Func<IGrouping<TKey, TSource>, CountOfT<TKey>>>
              exp2 = Expression.Lambda<Func<IGrouping<TKey, TSource>, CountOfT<TKey>>>(
                (Expression)Expression.MemberInit(
                  Expression.New(typeof(CountOfT<TKey>)),
                   Expression.Bind(typeof(CountOfT<TKey>).GetMethod("set_Key", new Type[] { typeof(TKey) }), Expression.Property(ypar, typeof(IGrouping<TKey, TSource>).GetMethod("get_Key", new Type[] { }))),
                   Expression.Bind(typeof(CountOfT<TKey>).GetMethod("set_Count", new Type[] { typeof(int) }), Expression.Call(null, typeof(Enumerable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Single(m => m.Name == "Count" && m.IsGenericMethodDefinition && m.IsStatic && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 1 && m.ReturnType == typeof(int) && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[] { typeof(IEnumerable<>).MakeGenericType(m.GetGenericArguments()[0]) })).MakeGenericMethod(typeof(TSource)), new Expression[] { ypar }))),
                ypar);
            return g.Select(exp2);
        }
        public static IQueryable<Tuple<TKey, int>> DuplicatesCountsAsTuble<TSource, TKey>(this IQueryable<TSource> source, Expression<Func<TSource, TKey>> groupBy)
        {
            // Produces the same pairs as DuplicatesCounts but as Tuple<TKey, int>, with Count
            // written twice in the query.
            return from x in source.GroupBy(groupBy)
                   where x.Count() > 1
                   select Tuple.Create(x.Key, x.Count());
        }
    }
}
