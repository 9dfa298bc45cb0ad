/*
 * Keeps a static stack of the forms open inside the shell so that only the newest one is usable.
 * In MDI mode Shw pushes the form, records the previous top as its parent and locks it. Closing
 * pops the top, then unlocks and refocuses the form below, or closes the shell once the stack is
 * empty. In SDI mode forms are just shown and the stack is left alone. AppsPubs.ActiveShellForm
 * must be set before an MDI Shw.
 */
using TORVITRA.Core.SqlSrv;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.BaseForms
{
    public class F01 : F00
    {
        #region VALUE

        /// <summary>
        /// Shared by every F01 instance; the last item is the active form.
        /// </summary>
        private static List<F01> Frms { get; set; }
        /// <summary>
        /// Index of the top of the stack: with three open forms it is 2, and while the list is
        /// unset it is 0.
        /// </summary>
        private static int Cfrm => Frms != null ? Frms.Count - 1 : 0;

        /// <summary>
        /// Form that was on top when this one was shown; it is null for the first form.
        /// </summary>
        private F01 ParFrm { get; set; }

        private IContainer components;

        #endregion

        #region CORE

        protected F01()
        {
            InitializeComponent();

            if (Frms == null)
            {
                Frms = new List<F01>();
            }

            AutoScaleMode = AutoScaleMode.None;

            CloseHandling();
        }

        public virtual bool Shw(Form parForm = null)
        {
            AppsPubs.OpenedFrom = this;

            Text = Text.vs() ? Text : AppsPubs.AppCaption;

            if (AppsPubs.IsSdi)
            {
                if (OpenAsModal)
                {
                    if (parForm == null)
                    {
                        ShowDialog();
                    }
                    else
                    {
                        ShowDialog(parForm);
                    }
                }
                else
                {
                    Show();
                }

                Activate();

                // False tells the caller that the form was not placed on the stack.
                return false;
            }

            if (Frms.Any())
            {
                ParFrm = Frms[Cfrm];
            }

            Frms.Add(this);

            MdiParent = AppsPubs.ActiveShellForm;

            // Full-screen forms are fitted to the shell now and again on each shell resize.
            if (FullScreen && !DesignMode)
            {
                AppsPubs.ActiveShellForm.DoSize(this);

                AppsPubs.ActiveShellForm.OnResix += () =>
                {
                    AppsPubs.ActiveShellForm.DoSize(this);
                };
            }

            Show();

            Application.DoEvents();

            // Locking the previous top keeps input on the new form until it closes.
            FormTools.LockForm(ParFrm, true);

            return true;
        }

        public void CloseMe()
        {
            if (Frms == null || AppsPubs.IsSdi)
            {
                return;
            }

            // The close handlers are detached first so that Cls1 and Cls2 do not pop the stack a
            // second time for this form.
            CloseHandling(false);

            Frms.Remove(this);

            Close();

            if (!Frms.Any())
            {
                AppsPubs.ActiveShellForm.Close();

                return;
            }

            AppsPubs.OpenedFrom = Frms[Cfrm];
            FormTools.LockForm(AppsPubs.OpenedFrom, false);
            AppsPubs.OpenedFrom.Focus();

            Application.DoEvents();
        }

        private static void Cls1(object sender, FormClosingEventArgs args)
        {
            if (Frms == null || AppsPubs.IsSdi)
            {
                return;
            }

            // Works on the top of the stack rather than on the sender, hiding it before it is
            // destroyed.
            Frms[Cfrm].Visible = false;

            Application.DoEvents();
        }

        private static void Cls2(object sender, FormClosedEventArgs args)
        {
            Application.DoEvents();

            if (Frms == null || AppsPubs.IsSdi)
            {
                return;
            }

            // Closing the last remaining form closes the whole shell.
            if (Frms.Count <= 1)
            {
                AppsPubs.ActiveShellForm.Close();

                return;
            }

            if (Frms.Any())
            {
                Frms.RemoveAt(Cfrm);
            }

            FormTools.LockForm(Frms[Cfrm], false);

            Application.DoEvents();

            AppsPubs.OpenedFrom = Frms[Cfrm];
        }

        private void CloseHandling(bool yes = true)
        {
            if (yes)
            {
                FormClosing += Cls1;
                FormClosed += Cls2;
            }
            else
            {
                FormClosing -= Cls1;
                FormClosed -= Cls2;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // F01
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.KeyPreview = true;
            this.Name = "F01";
            this.DoubleBuffered = true;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
