/*
 * A user control that shows the twelve months as a checklist (KLC) next to a year box (Yr), with
 * one month checked at start. Reset builds the list and checks the month found by offsetting the
 * current month by ChkedMonth within DefYear, or within the current year if DefYear is null.
 * Setting DefYear or ChkedMonth rebuilds the list, and editing the year box updates Year. The
 * list's Changing and Changed events are raised again as this control's own events, and the
 * checked months can be read back through ToNumList, ToStrList and ToStrs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORVITRA.Core.ABC;

namespace TORVITRA.Core.UI.Ctrls
{
	/// <summary>
	/// Μήνες (checkboxes).
	/// </summary>
	[DefaultEvent("Changed"), Category("TORVITRA"), ToolboxItem(true)]
	public class KmonthsCk : UserControl
	{
		/// <summary>
		/// Προεπιλεγμένο έτος (για να βρεθούν το μήνας / μήνες που ελέγχονται).
		/// </summary>
		[Category("TORVITRA"), DefaultValue(null)]
		public int? DefYear { get { return defYear; } set { defYear = value; Reset(0); } }
		/// <summary>
		/// Έτος ελέγχου.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Year { get { return (year ?? (DefYear ?? DateTime.Today.Year)); } set { year = value; } }
		/// <summary>
		/// Προεπιλεγμένος μήνας.
		/// </summary>
		[Category("TORVITRA"), DefaultValue(0)]
		public int ChkedMonth { get { return chkedMonth; } set { chkedMonth = value; Reset(ChkedMonth); } }
		/// <summary>
		/// Φαίνεται το πεδίο του έτους;
		/// </summary>
		[Category("TORVITRA"), DefaultValue(true)]
		public bool ShowYear { get { return showYear; } set { showYear = value; Yr.Visible = ShowYear; } }
		/// <summary>
		/// Some bug in 2023 (DXeditor).
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool TabStop { get { return false; } set { } }
		/// <summary>
		/// List&lt;T&gt; IDs (checked ones only).
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<int> ToNumList { get { return KLC.ToIDsList<int>(false); } }

		///<summary>List (Text). [Exports only checked ones]</summary>
		public List<string> ToStrList() { return KLC.ToStrList(false); }
		///<summary>Λίστα του τύπου string[]. [Εξάγει μόνο τα Checked]</summary>
		public string ToStrs(string sep = ", ") { return KLC.ToStrs(sep, false); }


#pragma warning disable IDE1006 // Naming Styles
		[Category("TORVITRA")]
		public event ChangingEventHandler Changing;
		[Category("TORVITRA")]
		public event ChangedEventHandler Changed;

		public delegate void ChangingEventHandler(object sender, CancelEventArgs args);
		public delegate void ChangedEventHandler(object sender);
#pragma warning restore IDE1006 // Naming Styles

		private int chkedMonth;
		/// <summary>
		/// A null year makes the Year getter fall back to DefYear and then to the current year.
		/// </summary>
		private Nullable<int> defYear, year;
		private bool showYear = true;

		private IContainer components;
		private KistCk KLC;
		private Ktxt Yr;

		public KmonthsCk()
		{
			InitializeComponent();

			// This must run after InitializeComponent, because Reset writes to Yr and KLC.
			Reset(0);

			// The forwarded sender is KLC, not this control, and a handler that cancels args
			// cancels the list change.
			KLC.Changing += (object sender, CancelEventArgs args) => Changing?.Invoke(sender, args);
			KLC.Changed += (object sender) => Changed?.Invoke(sender);
		}
		/// <summary>
		/// An empty year box falls back to DefYear, then to the current year.
		/// </summary>
		private void Yr_Changed(object sender) => Year = Yr.ValueIntN ?? (DefYear ?? DateTime.Today.Year);
		private void Reset(int chkedMonth = 0)
		{
			// A zero argument means the stored offset is used, so Reset(0) from DefYear's setter
			// keeps the checked month.
			if (chkedMonth == 0) { chkedMonth = this.chkedMonth; }
			// For example, with today's month 1 and an offset of -3, dt lands in month 10 of the
			// previous year, so year also moves back.
			var dt = new DateTime(defYear ?? DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(chkedMonth);
			year = dt.Year;
			Yr.ValueIntN = dt.Year;

			// Each item is (month number 1–12, checked, month name), so ToNumList returns month
			// numbers.
			KLC.C3chk = Enumerable.Range(1, 12).Select(x => new Tuple<int, bool, string>(x, (x == dt.Month), StrGr.Month(x, StrGr.Kliseis.OnoEn, 0, false))).ToList();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) { components.Dispose(); }
			base.Dispose(disposing);
		}

		/// <summary>
		/// Yr is added before KLC, so it is drawn on top of the list's area.
		/// </summary>
		private void InitializeComponent()
		{
			Yr = new Ktxt();
			KLC = new KistCk();
			SuspendLayout();
			// 
			// Yr
			// 
			Yr.Align = HorizontalAlignment.Center;
			Yr.Location = new Point(93, 8);
			Yr.Name = "Yr";
			Yr.Size = new Size(57, 25);
			Yr.TabIndex = 1;
			Yr.UseDataBinding = false;
			Yr.Changed += new DevExUC.ChangedEventHandler(Yr_Changed);
			// 
			// KLC
			// 
			KLC.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			KLC.Location = new Point(0, 0);
			KLC.Name = "KLC";
			KLC.Size = new Size(156, 307);
			KLC.TabIndex = 0;
			KLC.ShowBorders = true;
			KLC.ShowDeselectAll = true;
			KLC.ShowSelectAll = true;
			KLC.ShowUtils = true;
			// 
			// KmonthsCk
			// 
			Controls.Add(Yr);
			Controls.Add(KLC);
			Name = "KmonthsCk";
			Size = new Size(156, 307);
			ResumeLayout(false);
		}
	}
}
