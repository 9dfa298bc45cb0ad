/*
 * Builds T-SQL script text from a DataTable. GenIns writes multi-row INSERT statements, and GenUpd
 * writes one UPDATE per row keyed on an id column. Both drop removeFields and any EntitySet<>
 * association columns, render each cell as a SQL literal through GetColumnValue, optionally add GO
 * batch separators and trim the final line break.
 */
using TORVITRA.Core.ABC;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.SqlSrv;
using TORVITRA.Core.SystemTools;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System;

namespace TORVITRA.Core.DataContexts {
	public static class SqlScriptsGeneration {
		public static string GenIns(DataTable tbl, string[] removeFields = null, bool insGOend = true) {
			List<string> list = new List<string>();
			if (removeFields != null) {
				list.AddRange(removeFields);
			}
			// Comparing Type.Name catches every closed EntitySet<T>, because all of them share the
			// generic name EntitySet`1.
			list.AddRange(from col in tbl.Columns.Cast<DataColumn>()
						  where IsTable(col)
						  select col.ColumnName);
			List<string> list2 = (from col in tbl.Columns.Cast<DataColumn>()
								  where !list.Any((string x) => x.AreEqual(col.ColumnName))
								  select "[" + col.ColumnName + "]").ToList<string>();
			StringBuilder stringBuilder = new StringBuilder();
			bool flag = false;
			bool flag2 = true;
			string insHead = "INSERT INTO [" + tbl.TableName + "] (" + list2.ToStrs<string>(", ", null, true, false, null) + ")\r\nVALUES ";
			int rowCnt = 0;
			stringBuilder.AppendFormat(insHead);
			foreach (object obj in tbl.Rows) {
				DataRow row = (DataRow)obj;
				flag = true;
				// Row one follows the header directly, and rowCnt starts counting from row two.
				// Row 1001 therefore brings rowCnt to 1000 and starts a new INSERT header, which
				// keeps each VALUES list to 1000 rows, the SQL Server limit for a row constructor.
				if (flag2) {
					flag2 = false;
					stringBuilder.AppendLine("");
				}
				else if (++rowCnt % 1000 == 0) {
					stringBuilder.AppendLine("");
					stringBuilder.AppendFormat(insHead);
					stringBuilder.AppendLine("");
				}
				else {
					stringBuilder.AppendLine(",");
				}
				stringBuilder.Append("\t(");
				stringBuilder.Append(SqlScriptsGeneration.GetInsertColumnValues(tbl, row, list));
				stringBuilder.Append(")");
			}
			stringBuilder.AppendLine("");
			// GO is added only when at least one row was written and insGOend is set.
			if (flag & insGOend) {
				stringBuilder.AppendLine("GO");
			}
			// Drops the trailing new line from AppendLine, so the script does not end with an
			// empty line.
			if (stringBuilder.Length > 2) {
				stringBuilder.Length -= Environment.NewLine.Length;
			}
			return stringBuilder.ToStr();
		}
		public static string GenUpd(string tblName, DataTable table, string idCol = null, string[] removeFields = null, int? insGOevery = null, bool insGOend = true) {
			List<string> list = new List<string>();
			if (removeFields != null) {
				list.AddRange(removeFields);
			}
			list.AddRange(from col in table.Columns.Cast<DataColumn>()
						  where IsTable(col)
						  select col.ColumnName);
			// idCol is removed from the SET list. The WHERE clause writes its value through
			// the same typed formatter used for SET values.
			list.Add(idCol);
			List<string> list2 = (from col in table.Columns.Cast<DataColumn>()
								  where !list.Any((string x) => x.AreEqual(col.ColumnName))
								  select col.ColumnName).ToList<string>();
			StringBuilder stringBuilder = new StringBuilder();
			bool flag = false;
			bool flag2 = false;
			bool flag3 = false;
			int num = 0;
			foreach (object obj in table.Rows) {
				DataRow row = (DataRow)obj;
				flag = true;
				stringBuilder.Append("UPDATE [" + tblName + "] SET ");
				foreach (object obj2 in table.Columns) {
					DataColumn col = (DataColumn)obj2;
					if (list2.Contains(col.ColumnName)) {
						flag2 = true;
						stringBuilder.Append("[" + col.ColumnName + "] = " + SqlScriptsGeneration.GetColumnValue(row, col) + ", ");
					}
				}
				if (flag2) {
					// Each SET pair ends with a comma and a space, so cutting two characters
					// removes the last separator.
					stringBuilder.Length -= 2;
				}
				stringBuilder.AppendLine(" WHERE [" + idCol + "] = " + SqlScriptsGeneration.GetColumnValue(row, table.Columns[idCol]));
				flag3 = false;
				// With insGOevery 2, four rows get GO after rows 2 and 4, and flag3 stops a second
				// GO at the end. Three rows get GO after row 2 and one more at the end.
				if (insGOevery == null) continue;
				if (insGOevery.Value == ++num) {
					num = 0;
					stringBuilder.AppendLine("GO");
					flag3 = true;
				}
			}
			if (flag && insGOend && !flag3) {
				stringBuilder.AppendLine("GO");
			}
			if (stringBuilder.Length > 2) {
				stringBuilder.Length -= Environment.NewLine.Length;
			}
			return stringBuilder.ToStr();
		}

		private static bool IsTable(DataColumn col) {
			return col.DataType.Name == typeof(EntitySet<>).Name;
		}
		/// <summary>
		/// Turns one cell into a SQL literal. DBNull is tested first, so a null of any column type
		/// becomes NULL.
		/// </summary>
		private static string GetColumnValue(DataRow row, DataColumn col) {
			string text;
			Type dataType = col.DataType;
			object value = row[col.ColumnName];
			if (value == DBNull.Value) {
				text = "NULL";
			} else if (dataType == typeof(bool)) {
				text = (ToX.ToBool(value) ? "1" : "0");
			} else if (dataType == typeof(float) || dataType == typeof(double) || dataType == typeof(decimal)) {
				text = ToX.ToStrViaObj(value, System.Globalization.CultureInfo.InvariantCulture, null);
			} else if (dataType == typeof(DateTime)) {
				text = "'" + ToX.ToDateN(value).ToStr("yyyy-MM-dd HH:mm:ss.fff", null) + "'";
			} else if (dataType == typeof(string) || dataType == typeof(Guid)) {
				// Single quotes are doubled inside quoted text, so it's becomes 'it''s'.
				text = "'" + ToX.ToStrViaObj(value, null).Replc("'", "''", false, true, null, null) + "'";
			} else {
				text = ToX.ToStrViaObj(value, null).Replc("'", "''", false, true, null, null);
			}
			return text;
		}
		/// <summary>
		/// Walks tbl.Columns in order with the same exclusion test used for GenIns's column list,
		/// so the values line up with the header columns.
		/// </summary>
		private static string GetInsertColumnValues(DataTable tbl, DataRow row, IReadOnlyCollection<string> excludeNames) {
			StringBuilder stringBuilder = new StringBuilder();
			bool flag = true;
			foreach (object obj in tbl.Columns) {
				DataColumn columnName = (DataColumn)obj;
				if (!excludeNames.Any((string x) => x.AreEqual(columnName.ColumnName))) {
					if (flag) {
						flag = false;
					}
					else {
						stringBuilder.Append(", ");
					}
					stringBuilder.Append(SqlScriptsGeneration.GetColumnValue(row, columnName));
				}
			}
			return stringBuilder.ToStr();
		}
	}
}
