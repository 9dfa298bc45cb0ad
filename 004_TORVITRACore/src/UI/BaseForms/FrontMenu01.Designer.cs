namespace TORVITRA.Core.UI.BaseForms
{
    partial class FrontMenu01
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel2 = new TableLayout();
            this.K10 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K09 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K08 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K07 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K06 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K05 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K04 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K40 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K39 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K36 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K38 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K35 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K37 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K03 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K02 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K30 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K28 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K29 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K34 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K33 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K31 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K01 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K11 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K32 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K12 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K13 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K14 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K15 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K16 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K17 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K18 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K27 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K19 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K26 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K20 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K25 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K21 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K24 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K22 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.K23 = new TORVITRA.Core.UI.Ctrls.Kubi();
            this.TORVITRALogoPic = new System.Windows.Forms.PictureBox();
            this.MainLbl = new DevExpress.XtraEditors.TextEdit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TORVITRALogoPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainLbl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.ColumnCount = 9;
            this.panel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.08747F));
            this.panel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.64066F));
            this.panel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.08747F));
            this.panel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.64066F));
            this.panel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.08747F));
            this.panel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.64066F));
            this.panel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.08747F));
            this.panel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.64066F));
            this.panel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.08747F));
            this.panel2.Controls.Add(this.K10, 1, 19);
            this.panel2.Controls.Add(this.K09, 1, 17);
            this.panel2.Controls.Add(this.K08, 1, 15);
            this.panel2.Controls.Add(this.K07, 1, 13);
            this.panel2.Controls.Add(this.K06, 1, 11);
            this.panel2.Controls.Add(this.K05, 1, 9);
            this.panel2.Controls.Add(this.K04, 1, 7);
            this.panel2.Controls.Add(this.K40, 7, 19);
            this.panel2.Controls.Add(this.K39, 7, 17);
            this.panel2.Controls.Add(this.K36, 7, 11);
            this.panel2.Controls.Add(this.K38, 7, 15);
            this.panel2.Controls.Add(this.K35, 7, 9);
            this.panel2.Controls.Add(this.K37, 7, 13);
            this.panel2.Controls.Add(this.K03, 1, 5);
            this.panel2.Controls.Add(this.K02, 1, 3);
            this.panel2.Controls.Add(this.K30, 5, 19);
            this.panel2.Controls.Add(this.K28, 5, 15);
            this.panel2.Controls.Add(this.K29, 5, 17);
            this.panel2.Controls.Add(this.K34, 7, 7);
            this.panel2.Controls.Add(this.K33, 7, 5);
            this.panel2.Controls.Add(this.K31, 7, 1);
            this.panel2.Controls.Add(this.K01, 1, 1);
            this.panel2.Controls.Add(this.K11, 3, 1);
            this.panel2.Controls.Add(this.K32, 7, 3);
            this.panel2.Controls.Add(this.K12, 3, 3);
            this.panel2.Controls.Add(this.K13, 3, 5);
            this.panel2.Controls.Add(this.K14, 3, 7);
            this.panel2.Controls.Add(this.K15, 3, 9);
            this.panel2.Controls.Add(this.K16, 3, 11);
            this.panel2.Controls.Add(this.K17, 3, 13);
            this.panel2.Controls.Add(this.K18, 3, 15);
            this.panel2.Controls.Add(this.K27, 5, 13);
            this.panel2.Controls.Add(this.K19, 3, 17);
            this.panel2.Controls.Add(this.K26, 5, 11);
            this.panel2.Controls.Add(this.K20, 3, 19);
            this.panel2.Controls.Add(this.K25, 5, 9);
            this.panel2.Controls.Add(this.K21, 5, 1);
            this.panel2.Controls.Add(this.K24, 5, 7);
            this.panel2.Controls.Add(this.K22, 5, 3);
            this.panel2.Controls.Add(this.K23, 5, 5);
            this.panel2.Location = new System.Drawing.Point(0, 96);
            this.panel2.Name = "panel2";
            this.panel2.RowCount = 21;
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.9009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.9009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.9009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.9009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.9009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.9009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.9009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.9009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.9009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.9009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.009009F));
            this.panel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.9009009F));
            this.panel2.Size = new System.Drawing.Size(980, 413);
            this.panel2.TabIndex = 128;
            // 
            // K10
            // 
            this.K10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K10.Location = new System.Drawing.Point(13, 366);
            this.K10.Name = "K10";
            this.K10.ResizeKubi = true;
            this.K10.Size = new System.Drawing.Size(225, 31);
            this.K10.TabIndex = 10;
            // 
            // K09
            // 
            this.K09.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K09.Location = new System.Drawing.Point(13, 326);
            this.K09.Name = "K09";
            this.K09.ResizeKubi = true;
            this.K09.Size = new System.Drawing.Size(225, 31);
            this.K09.TabIndex = 9;
            // 
            // K08
            // 
            this.K08.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K08.Location = new System.Drawing.Point(13, 286);
            this.K08.Name = "K08";
            this.K08.ResizeKubi = true;
            this.K08.Size = new System.Drawing.Size(225, 31);
            this.K08.TabIndex = 8;
            // 
            // K07
            // 
            this.K07.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K07.Location = new System.Drawing.Point(13, 246);
            this.K07.Name = "K07";
            this.K07.ResizeKubi = true;
            this.K07.Size = new System.Drawing.Size(225, 31);
            this.K07.TabIndex = 7;
            // 
            // K06
            // 
            this.K06.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K06.Location = new System.Drawing.Point(13, 206);
            this.K06.Name = "K06";
            this.K06.ResizeKubi = true;
            this.K06.Size = new System.Drawing.Size(225, 31);
            this.K06.TabIndex = 6;
            // 
            // K05
            // 
            this.K05.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K05.Location = new System.Drawing.Point(13, 166);
            this.K05.Name = "K05";
            this.K05.ResizeKubi = true;
            this.K05.Size = new System.Drawing.Size(225, 31);
            this.K05.TabIndex = 5;
            // 
            // K04
            // 
            this.K04.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K04.Location = new System.Drawing.Point(13, 126);
            this.K04.Name = "K04";
            this.K04.ResizeKubi = true;
            this.K04.Size = new System.Drawing.Size(225, 31);
            this.K04.TabIndex = 4;
            // 
            // K40
            // 
            this.K40.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K40.Location = new System.Drawing.Point(736, 366);
            this.K40.Name = "K40";
            this.K40.ResizeKubi = true;
            this.K40.Size = new System.Drawing.Size(225, 31);
            this.K40.TabIndex = 40;
            // 
            // K39
            // 
            this.K39.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K39.Location = new System.Drawing.Point(736, 326);
            this.K39.Name = "K39";
            this.K39.ResizeKubi = true;
            this.K39.Size = new System.Drawing.Size(225, 31);
            this.K39.TabIndex = 39;
            // 
            // K36
            // 
            this.K36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K36.Location = new System.Drawing.Point(736, 206);
            this.K36.Name = "K36";
            this.K36.ResizeKubi = true;
            this.K36.Size = new System.Drawing.Size(225, 31);
            this.K36.TabIndex = 36;
            // 
            // K38
            // 
            this.K38.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K38.Location = new System.Drawing.Point(736, 286);
            this.K38.Name = "K38";
            this.K38.ResizeKubi = true;
            this.K38.Size = new System.Drawing.Size(225, 31);
            this.K38.TabIndex = 38;
            // 
            // K35
            // 
            this.K35.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K35.Location = new System.Drawing.Point(736, 166);
            this.K35.Name = "K35";
            this.K35.ResizeKubi = true;
            this.K35.Size = new System.Drawing.Size(225, 31);
            this.K35.TabIndex = 35;
            // 
            // K37
            // 
            this.K37.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K37.Location = new System.Drawing.Point(736, 246);
            this.K37.Name = "K37";
            this.K37.ResizeKubi = true;
            this.K37.Size = new System.Drawing.Size(225, 31);
            this.K37.TabIndex = 37;
            // 
            // K03
            // 
            this.K03.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K03.Location = new System.Drawing.Point(13, 86);
            this.K03.Name = "K03";
            this.K03.ResizeKubi = true;
            this.K03.Size = new System.Drawing.Size(225, 31);
            this.K03.TabIndex = 3;
            // 
            // K02
            // 
            this.K02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K02.Location = new System.Drawing.Point(13, 46);
            this.K02.Name = "K02";
            this.K02.ResizeKubi = true;
            this.K02.Size = new System.Drawing.Size(225, 31);
            this.K02.TabIndex = 2;
            // 
            // K30
            // 
            this.K30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K30.Location = new System.Drawing.Point(495, 366);
            this.K30.Name = "K30";
            this.K30.ResizeKubi = true;
            this.K30.Size = new System.Drawing.Size(225, 31);
            this.K30.TabIndex = 30;
            // 
            // K28
            // 
            this.K28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K28.Location = new System.Drawing.Point(495, 286);
            this.K28.Name = "K28";
            this.K28.ResizeKubi = true;
            this.K28.Size = new System.Drawing.Size(225, 31);
            this.K28.TabIndex = 28;
            // 
            // K29
            // 
            this.K29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K29.Location = new System.Drawing.Point(495, 326);
            this.K29.Name = "K29";
            this.K29.ResizeKubi = true;
            this.K29.Size = new System.Drawing.Size(225, 31);
            this.K29.TabIndex = 29;
            // 
            // K34
            // 
            this.K34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K34.Location = new System.Drawing.Point(736, 126);
            this.K34.Name = "K34";
            this.K34.ResizeKubi = true;
            this.K34.Size = new System.Drawing.Size(225, 31);
            this.K34.TabIndex = 34;
            // 
            // K33
            // 
            this.K33.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K33.Location = new System.Drawing.Point(736, 86);
            this.K33.Name = "K33";
            this.K33.ResizeKubi = true;
            this.K33.Size = new System.Drawing.Size(225, 31);
            this.K33.TabIndex = 33;
            // 
            // K31
            // 
            this.K31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K31.Location = new System.Drawing.Point(736, 6);
            this.K31.Name = "K31";
            this.K31.ResizeKubi = true;
            this.K31.Size = new System.Drawing.Size(225, 31);
            this.K31.TabIndex = 31;
            // 
            // K01
            // 
            this.K01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K01.Location = new System.Drawing.Point(13, 6);
            this.K01.Name = "K01";
            this.K01.ResizeKubi = true;
            this.K01.Size = new System.Drawing.Size(225, 31);
            this.K01.TabIndex = 1;
            // 
            // K11
            // 
            this.K11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K11.Location = new System.Drawing.Point(254, 6);
            this.K11.Name = "K11";
            this.K11.ResizeKubi = true;
            this.K11.Size = new System.Drawing.Size(225, 31);
            this.K11.TabIndex = 11;
            // 
            // K32
            // 
            this.K32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K32.Location = new System.Drawing.Point(736, 46);
            this.K32.Name = "K32";
            this.K32.ResizeKubi = true;
            this.K32.Size = new System.Drawing.Size(225, 31);
            this.K32.TabIndex = 32;
            // 
            // K12
            // 
            this.K12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K12.Location = new System.Drawing.Point(254, 46);
            this.K12.Name = "K12";
            this.K12.ResizeKubi = true;
            this.K12.Size = new System.Drawing.Size(225, 31);
            this.K12.TabIndex = 12;
            // 
            // K13
            // 
            this.K13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K13.Location = new System.Drawing.Point(254, 86);
            this.K13.Name = "K13";
            this.K13.ResizeKubi = true;
            this.K13.Size = new System.Drawing.Size(225, 31);
            this.K13.TabIndex = 13;
            // 
            // K14
            // 
            this.K14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K14.Location = new System.Drawing.Point(254, 126);
            this.K14.Name = "K14";
            this.K14.ResizeKubi = true;
            this.K14.Size = new System.Drawing.Size(225, 31);
            this.K14.TabIndex = 14;
            // 
            // K15
            // 
            this.K15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K15.Location = new System.Drawing.Point(254, 166);
            this.K15.Name = "K15";
            this.K15.ResizeKubi = true;
            this.K15.Size = new System.Drawing.Size(225, 31);
            this.K15.TabIndex = 15;
            // 
            // K16
            // 
            this.K16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K16.Location = new System.Drawing.Point(254, 206);
            this.K16.Name = "K16";
            this.K16.ResizeKubi = true;
            this.K16.Size = new System.Drawing.Size(225, 31);
            this.K16.TabIndex = 16;
            // 
            // K17
            // 
            this.K17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K17.Location = new System.Drawing.Point(254, 246);
            this.K17.Name = "K17";
            this.K17.ResizeKubi = true;
            this.K17.Size = new System.Drawing.Size(225, 31);
            this.K17.TabIndex = 17;
            // 
            // K18
            // 
            this.K18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K18.Location = new System.Drawing.Point(254, 286);
            this.K18.Name = "K18";
            this.K18.ResizeKubi = true;
            this.K18.Size = new System.Drawing.Size(225, 31);
            this.K18.TabIndex = 18;
            // 
            // K27
            // 
            this.K27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K27.Location = new System.Drawing.Point(495, 246);
            this.K27.Name = "K27";
            this.K27.ResizeKubi = true;
            this.K27.Size = new System.Drawing.Size(225, 31);
            this.K27.TabIndex = 27;
            // 
            // K19
            // 
            this.K19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K19.Location = new System.Drawing.Point(254, 326);
            this.K19.Name = "K19";
            this.K19.ResizeKubi = true;
            this.K19.Size = new System.Drawing.Size(225, 31);
            this.K19.TabIndex = 19;
            // 
            // K26
            // 
            this.K26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K26.Location = new System.Drawing.Point(495, 206);
            this.K26.Name = "K26";
            this.K26.ResizeKubi = true;
            this.K26.Size = new System.Drawing.Size(225, 31);
            this.K26.TabIndex = 26;
            // 
            // K20
            // 
            this.K20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K20.Location = new System.Drawing.Point(254, 366);
            this.K20.Name = "K20";
            this.K20.ResizeKubi = true;
            this.K20.Size = new System.Drawing.Size(225, 31);
            this.K20.TabIndex = 20;
            // 
            // K25
            // 
            this.K25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K25.Location = new System.Drawing.Point(495, 166);
            this.K25.Name = "K25";
            this.K25.ResizeKubi = true;
            this.K25.Size = new System.Drawing.Size(225, 31);
            this.K25.TabIndex = 25;
            // 
            // K21
            // 
            this.K21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K21.Location = new System.Drawing.Point(495, 6);
            this.K21.Name = "K21";
            this.K21.ResizeKubi = true;
            this.K21.Size = new System.Drawing.Size(225, 31);
            this.K21.TabIndex = 21;
            // 
            // K24
            // 
            this.K24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K24.Location = new System.Drawing.Point(495, 126);
            this.K24.Name = "K24";
            this.K24.ResizeKubi = true;
            this.K24.Size = new System.Drawing.Size(225, 31);
            this.K24.TabIndex = 24;
            // 
            // K22
            // 
            this.K22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K22.Location = new System.Drawing.Point(495, 46);
            this.K22.Name = "K22";
            this.K22.ResizeKubi = true;
            this.K22.Size = new System.Drawing.Size(225, 31);
            this.K22.TabIndex = 22;
            // 
            // K23
            // 
            this.K23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.K23.Location = new System.Drawing.Point(495, 86);
            this.K23.Name = "K23";
            this.K23.ResizeKubi = true;
            this.K23.Size = new System.Drawing.Size(225, 31);
            this.K23.TabIndex = 23;
            // 
            // TORVITRALogoPic
            // 
            this.TORVITRALogoPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.TORVITRALogoPic.Image = global::TORVITRA.Core.Properties.Resources.TORVITRALogo;
            this.TORVITRALogoPic.Location = new System.Drawing.Point(24, 530);
            this.TORVITRALogoPic.Name = "TORVITRALogoPic";
            this.TORVITRALogoPic.Size = new System.Drawing.Size(150, 20);
            this.TORVITRALogoPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.TORVITRALogoPic.TabIndex = 129;
            this.TORVITRALogoPic.TabStop = false;
            this.TORVITRALogoPic.Click += new System.EventHandler(this.TORVITRALogoPic_Click);
            // 
            // MainLbl
            // 
            this.MainLbl.EditValue = "MAIN LABEL";
            this.MainLbl.Enabled = false;
            this.MainLbl.Location = new System.Drawing.Point(18, 21);
            this.MainLbl.Name = "MainLbl";
            this.MainLbl.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(102)))), ((int)(((byte)(127)))));
            this.MainLbl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.MainLbl.Properties.Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.MainLbl.Properties.Appearance.Options.UseBackColor = true;
            this.MainLbl.Properties.Appearance.Options.UseFont = true;
            this.MainLbl.Properties.Appearance.Options.UseForeColor = true;
            this.MainLbl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.MainLbl.Size = new System.Drawing.Size(300, 50);
            this.MainLbl.TabIndex = 131;
            // 
            // FrontMenu01
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(102)))), ((int)(((byte)(127)))));
            this.ClientSize = new System.Drawing.Size(980, 572);
            this.Controls.Add(this.MainLbl);
            this.Controls.Add(this.TORVITRALogoPic);
            this.Controls.Add(this.panel2);
            this.Name = "FrontMenu01";
            this.Load += new System.EventHandler(this.AmenuMain_Load);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.TORVITRALogoPic, 0);
            this.Controls.SetChildIndex(this.MainLbl, 0);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TORVITRALogoPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainLbl.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public TableLayout panel2;
        private TORVITRA.Core.UI.Ctrls.Kubi K01;
        private TORVITRA.Core.UI.Ctrls.Kubi K02;
        private TORVITRA.Core.UI.Ctrls.Kubi K03;
        private TORVITRA.Core.UI.Ctrls.Kubi K04;
        private TORVITRA.Core.UI.Ctrls.Kubi K05;
        private TORVITRA.Core.UI.Ctrls.Kubi K06;
        private TORVITRA.Core.UI.Ctrls.Kubi K07;
        private TORVITRA.Core.UI.Ctrls.Kubi K08;
        private TORVITRA.Core.UI.Ctrls.Kubi K09;
        private TORVITRA.Core.UI.Ctrls.Kubi K10;
        private TORVITRA.Core.UI.Ctrls.Kubi K11;
        private TORVITRA.Core.UI.Ctrls.Kubi K12;
        private TORVITRA.Core.UI.Ctrls.Kubi K13;
        private TORVITRA.Core.UI.Ctrls.Kubi K14;
        private TORVITRA.Core.UI.Ctrls.Kubi K15;
        private TORVITRA.Core.UI.Ctrls.Kubi K16;
        private TORVITRA.Core.UI.Ctrls.Kubi K17;
        private TORVITRA.Core.UI.Ctrls.Kubi K18;
        private TORVITRA.Core.UI.Ctrls.Kubi K19;
        private TORVITRA.Core.UI.Ctrls.Kubi K20;
        private TORVITRA.Core.UI.Ctrls.Kubi K21;
        private TORVITRA.Core.UI.Ctrls.Kubi K22;
        private TORVITRA.Core.UI.Ctrls.Kubi K23;
        private TORVITRA.Core.UI.Ctrls.Kubi K24;
        private TORVITRA.Core.UI.Ctrls.Kubi K25;
        private TORVITRA.Core.UI.Ctrls.Kubi K26;
        private TORVITRA.Core.UI.Ctrls.Kubi K27;
        private TORVITRA.Core.UI.Ctrls.Kubi K28;
        private TORVITRA.Core.UI.Ctrls.Kubi K29;
        private TORVITRA.Core.UI.Ctrls.Kubi K30;
        private TORVITRA.Core.UI.Ctrls.Kubi K31;
        private TORVITRA.Core.UI.Ctrls.Kubi K32;
        private TORVITRA.Core.UI.Ctrls.Kubi K33;
        private TORVITRA.Core.UI.Ctrls.Kubi K34;
        private TORVITRA.Core.UI.Ctrls.Kubi K35;
        private TORVITRA.Core.UI.Ctrls.Kubi K36;
        private TORVITRA.Core.UI.Ctrls.Kubi K37;
        private TORVITRA.Core.UI.Ctrls.Kubi K38;
        private TORVITRA.Core.UI.Ctrls.Kubi K39;
        private TORVITRA.Core.UI.Ctrls.Kubi K40;
        private System.Windows.Forms.PictureBox TORVITRALogoPic;
        private DevExpress.XtraEditors.TextEdit MainLbl;
    }
}
