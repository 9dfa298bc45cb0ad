/*
 * Prepares a LINQ to SQL DataContext for use. Connect first stores the context, turns off
 * optimistic update checks on its mapped non-key columns, and attaches debug logging when
 * LinqToSqlTools.LoggerOn is set. It then copies the ConnBuilder's connection string onto the
 * context's connection. The ConnBuilder given at construction is also the object that
 * CloseConnection closes. A static flag guards the update-check rewrite, so it runs once per
 * process, on the first context connected through any DcBuilder.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Reflection;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.SqlSrv;

namespace TORVITRA.Core.DataContexts
{
    public class DcBuilder
    {
        /// <summary>
        /// Shared by all instances. Once it is set, later contexts skip the mapping rewrite,
        /// including contexts of other types.
        /// </summary>
        private static bool hasUpdatedCheckStatus;

        private DataContext Context { get; set; }
        internal ConnBuilder Conn { get; }

        public DcBuilder(ConnBuilder conn)
        {
            Conn = conn;
        }

        /// <summary>
        /// SetCnxt must run first, because ConnectionString reads Context, which stays null until
        /// SetCnxt assigns it.
        /// </summary>
        public void Connect(DataContext context)
        {
            SetCnxt(context);
            ConnectionString();
        }

        public void CloseConnection() => Conn.Close();
        private void ConnectionString() => Context.Connection.ConnectionString = Conn.ConnStr;

        private void SetCnxt(DataContext context)
        {
            Context = context;
            SetUpdateCheckStatus(Context, UpdateCheck.Never);
            // With LoggerOn off, Log is set to null, so any writer attached earlier is dropped.
            Context.Log = LinqToSqlTools.LoggerOn ? new DebugTextWriter() : null;
            if (LinqToSqlTools.LoggerOn)
            {
                LinqTraceListener.Instance.Init();
            }
        }

        private static void SetUpdateCheckStatus(DataContext dataContext, UpdateCheck updateCheckStatus)
        {
            if (hasUpdatedCheckStatus) return;
            hasUpdatedCheckStatus = true;
            foreach (MetaTable metaTable in dataContext.Mapping.GetTables())
            {
                foreach (MetaDataMember dataMember in metaTable.RowType.DataMembers)
                {
                    if (dataMember.IsPrimaryKey) continue;
                    // Attributed members keep their ColumnAttribute in a private field, and
                    // setting its UpdateCheck changes the mapping in place. A member whose field
                    // is missing or holds no ColumnAttribute is left unchanged.
                    if (dataMember.GetType().Name == "AttributedMetaDataMember")
                    {
                        FieldInfo attrColumnField = dataMember.GetType().GetField("attrColumn", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (attrColumnField == null) continue;
                        if (!(attrColumnField.GetValue(dataMember) is ColumnAttribute columnAttribute)) continue;
                        columnAttribute.UpdateCheck = updateCheckStatus;
                    }
                    else
                    {
                        FieldInfo updateCheckField = dataMember.Type.GetField("updateCheck", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (updateCheckField != null)
                            updateCheckField.SetValue(dataMember, updateCheckStatus);
                    }
                }
            }
        }
    }
}
