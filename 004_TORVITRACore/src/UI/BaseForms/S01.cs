/*
 * Acts as the MDI shell that hosts the F01 forms. The front-menu constructor registers the shell
 * in AppsPubs and shows the front menu on Load. It runs InitApp once the shell is shown, and saves
 * admin settings and closes the app connection when the shell closes. Every resize is relayed
 * through OnResix so that full-screen children can refit through DoSize. WndProc intercepts some
 * system commands while UI.Auxiliaries.WD is open or several children exist, and closes the
 * current form instead.
 */
using TORVITRA.Core.Apps.Admin.Config;
using TORVITRA.Core.Generics;
using TORVITRA.Core.SqlSrv;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORVITRA.Core.UI.BaseForms
{
    public class S01 : F00
    {
        #region VALUE

        private const int FixWidth = 20;
        public const int FixHeight = 68;

        private const int WmSysCommand = 0x0112;
        private const int ScClose = 0xF060;
        private const int ScSize = 0xF000;
        private const int ScMaximize = 0xF030;

        private int FixerWidth { get; set; }
        private int FixerHeight { get; set; }

        protected MenuStrip BaseMenuStrip { get; set; }
        protected ToolStripMenuItem BaseExitItem { get; set; }

        public event Action OnResix;

        private IContainer components;

        #endregion

        #region CORE

        /// <summary>
        /// Forwards a delete request to the active child form, and does nothing if there is none.
        /// </summary>
        protected void ShellDelete()
        {
            var f = FormTools.ActiveForm(false);

            f?.FireDeleteAction();
        }

        public S01()
        {
            InitializeComponent();
        }

        protected S01(F01 frontMenu)
        {
            InitializeComponent();

            AppsPubs.ActiveShellForm = this;

            Load += (sender, args) =>
            {
                frontMenu.Shw();
            };

            Shown += (sender, args) =>
            {
                InitApp();
            };

            Closing += (sender, args) =>
            {
                AdminSettings.Smgt?.Save();

                SqlPubs.AppConn.Close();
            };

            Resize += (sender, args) =>
            {
                OnResix?.Invoke();
            };

            FixerWidth = FixWidth;
            FixerHeight = FixHeight;

            // The menu strip is disabled while WD is shown and enabled again when it closes.
            UI.Auxiliaries.WD.OnShwn += () =>
            {
                if (BaseMenuStrip != null)
                {
                    BaseMenuStrip.Enabled = false;
                }
            };

            UI.Auxiliaries.WD.OnClose += () =>
            {
                if (BaseMenuStrip != null)
                {
                    BaseMenuStrip.Enabled = true;
                }
            };
        }

        protected virtual void InitApp()
        {
            UI.Auxiliaries.WD.DeactivateClose = false;
            UI.Auxiliaries.WD.Cls(true);
        }

        /// <summary>
        /// Child size is the shell's outer size less fixed margins: an 800 by 600 shell gives 780
        /// by 532.
        /// </summary>
        internal void DoSize(Form frm)
        {
            frm.Width = Width - FixerWidth;
            frm.Height = Height - FixerHeight;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WmSysCommand)
            {
                // The low four bits of the system command are masked off before it is compared
                // with the SC constants.
                var wpar = m.WParam.ToInt32() & 0xFFF0;

                if (AppsPubs.IsMdi) // kedze mdi je pouzite i pre 'single forms' v ramci mdi
                {
                    if (UI.Auxiliaries.WD.IsOpen || F00.AllMdiChilds.Count() > 1)
                    {
                        // Size and maximize are checked only when CustomLockMethod is set;
                        // otherwise 0 is passed in their place.
                        if (wpar.IsIn(ScClose, FormTools.CustomLockMethod ? ScSize : 0, FormTools.CustomLockMethod ? ScMaximize : 0))
                        {
                            // Returning without calling base stops the shell itself from acting on
                            // the command.
                            AppsPubs.OpenedFrom.Close(); return;
                        }
                    }
                }
            }
            
            base.WndProc(ref m);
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
            // S01
            // 
            this.Name = "S01";
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.IsMdiContainer = true;
            this.MinimumSize = new Size(640, 480);
            this.Margin = new Padding(4, 5, 4, 5);
            this.SaveFormPosition = true;
            this.Font = new Font("Franklin Gothic Medium", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(161)));
            this.Text = @"AppCap";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
