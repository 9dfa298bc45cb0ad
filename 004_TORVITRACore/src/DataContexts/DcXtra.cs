/*
 * Wraps a LINQ to SQL DataContext for form binding. The context is connected through a DcBuilder,
 * which by default is built on SqlPubs.AppConn. Query results are handed out through a list of
 * BindingSource objects addressed by 1-based slot, and a form can be hooked to save the context
 * when it closes.
 */
using TORVITRA.Core.SqlSrv;
using TORVITRA.Core.UI;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Linq;
using System.Windows.Forms;

namespace TORVITRA.Core.DataContexts {
	public class DcXtra : IBindingSource {
		public IQueryable RowSource { private get; set; }
		private DcBuilder DcBuilder { get; } = new DcBuilder(SqlPubs.AppConn);
		public bool SaveOnClose { private get; set; } = true;
		public List<BindingSource> BindingSource { get; } = new List<BindingSource>();

		public DcXtra(DataContext dc) {
			this.DataContext = dc;
			this.DcBuilder.Connect(this.DataContext);
		}

		public DcXtra(DataContext dc, DcBuilder dataContext) {
			this.DataContext = dc;
			dataContext.Connect(this.DataContext);
			this.DcBuilder = dataContext;
		}

		public ConnItems ConnItems {
			get {
				return this.DcBuilder.Conn.ConnItems;
			}
		}

		public void DoSaveOnClose(Form frm) {
			// SaveOnClose is read when the form closes, not when the handler is attached, so it
			// can still be switched off afterwards.
			frm.Closing += delegate (object sender, CancelEventArgs args) {
				if (this.SaveOnClose) {
					this.DataContext.Save(true);
				}
			};
		}

		public BindingSource DataSource {
			get {
				return this.SetRS(this.RowSource, 1);
			}
		}

		public BindingSource SetRS(object rs, int idx = 1) {
			if (rs == null) {
				return null;
			}
			// From a new instance (maxRS 0), idx 2 adds two BindingSource objects and binds rs to
			// index 1. A null rs returns null before the list is touched.
			for (int i = 0; i < idx - this.maxRS; i++) {
				this.BindingSource.Add(new BindingSource());
			}
			this.maxRS = idx;
			idx--;
			this.BindingSource[idx].DataSource = rs;
			return this.BindingSource[idx];
		}

		private readonly DataContext DataContext;
		private int maxRS;
	}
}
