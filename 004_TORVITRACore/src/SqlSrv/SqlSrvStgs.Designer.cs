using TORVITRA.Core.UI.Ctrls;
using System.Windows.Forms;

namespace TORVITRA.Core.SqlSrv
{
    public partial class SqlSrvStgs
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SqlSrvStgs));
            this.K1 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K3 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K2 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.InstanceTxt = new TORVITRA.Core.UI.Ctrls.Ktxt();
            this.DBprefixTxt = new TORVITRA.Core.UI.Ctrls.Ktxt();
            this.PasswordTxt = new TORVITRA.Core.UI.Ctrls.Ktxt();
            this.UserNameTxt = new TORVITRA.Core.UI.Ctrls.Ktxt();
            this.SqlServerTxt = new TORVITRA.Core.UI.Ctrls.Ktxt();
            this.L1 = new TORVITRA.Core.UI.Ctrls.Klab();
            this.L2 = new TORVITRA.Core.UI.Ctrls.Klab();
            this.L3 = new TORVITRA.Core.UI.Ctrls.Klab();
            this.L4 = new TORVITRA.Core.UI.Ctrls.Klab();
            this.L6 = new TORVITRA.Core.UI.Ctrls.Klab();
            this.L7 = new TORVITRA.Core.UI.Ctrls.Klab();
            this.L8 = new TORVITRA.Core.UI.Ctrls.Klab();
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
            this.K1.TabIndex = 4;
            this.K1.Value = "x";
            this.K1.Klik += new System.Windows.Forms.MouseEventHandler(this.K1_Klik);
            // 
            // K3
            // 
            this.K3.Location = new System.Drawing.Point(12, 367);
            this.K3.Name = "K3";
            this.K3.Size = new System.Drawing.Size(32, 21);
            this.K3.TabIndex = 3;
            this.K3.Value = "· · ·";
            this.K3.Klik += new System.Windows.Forms.MouseEventHandler(this.K3_Klik);
            // 
            // K2
            // 
            this.K2.Location = new System.Drawing.Point(399, 101);
            this.K2.Name = "K2";
            this.K2.Size = new System.Drawing.Size(73, 26);
            this.K2.TabIndex = 2;
            this.K2.Value = "Σύνδεση";
            this.K2.Klik += new System.Windows.Forms.MouseEventHandler(this.K2_Klik);
            // 
            // InstanceTxt
            // 
            this.InstanceTxt.Location = new System.Drawing.Point(185, 196);
            this.InstanceTxt.Name = "InstanceTxt";
            this.InstanceTxt.Size = new System.Drawing.Size(200, 26);
            this.InstanceTxt.TabIndex = 1;
            this.InstanceTxt.Enter += new System.EventHandler(this.InstanceTxt_Enter);
            // 
            // DBprefixTxt
            // 
            this.DBprefixTxt.Location = new System.Drawing.Point(185, 292);
            this.DBprefixTxt.Name = "DBprefixTxt";
            this.DBprefixTxt.Size = new System.Drawing.Size(200, 26);
            this.DBprefixTxt.TabIndex = 5;
            this.DBprefixTxt.Enter += new System.EventHandler(this.DBprefixTxt_Enter);
            // 
            // PasswordTxt
            // 
            this.PasswordTxt.Location = new System.Drawing.Point(185, 260);
            this.PasswordTxt.Name = "PasswordTxt";
            this.PasswordTxt.PwdMask = true;
            this.PasswordTxt.Size = new System.Drawing.Size(200, 26);
            this.PasswordTxt.TabIndex = 3;
            this.PasswordTxt.Enter += new System.EventHandler(this.PasswordTxt_Enter);
            // 
            // UserNameTxt
            // 
            this.UserNameTxt.Location = new System.Drawing.Point(185, 228);
            this.UserNameTxt.Name = "UserNameTxt";
            this.UserNameTxt.Size = new System.Drawing.Size(200, 26);
            this.UserNameTxt.TabIndex = 2;
            this.UserNameTxt.Enter += new System.EventHandler(this.UserNameTxt_Enter);
            // 
            // SqlServerTxt
            // 
            this.SqlServerTxt.Location = new System.Drawing.Point(12, 101);
            this.SqlServerTxt.Name = "SqlServerTxt";
            this.SqlServerTxt.Size = new System.Drawing.Size(381, 26);
            this.SqlServerTxt.TabIndex = 0;
            this.SqlServerTxt.TabStop = false;
            this.SqlServerTxt.Enter += new System.EventHandler(this.SqlServerTxt_Enter);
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
            this.L2.TabIndex = 6;
            // 
            // L3
            // 
            this.L3.Klik = true;
            this.L3.Location = new System.Drawing.Point(12, 75);
            this.L3.Name = "L3";
            this.L3.Size = new System.Drawing.Size(240, 26);
            this.L3.TabIndex = 7;
            this.L3.Value = "Server name";
            this.L3.Dklik += new System.Action(this.L3_Dklik);
            // 
            // L4
            // 
            this.L4.Klik = true;
            this.L4.Location = new System.Drawing.Point(33, 196);
            this.L4.Name = "L4";
            this.L4.Size = new System.Drawing.Size(146, 26);
            this.L4.TabIndex = 8;
            this.L4.Value = "Instance";
            this.L4.Dklik += new System.Action(this.L4_Dklik);
            // 
            // L6
            // 
            this.L6.Klik = true;
            this.L6.Location = new System.Drawing.Point(33, 228);
            this.L6.Name = "L6";
            this.L6.Size = new System.Drawing.Size(146, 26);
            this.L6.TabIndex = 7;
            this.L6.Value = "User Name";
            this.L6.Dklik += new System.Action(this.L6_Dklik);
            // 
            // L7
            // 
            this.L7.Klik = true;
            this.L7.Location = new System.Drawing.Point(33, 260);
            this.L7.Name = "L7";
            this.L7.Size = new System.Drawing.Size(146, 26);
            this.L7.TabIndex = 7;
            this.L7.Value = "Password";
            this.L7.Dklik += new System.Action(this.L7_Dklik);
            // 
            // L8
            // 
            this.L8.Klik = true;
            this.L8.Location = new System.Drawing.Point(33, 292);
            this.L8.Name = "L8";
            this.L8.Size = new System.Drawing.Size(146, 26);
            this.L8.TabIndex = 7;
            this.L8.Value = "DB prefix";
            this.L8.Dklik += new System.Action(this.L8_Dklik);
            // 
            // Line1
            // 
            this.Line1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Line1.Dock = System.Windows.Forms.DockStyle.Left;
            this.Line1.Location = new System.Drawing.Point(0, 0);
            this.Line1.Margin = new System.Windows.Forms.Padding(0);
            this.Line1.Name = "Line1";
            this.Line1.Size = new System.Drawing.Size(2, 400);
            this.Line1.TabIndex = 9;
            // 
            // Line2
            // 
            this.Line2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Line2.Dock = System.Windows.Forms.DockStyle.Right;
            this.Line2.Location = new System.Drawing.Point(482, 0);
            this.Line2.Margin = new System.Windows.Forms.Padding(0);
            this.Line2.Name = "Line2";
            this.Line2.Size = new System.Drawing.Size(2, 400);
            this.Line2.TabIndex = 10;
            // 
            // Line3
            // 
            this.Line3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Line3.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line3.Location = new System.Drawing.Point(2, 0);
            this.Line3.Margin = new System.Windows.Forms.Padding(0);
            this.Line3.Name = "Line3";
            this.Line3.Size = new System.Drawing.Size(480, 2);
            this.Line3.TabIndex = 11;
            // 
            // Line4
            // 
            this.Line4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Line4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Line4.Location = new System.Drawing.Point(2, 398);
            this.Line4.Margin = new System.Windows.Forms.Padding(0);
            this.Line4.Name = "Line4";
            this.Line4.Size = new System.Drawing.Size(480, 2);
            this.Line4.TabIndex = 12;
            // 
            // SqlSrvStgs
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(102)))), ((int)(((byte)(127)))));
            this.ClientSize = new System.Drawing.Size(484, 400);
            this.Controls.Add(this.Line4);
            this.Controls.Add(this.Line3);
            this.Controls.Add(this.Line2);
            this.Controls.Add(this.Line1);
            this.Controls.Add(this.K3);
            this.Controls.Add(this.K1);
            this.Controls.Add(this.K2);
            this.Controls.Add(this.InstanceTxt);
            this.Controls.Add(this.DBprefixTxt);
            this.Controls.Add(this.PasswordTxt);
            this.Controls.Add(this.UserNameTxt);
            this.Controls.Add(this.SqlServerTxt);
            this.Controls.Add(this.L4);
            this.Controls.Add(this.L2);
            this.Controls.Add(this.L1);
            this.Controls.Add(this.L8);
            this.Controls.Add(this.L7);
            this.Controls.Add(this.L6);
            this.Controls.Add(this.L3);
            this.Font = new System.Drawing.Font("Franklin Gothic Medium", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MoveFromBody = true;
            this.Name = "SqlSrvStgs";
            this.Text = "SqlServerFrm";
            this.Load += new System.EventHandler(this.SqlServerFrm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Kubi K1;
        private Kubi K2;
        private Kubi K3;
        private Ktxt SqlServerTxt;
        private Ktxt InstanceTxt;
        private Klab L3;
        private Klab L4;
        private Ktxt UserNameTxt;
        private Ktxt PasswordTxt;
        private Klab L1;
        private Klab L2;
        private Klab L6;
        private Klab L7;
        private Klab L8;
        private Ktxt DBprefixTxt;
        private Label Line1;
        private Label Line2;
        private Label Line3;
        private Label Line4;
    }
}
