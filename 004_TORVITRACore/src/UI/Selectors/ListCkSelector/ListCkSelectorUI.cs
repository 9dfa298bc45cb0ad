/*
 * Shows a single KistCk list that stretches with this A13-derived form and re-raises the list's
 * Accept event as the form's own Accept event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TORVITRA.Core.UI.BaseForms;
using TORVITRA.Core.UI.Ctrls;

namespace TORVITRA.Core.UI.Selectors.ListCkSelector {
    internal sealed class ListCkSelectorUI : A13 {
        private System.ComponentModel.IContainer components;
        internal KistCk Kck;
        internal event Action Accept;
        internal ListCkSelectorUI() {
            InitializeComponent();
        }
        /// <summary>
        /// Nothing happens when no handler is subscribed.
        /// </summary>
        private void Kck_Accept() {
            Accept?.Invoke();
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            Kck = new KistCk();
            this.SuspendLayout();
            Kck.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Kck.ChkBoxOnly = false;
            Kck.Location = new Point(12, 44);
            Kck.Name = "Kck";
            Kck.Size = new Size(490, 425);
            Kck.TabIndex = 2;
            Kck.Accept += new Action(Kck_Accept);
            ClientSize = new Size(514, 481);
            this.Controls.Add(Kck);
            this.Name = "ListCkSelectorUI";
            this.Controls.SetChildIndex(Kck, 0);
            this.ResumeLayout(false);
        }
    }
}
