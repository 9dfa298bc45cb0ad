// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Linq;
using System.Linq.Expressions;

namespace DevExpress.Data.Linq.Helpers
{
    public static class QueryableHelpers
    {
        // The number of elements of a query whose element type is known only at run time; the query runs on its provider.
        public static int Count(this IQueryable source)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));

            return source.Provider.Execute<int>(Expression.Call(typeof(Queryable), nameof(Queryable.Count), new[] { source.ElementType }, source.Expression));
        }
    }
}
