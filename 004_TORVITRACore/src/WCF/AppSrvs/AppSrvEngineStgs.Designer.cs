using TORVITRA.Core.UI.Ctrls;
using System.Windows.Forms;

namespace TORVITRA.Core.WCF.AppSrvs
{
    public partial class AppSrvEngineStgs
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.K1 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K2 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.SqlSrvIpTxt = new TORVITRA.Core.UI.Ctrls.Ktxt();
            this.AppSrvUserTxt = new TORVITRA.Core.UI.Ctrls.Ktxt();
            this.AppSrvPwdTxt = new TORVITRA.Core.UI.Ctrls.Ktxt();
            this.LowBandwidthCk = new TORVITRA.Core.UI.Ctrls.Kck();
            this.L1 = new TORVITRA.Core.UI.Ctrls.Klab();
            this.L2 = new TORVITRA.Core.UI.Ctrls.Klab();
            this.L3 = new TORVITRA.Core.UI.Ctrls.Klab();
            this.L4 = new TORVITRA.Core.UI.Ctrls.Klab();
            this.L5 = new TORVITRA.Core.UI.Ctrls.Klab();
            this.L6 = new TORVITRA.Core.UI.Ctrls.Klab();
            this.Line1 = new System.Windows.Forms.Label();
            this.Line2 = new System.Windows.Forms.Label();
            this.Line3 = new System.Windows.Forms.Label();
            this.Line4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // K1
            // 
            this.K1.Location = new System.Drawing.Point(440, 12);
            this.K1.Name = "K1";
            this.K1.Size = new System.Drawing.Size(32, 26);
            this.K1.TabIndex = 5;
            this.K1.Value = "x";
            this.K1.Klik += new System.Windows.Forms.MouseEventHandler(this.K1_Klik);
            // 
            // K2
            // 
            this.K2.Location = new System.Drawing.Point(382, 238);
            this.K2.Name = "K2";
            this.K2.Size = new System.Drawing.Size(90, 32);
            this.K2.TabIndex = 4;
            this.K2.Value = "Αποδοχή";
            this.K2.Klik += new System.Windows.Forms.MouseEventHandler(this.K2_Klik);
            // 
            // SqlSrvIpTxt
            // 
            this.SqlSrvIpTxt.Location = new System.Drawing.Point(185, 80);
            this.SqlSrvIpTxt.Name = "SqlSrvIpTxt";
            this.SqlSrvIpTxt.Size = new System.Drawing.Size(287, 26);
            this.SqlSrvIpTxt.TabIndex = 0;
            this.SqlSrvIpTxt.TabStop = false;
            // 
            // AppSrvUserTxt
            // 
            this.AppSrvUserTxt.Location = new System.Drawing.Point(185, 122);
            this.AppSrvUserTxt.Name = "AppSrvUserTxt";
            this.AppSrvUserTxt.Size = new System.Drawing.Size(200, 26);
            this.AppSrvUserTxt.TabIndex = 1;
            // 
            // AppSrvPwdTxt
            // 
            this.AppSrvPwdTxt.Location = new System.Drawing.Point(185, 154);
            this.AppSrvPwdTxt.Name = "AppSrvPwdTxt";
            this.AppSrvPwdTxt.PwdMask = true;
            this.AppSrvPwdTxt.Size = new System.Drawing.Size(200, 26);
            this.AppSrvPwdTxt.TabIndex = 2;
            // 
            // LowBandwidthCk
            // 
            this.LowBandwidthCk.Location = new System.Drawing.Point(185, 196);
            this.LowBandwidthCk.Name = "LowBandwidthCk";
            this.LowBandwidthCk.Size = new System.Drawing.Size(26, 26);
            this.LowBandwidthCk.TabIndex = 3;
            // 
            // L1
            // 
            this.L1.Enabled = false;
            this.L1.Location = new System.Drawing.Point(12, 15);
            this.L1.Name = "L1";
            this.L1.Size = new System.Drawing.Size(422, 26);
            this.L1.TabIndex = 6;
            // 
            // L2
            // 
            this.L2.Enabled = false;
            this.L2.Location = new System.Drawing.Point(12, 35);
            this.L2.Name = "L2";
            this.L2.Size = new System.Drawing.Size(422, 26);
            this.L2.TabIndex = 7;
            // 
            // L3
            // 
            this.L3.Location = new System.Drawing.Point(33, 80);
            this.L3.Name = "L3";
            this.L3.Size = new System.Drawing.Size(146, 26);
            this.L3.TabIndex = 8;
            this.L3.Value = "SQL Server";
            // 
            // L4
            // 
            this.L4.Location = new System.Drawing.Point(33, 122);
            this.L4.Name = "L4";
            this.L4.Size = new System.Drawing.Size(146, 26);
            this.L4.TabIndex = 9;
            this.L4.Value = "User Name";
            // 
            // L5
            // 
            this.L5.Location = new System.Drawing.Point(33, 154);
            this.L5.Name = "L5";
            this.L5.Size = new System.Drawing.Size(146, 26);
            this.L5.TabIndex = 10;
            this.L5.Value = "Password";
            // 
            // L6
            // 
            this.L6.Location = new System.Drawing.Point(33, 196);
            this.L6.Name = "L6";
            this.L6.Size = new System.Drawing.Size(146, 26);
            this.L6.TabIndex = 11;
            this.L6.Value = "Low bandwidth";
            // 
            // Line1
            // 
            this.Line1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Line1.Dock = System.Windows.Forms.DockStyle.Left;
            this.Line1.Location = new System.Drawing.Point(0, 0);
            this.Line1.Margin = new System.Windows.Forms.Padding(0);
            this.Line1.Name = "Line1";
            this.Line1.Size = new System.Drawing.Size(2, 284);
            this.Line1.TabIndex = 12;
            // 
            // Line2
            // 
            this.Line2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Line2.Dock = System.Windows.Forms.DockStyle.Right;
            this.Line2.Location = new System.Drawing.Point(482, 0);
            this.Line2.Margin = new System.Windows.Forms.Padding(0);
            this.Line2.Name = "Line2";
            this.Line2.Size = new System.Drawing.Size(2, 284);
            this.Line2.TabIndex = 13;
            // 
            // Line3
            // 
            this.Line3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Line3.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line3.Location = new System.Drawing.Point(2, 0);
            this.Line3.Margin = new System.Windows.Forms.Padding(0);
            this.Line3.Name = "Line3";
            this.Line3.Size = new System.Drawing.Size(480, 2);
            this.Line3.TabIndex = 14;
            // 
            // Line4
            // 
            this.Line4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Line4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Line4.Location = new System.Drawing.Point(2, 282);
            this.Line4.Margin = new System.Windows.Forms.Padding(0);
            this.Line4.Name = "Line4";
            this.Line4.Size = new System.Drawing.Size(480, 2);
            this.Line4.TabIndex = 15;
            // 
            // AppSrvEngineStgs
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(102)))), ((int)(((byte)(127)))));
            this.ClientSize = new System.Drawing.Size(484, 284);
            this.Controls.Add(this.Line4);
            this.Controls.Add(this.Line3);
            this.Controls.Add(this.Line2);
            this.Controls.Add(this.Line1);
            this.Controls.Add(this.K1);
            this.Controls.Add(this.K2);
            this.Controls.Add(this.SqlSrvIpTxt);
            this.Controls.Add(this.AppSrvUserTxt);
            this.Controls.Add(this.AppSrvPwdTxt);
            this.Controls.Add(this.LowBandwidthCk);
            this.Controls.Add(this.L1);
            this.Controls.Add(this.L2);
            this.Controls.Add(this.L3);
            this.Controls.Add(this.L4);
            this.Controls.Add(this.L5);
            this.Controls.Add(this.L6);
            this.Font = new System.Drawing.Font("Franklin Gothic Medium", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MoveFromBody = true;
            this.Name = "AppSrvEngineStgs";
            this.Text = "AppSrvEngineStgs";
            this.Load += new System.EventHandler(this.AppSrvEngineStgs_Load);
            this.Shown += new System.EventHandler(this.AppSrvEngineStgs_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private Kubi K1;
        private Kubi K2;
        private Ktxt SqlSrvIpTxt;
        private Ktxt AppSrvUserTxt;
        private Ktxt AppSrvPwdTxt;
        private Kck LowBandwidthCk;
        private Klab L1;
        private Klab L2;
        private Klab L3;
        private Klab L4;
        private Klab L5;
        private Klab L6;
        private Label Line1;
        private Label Line2;
        private Label Line3;
        private Label Line4;
    }
}
