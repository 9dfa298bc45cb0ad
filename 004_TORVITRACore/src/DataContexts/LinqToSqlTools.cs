/*
 * Extension helpers over LINQ to SQL. They cover null and empty checks that can report a not-found
 * message, and insert, update and delete wrappers on Table<T>. They also include a submit routine
 * that turns concurrency conflicts into an application exception, and ways to undo pending changes
 * or clear the context's cache. Each write helper queues its changes and then calls Save with its
 * wSave flag, so the x-suffixed variants only queue and leave submission to a later Save on the
 * same context. DcBuilder reads LoggerOn when it sets up a context.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.SqlSrv;
using KExc = TORVITRA.Core.Debuggers.TORVITRAAppEx;
using TORVITRA.Core.UI.Auxiliaries;

namespace TORVITRA.Core.DataContexts
{
    public static class LinqToSqlTools
    {
        public static bool LoggerOn { get; set; }

        /// <summary>
        /// Any null value counts as no record, while a non-null value returns false without showing
        /// anything; a value-type argument is never null, so it always returns false. moreInfo is
        /// joined to the fixed text through AddStr with a ". " separator, and showMsg is passed
        /// through to decide whether the message is shown.
        /// </summary>
        public static bool NoRec<T>(this T q, bool showMsg = false, string moreInfo = null)
        {
            if (q != null) return false;
            Msgs.NotFoundMsg("καμία εγγραφή".AddStr(moreInfo, ". "), false, showMsg);
            return true;
        }

        public static bool NoRec<T>(this IQueryable<T> q, bool showMsg = false, string moreInfo = null)
        {
            // Any executes a query against the source. For IQueryable arguments this overload wins
            // over the general one because it is the more specific match.
            if (q.Any()) return false;
            Msgs.NotFoundMsg("καμία εγγραφή".AddStr(moreInfo, ". "), false, showMsg);
            return true;
        }

        public static T Insx<T>(this Table<T> table, T rec) where T : class { return table.Ins(rec, wSave: false); }
        public static T Ins<T>(this Table<T> table, T rec, bool wSave = true) where T : class
        {
            table.InsertOnSubmit(rec);
            table.Context.Save(wSave);
            return rec;
        }

        public static void Insx<T>(this Table<T> table, IEnumerable<T> recs) where T : class { table.Ins(recs, wSave: false); }
        public static void Ins<T>(this Table<T> table, IEnumerable<T> recs, bool wSave = true) where T : class
        {
            foreach (T rec in recs)
                table.InsertOnSubmit(rec);
            table.Context.Save(wSave);
        }

        public static bool Updx<T>(this Table<T> table, Expression<Func<T, bool>> whereFunc, Action<T> updator) where T : class { return table.Upd(whereFunc, updator, wSave: false); }
        public static bool Upd<T>(this Table<T> table, Expression<Func<T, bool>> whereFunc, Action<T> updator, bool wSave = true) where T : class
        {
            var l = table.Where(whereFunc);

            foreach (var item in l)
                updator.Invoke(item);

            // The change set is read before Save, so the result is true whenever the context holds
            // any pending update, including updates to other tables queued earlier. Rows that the
            // updator left with unchanged values are not listed as updates.
            var cs = table.Context.GetChangeSet();
            var ch = cs.Updates;
            table.Context.Save(wSave);

            return ch.Any();
        }

        public static void Delx<T>(this Table<T> table, Expression<Func<T, bool>> whereFunc) where T : class => table.Del(whereFunc, wSave: false);
        public static void Del<T>(this Table<T> table, Expression<Func<T, bool>> whereFunc, bool wSave = true) where T : class
        {
            foreach (var item in table.Where(whereFunc))
                table.DeleteOnSubmit(item);
            table.Context.Save(wSave);
        }

        public static void Delx<T>(this Table<T> table, IEnumerable<T> recs) where T : class => table.Del(recs, wSave: false);
        public static void Del<T>(this Table<T> table, IEnumerable<T> recs, bool wSave = true) where T : class
        {
            foreach (var item in recs)
                table.DeleteOnSubmit(item);
            table.Context.Save(wSave);
        }

        public static void Save(this DataContext db, bool apply = true)
        {
            // When apply is false, SubmitChanges is skipped entirely and queued changes wait for a
            // later call.
            if (apply == false) return;
            try
            { db.SubmitChanges(ConflictMode.FailOnFirstConflict); }
            catch (ChangeConflictException e)
            {
                ConflictRes(e);
            }

            // Only the first conflicting object is described, because the throw sits inside the
            // loop. For each of its conflicting members the message lists the current, original
            // and database values under the table name.
            void ConflictRes(ChangeConflictException e)
            {
                var sb = new StringBuilder();
                sb.AppendLine(e.Message);
                foreach (ObjectChangeConflict objConflict in db.ChangeConflicts)
                {
                    var mt = db.Mapping.GetTable(objConflict.Object.GetType());
                    sb.AppendLine("Table name: " + mt.TableName);
                    foreach (MemberChangeConflict cnfl in objConflict.MemberConflicts)
                    {
                        MemberInfo m = cnfl.Member;
                        sb.AppendLine("Member: " + m.Name);
                        sb.AppendLine($"current value: {cnfl.CurrentValue}");
                        sb.AppendLine($"original value: {cnfl.OriginalValue}");
                        sb.AppendLine($"database value: {cnfl.DatabaseValue}");
                    }
                    throw new KExc(sb.ToStr());
                }
            }
        }
        public static void DiscardChanges(this DataContext db)
        {
            // The change set is captured once and the loops walk that captured set. Pending
            // inserts go to DeleteOnSubmit, pending deletes go back to InsertOnSubmit, and each
            // updated object is overwritten with the database's values.
            ChangeSet cs = db.GetChangeSet();
            foreach (var item in cs.Inserts)
                db.GetTable(item.GetType()).DeleteOnSubmit(item);

            foreach (var item in cs.Deletes)
                db.GetTable(item.GetType()).InsertOnSubmit(item);

            foreach (var item in cs.Updates)
                db.Refresh(RefreshMode.OverwriteCurrentValues, item);
        }
        /// <summary>
        /// Calls the context's non-public ClearCache method by name through reflection, with no
        /// arguments.
        /// </summary>
        public static void ClearCache(this DataContext db) => db.GetType().InvokeMember("ClearCache", System.Reflection.BindingFlags.InvokeMethod
                                | System.Reflection.BindingFlags.NonPublic
                                | System.Reflection.BindingFlags.Public
                                | System.Reflection.BindingFlags.Instance,
                          null, db, Array.Empty<object>());
    }
}
