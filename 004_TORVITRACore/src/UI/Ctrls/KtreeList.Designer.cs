using System;
using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace TORVITRA.Core.UI.Ctrls
{
    [Category("TORVITRA")]
    [DefaultEvent("Dklik")]
    [ToolboxItem(true)]
    public class KtreeList : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTreeList.TreeList TL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TLC;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.TL = new DevExpress.XtraTreeList.TreeList();
            this.TLC = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.TL)).BeginInit();
            this.SuspendLayout();
            // 
            // TL
            // 
            this.TL.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(50)))), ((int)(((byte)(74)))));
            this.TL.Appearance.Empty.Options.UseBackColor = true;
            this.TL.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(50)))), ((int)(((byte)(74)))));
            this.TL.Appearance.Row.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.TL.Appearance.Row.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.TL.Appearance.Row.Options.UseBackColor = true;
            this.TL.Appearance.Row.Options.UseFont = true;
            this.TL.Appearance.Row.Options.UseForeColor = true;
            this.TL.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(50)))), ((int)(((byte)(74)))));
            this.TL.Appearance.SelectedRow.Options.UseBackColor = true;
            this.TL.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.TL.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.TLC});
            this.TL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TL.Location = new System.Drawing.Point(0, 0);
            this.TL.Name = "TL";
            this.TL.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.TL.OptionsSelection.InvertSelection = true;
            this.TL.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.TL.OptionsView.ShowColumns = false;
            this.TL.OptionsView.ShowHorzLines = false;
            this.TL.OptionsView.ShowIndicator = false;
            this.TL.OptionsView.ShowVertLines = false;
            this.TL.Size = new System.Drawing.Size(173, 685);
            this.TL.TabIndex = 0;
            this.TL.TabStop = false;
            this.TL.DoubleClick += new System.EventHandler(this.TL_DoubleClick);
            // 
            // TLC
            // 
            this.TLC.Name = "TLC";
            this.TLC.OptionsColumn.AllowEdit = false;
            this.TLC.OptionsColumn.ReadOnly = true;
            this.TLC.Visible = true;
            this.TLC.VisibleIndex = 0;
            // 
            // KtreeList
            // 
            this.Controls.Add(this.TL);
            this.Name = "KtreeList";
            this.Size = new System.Drawing.Size(247, 508);
            ((System.ComponentModel.ISupportInitialize)(this.TL)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region efinesce


        public void BeginUnboundLoad() => TL.BeginUnboundLoad();

        public void EndUnboundLoad() => TL.EndUnboundLoad();

        public TreeListNode AppendNode(object nodeData, int parentNodeId) => TL.AppendNode(nodeData, parentNodeId);

        [Category("TORVITRA")]
        public event Action<TreeListMultiSelection, TreeListColumnCollection> Dklik;

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool TabStop
        {
            get => false;
            set {}
        }

        public KtreeList()
        {
            InitializeComponent();
            TL.UseDisabledStatePainter = false;
            TL.CustomDrawNodeButton += TlOnCustomDrawNodeButton;
        }


        private void TL_DoubleClick(object sender, EventArgs e) => Dklik?.Invoke(TL.Selection, TL.Columns);

        private static void TlOnCustomDrawNodeButton(object sender, CustomDrawNodeButtonEventArgs e)
        {
            var stringFormat = e.Appearance.GetStringFormat();
            var rect = System.Drawing.Rectangle.Inflate(e.Bounds, 0, -2);
            e.Appearance.FontSizeDelta = -2;
            e.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
            e.Cache.DrawString(e.Expanded ? "-" : "+", e.Appearance.Font, e.Cache.GetSolidBrush(System.Drawing.Color.WhiteSmoke), rect, stringFormat);
            e.Handled = true;
        }

        #endregion
    }
}
