/*
 * Binds one DbTransaction to a LINQ to SQL DataContext for the life of the object. Construction
 * opens the connection if it is closed and begins the transaction. Commit saves the context and
 * then commits, and Dispose detaches the transaction and closes the connection.
 */
using System;
using System.Data.Common;
using System.Data.Linq;

namespace TORVITRA.Core.DataContexts {
	public sealed class Transaction : IDisposable {
		private readonly DbTransaction trans;
		private readonly DataContext db;

		public Transaction(DataContext database) {
			this.db = database;
			if (database.Connection.State == System.Data.ConnectionState.Closed) {
				database.Connection.Open();
			}
			this.trans = database.Connection.BeginTransaction();
			database.Transaction = this.trans;
		}

		public void Commit(bool wSave = true) {
			this.db.Save(wSave);
			this.trans.Commit();
		}

		public void Rollback() {
			this.trans.Rollback();
		}

		public void Dispose() {
			this.trans.Dispose();
			this.db.Transaction = null;
			this.db.Connection.Close();
		}
	}
}
