/*
 * Shows a pick list of struct values with captions, taken from a dictionary or a tuple list, and
 * passes the value picked by double-click to a callback. Each Shw overload can sort the rows and
 * stores them both in the Kist control and in a lookup field. AsAny then sets up and shows the
 * form. A double-click converts the list's value to T, checks that it has a caption, closes the
 * form and raises Selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORVITRA.Core.ABC;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;



namespace TORVITRA.Core.UI.Selectors.ListSelector
{
    public class ListSelector<T> : A13 where T : struct
    {
        public static void Shw(Dictionary<T, string> rows, Action<T> selected, string hl = null, T def = default, Control focusTo = null, bool orderBy=true)
        {
            // Dictionaries sort by key and tuple lists by caption, while orderBy false keeps the
            // caller's order.
            if (orderBy)
                rows = rows.OrderBy(o => o.Key).ToDictionary(x => x.Key, x => x.Value);
            var frm = new ListSelector<T> { DRS = rows };
            AsAny(frm, selected, hl, def, focusTo);

        }

        public static void Shw(List<Tuple<T, string>> rows, Action<T> selected, string hl = null, T def = default, Control focusTo = null, bool orderBy = true)
        {
            if (orderBy)
                rows = rows.OrderBy(o => o.Item2).ToList();
            var frm = new ListSelector<T> { TRS = rows };
            AsAny(frm, selected, hl, def, focusTo);
        }

        private event Action<T> Selected;

        /// <summary>
        /// The setter gives the control its rows and keeps the same dictionary for the caption
        /// check in OptList_Dklik.
        /// </summary>
        private Dictionary<T, string> DRS { set
            {
                OptList.C2Dict = value;
                Dict = value;
            }
        }
        private List<Tuple<T, string>> TRS { set
            {
                OptList.C2Tupl = value;
                Tupl = value;
            }
        }

        private T Def { get; set; }

        private bool AutoClose { get; set; } = true;

        private ListSelector() => InitializeComponent();

        private Dictionary<T, string> Dict { get; set; }
        private List<Tuple<T,string>> Tupl { get; set; }
        private void OptSelector_Load(object sender, EventArgs e) =>Text= AppsPubs.AppCaption;
        private void OptSelector_Shown(object sender, EventArgs e)
        { 
            OptList.Focus();
            // The default value is preselected once the form is shown.
            OptList.ValueObj = Def;
        }
        private void OptList_Dklik()
        {
            if (OptList.ValueObj == null) return;
            var v = ToX.AnyToAny<object, T>(OptList.ValueObj);
            // For a key absent from Dict, FirstOrDefault returns a default pair whose Value is
            // null, and the nvs() test on that caption decides whether to stop.
            if (Dict != null)
                if ((Dict.FirstOrDefault(x => EqualityComparer<T>.Default.Equals(x.Key, v)).Value).nvs()) return;//δεν υπάρχει σε dictionary
            if (Tupl != null)
            {
                var r=Tupl.FirstOrDefault(x => EqualityComparer<T>.Default.Equals(x.Item1, v));
                // Likewise a row missing from the tuples, or one whose caption has no text.
                if (r==null||(r.Item2).nvs()) return; //δεν υπάρχει σε tupl
            }
            // AutoClose is never changed in this class, so the form closes before Selected fires.
            if (AutoClose) Close();
            Selected?.Invoke(v);
        }
        private static void AsAny(ListSelector<T> frm,Action<T> selected, string hl,T def=default, Control focusTo = null)
        {
            if (focusTo != null) focusTo.Focus();

            frm.OpenAsModal = AppsPubs.IsSdi;//true μόνο για APP_SDi
            frm.ShowInTaskbar = false;
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.HL = hl.vs() ? hl : TxtTools.OptionTxt;
            if (!EqualityComparer<T>.Default.Equals(def, default)) frm.Def = def;

            var ret = default(T);
            bool retOK = false;
            // Under MDI the callback runs at once. Otherwise the value is kept and passed to
            // selected after Shw returns, so it runs at most once and only if a choice was made.
            frm.Selected += (v) => { if (AppsPubs.IsMdi) selected?.Invoke(v); else { ret = v; retOK = true; } };
            frm.Shw();
            if (retOK) selected?.Invoke(ret);

        }

        private System.ComponentModel.IContainer components = null;
        private Kist OptList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.OptList = new Kist();
            this.SuspendLayout();
            // 
            // OptList
            // 
            this.OptList.AsDklik = true;
            this.OptList.Location = new System.Drawing.Point(12, 43);
            this.OptList.Name = "OptList";
            this.OptList.Size = new System.Drawing.Size(440, 446);
            this.OptList.TabIndex = 2;
            this.OptList.ShowBorders = false;
            this.OptList.ShowTopLine = true;
            this.OptList.Dklik += new System.Action(this.OptList_Dklik);
            // 
            // ListSelector
            // 
            this.ClientSize = new System.Drawing.Size(464, 501);
            this.Controls.Add(this.OptList);
            this.Name = "OptSelector";
            this.Load += new System.EventHandler(this.OptSelector_Load);
            this.Shown += new System.EventHandler(this.OptSelector_Shown);
            this.Controls.SetChildIndex(this.OptList, 0);
            this.ResumeLayout(false);
        }
    }

}
