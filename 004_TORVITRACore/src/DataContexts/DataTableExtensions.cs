/*
 * Turns a sequence of objects into a DataTable named after the element type. The table has one
 * column per public instance property and one row per item, and each row's values are taken in the
 * same property order as the columns.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System;

namespace TORVITRA.Core.DataContexts {
	public static class DataTableExtensions {
		public static DataTable AsDataTable<T>(this IEnumerable<T> items) {
			DataTable dataTable = new DataTable(typeof(T).Name);
			PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public);
			foreach (PropertyInfo propertyInfo in properties) {
				dataTable.Columns.Add(propertyInfo.Name, DataTableExtensions.GetCoreType(propertyInfo.PropertyType));
			}
			foreach (T item in items) {
				object[] array = new object[properties.Length];
				for (int j = 0; j < properties.Length; j++) {
					array[j] = properties[j].GetValue(item, null);
				}
				dataTable.Rows.Add(array);
			}
			return dataTable;
		}

		/// <summary>
		/// DataTable columns cannot be typed as Nullable&lt;T&gt;, so Nullable&lt;int&gt; becomes
		/// int. Reference types and plain value types pass through unchanged.
		/// </summary>
		private static Type GetCoreType(Type t) {
			if (t != null && DataTableExtensions.IsNullable(t)) {
				if (!t.IsValueType) {
					return t;
				}
				return Nullable.GetUnderlyingType(t);
			}
			return t;
		}

		private static bool IsNullable(Type t) {
			return !t.IsValueType || (t.IsGenericType && typeof(Nullable<>) == t.GetGenericTypeDefinition());
		}
	}
}
