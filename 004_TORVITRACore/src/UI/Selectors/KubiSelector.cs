/*
 * Shows a one-shot pick list of value-caption pairs built from a dictionary, a list of tuples or
 * plain strings, and hands the clicked value and its caption to a callback. Each Shw overload can
 * sort its input, fills the Kubist control through a write-only property, calls Pop and passes the
 * form to AsAny, which wires the callback and shows the form. The constructor's own Klik handler
 * hides and closes the form after a click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.ABC;
using TORVITRA.Core.UI.Ctrls;


namespace TORVITRA.Core.UI.Selectors
{
    public class KubiSelector<T> : A13
    {

        public static void Shw(Dictionary < T, string> rows, Action<T, string> selected, string hl = null,int insertBlankSpaceHeight = 0, T def = default, Control focusTo = null,bool orderBy = true)
        {
            // Dictionaries sort by key, tuple lists by caption (Item2) and strings alphabetically,
            // while orderBy false keeps the caller's order.
            if (orderBy)
                rows = rows.OrderBy(o => o.Key).ToDictionary(x => x.Key, x => x.Value);
            // The object initializer fills KubiList before Pop is called on the next line.
            var frm = new KubiSelector<T> { KL = { InsertBlankSpaceHeight = insertBlankSpaceHeight }, DRS = rows };
            frm.KL.Pop();
            AsAny(frm, selected, hl, def, focusTo);
        }
        public static void Shw(List< Tuple<T, string>> rows, Action<T, string> selected, string hl = null, int insertBlankSpaceHeight = 0, T def = default, Control focusTo = null, bool orderBy = true)
        {
            if (orderBy)
                rows = rows.OrderBy(o => o.Item2).ToList();
            var frm = new KubiSelector<T> { KL = { InsertBlankSpaceHeight = insertBlankSpaceHeight }, TRS = rows };
            frm.KL.Pop();
            AsAny(frm, selected, hl, def, focusTo);
        }
        public static void Shw(IEnumerable<string> rows, Action<T, string> selected, string hl = null, int insertBlankSpaceHeight = 0, T def = default, Control focusTo = null, bool orderBy = true)
        {
            if (orderBy)
                rows = rows.OrderBy(x => x).ToList();
            var frm = new KubiSelector<T> { KL = { InsertBlankSpaceHeight = insertBlankSpaceHeight }, SRS = rows };
            frm.KL.Pop();
            AsAny(frm, selected, hl, def, focusTo);
        }

        Dictionary<T, string> DRS { set { foreach (var x in value) KL.KubiList.Add(new Tuple<T, string>(x.Key, x.Value)); } }
        List<Tuple<T, string>> TRS { set => KL.KubiList.AddRange(value); }
        /// <summary>
        /// Each string serves as both caption and value, converted to T with Convert.ChangeType:
        /// with T as int, "12" becomes (12, "12"), while a non-numeric string throws.
        /// </summary>
        IEnumerable<string> SRS { set => KL.KubiList.AddRange(value.Select(r => new Tuple<T, string>((T)Convert.ChangeType(r,typeof(T)), r)).ToList()); }

        private bool AutoClose { get; set; } = true;
        private KubiSelector()
        {
            InitializeComponent();
            KL.Klik += KL_Klik;
        }
        private void KubiSelector_Load(object sender, EventArgs e) => Text = AppsPubs.AppCaption;
        private void KubiSelector_Shown(object sender, EventArgs e) { }

        private static void AsAny(KubiSelector<T> frm, Action<T, string> selected, string hl, T def = default, Control focusTo = null)
        {
            focusTo?.Focus();

            frm.OpenAsModal = AppsPubs.IsSdi;//true μόνο για APP_SDi
            frm.ShowInTaskbar = false;

            frm.HL = hl.vs()?hl: TxtTools.OptionTxt;
            // The caption is taken from the first KubiList entry whose value equals the clicked
            // one, or is null if none matches. KL_Klik was subscribed in the constructor before
            // this handler, so the form is already closed when selected runs.
            frm.KL.Klik += (t) => { var o =frm.KL.KubiList.FirstOrDefault(c => EqualityComparer<T>.Default.Equals(t, c.Item1))?.Item2;
                                    selected?.Invoke(t, o);
                                  };
            frm.Shw();
        }
        private void KL_Klik(T obj)
        {
            if (!AutoClose) return;
            VisOff();
            Close();
        }

        private System.ComponentModel.IContainer components = null;
        private Kubist<T> KL;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.KL = new Kubist<T>();
            this.SuspendLayout();
            // 
            // KL
            // 
            this.KL.Location = new System.Drawing.Point(12, 44);
            this.KL.Name = "KL";
            this.KL.Size = new System.Drawing.Size(490, 445);
            this.KL.TabIndex = 16;
            // 
            // KubiSelector
            // 
            this.ClientSize = new System.Drawing.Size(514, 501);
            this.MinimumSize = new System.Drawing.Size(530, 540);
            this.Controls.Add(this.KL);
            this.Name = "OptSelector2";
            this.Text = "OptSelector2";
            this.Load += new System.EventHandler(this.KubiSelector_Load);
            this.Shown += new System.EventHandler(this.KubiSelector_Shown);
            this.Controls.SetChildIndex(this.KL, 0);
            this.ResumeLayout(false);
        }

    }
}
