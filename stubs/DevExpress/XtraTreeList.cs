// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.Utils
{
    // Drawing helpers over one Graphics; the brushes it hands out are disposed with it.
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();

        public GraphicsCache(Graphics graphics) => Graphics = graphics;

        public Graphics Graphics { get; }

        public Brush GetSolidBrush(Color color)
        {
            if (!brushes.TryGetValue(color, out var brush))
                brushes[color] = brush = new SolidBrush(color);
            return brush;
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format) =>
            Graphics.DrawString(text, font, brush, bounds, format);

        public void Dispose()
        {
            foreach (var brush in brushes.Values)
                brush.Dispose();
            brushes.Clear();
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    // A node: its values, one per column, the first shown as its text.
    public class TreeListNode : TreeNode
    {
        internal TreeListNode(int id, object[] values)
        {
            Id = id;
            // Only the first value is kept, as the node's text. A DevExpress node keeps one value
            // per column, but here the other values are dropped.
            Text = values.Length > 0 ? Convert.ToString(values[0]) : "";
        }

        public int Id { get; }

        public bool Expanded
        {
            get => IsExpanded;
            set { if (value) Expand(); else Collapse(); }
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Name { get; set; }

        public string FieldName { get; set; }

        public bool Visible { get; set; } = true;

        public int VisibleIndex { get; set; } = -1;

        public int AbsoluteIndex { get; internal set; } = -1;

        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
    }

    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;

        public bool ReadOnly { get; set; }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> columns = new List<TreeListColumn>();

        public int Count => columns.Count;

        public TreeListColumn this[int index] => columns[index];

        public TreeListColumn this[string name] => columns.FirstOrDefault(c => c.Name == name || c.FieldName == name);

        public void Add(TreeListColumn column)
        {
            column.AbsoluteIndex = columns.Count;
            columns.Add(column);
        }

        public void AddRange(TreeListColumn[] items)
        {
            foreach (var column in items)
                Add(column);
        }

        public IEnumerator<TreeListColumn> GetEnumerator() => columns.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject Empty { get; } = new AppearanceObject();

        public AppearanceObject Row { get; } = new AppearanceObject();

        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedRow { get; set; } = true;

        public bool InvertSelection { get; set; }
    }

    public class TreeListOptionsView
    {
        /// <summary>
        /// This stub never reads these view options. It draws no focus rectangle, column headers,
        /// grid lines or indicator, while DevExpress draws them as set.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;

        public bool ShowColumns { get; set; } = true;

        public bool ShowHorzLines { get; set; } = true;

        public bool ShowIndicator { get; set; } = true;

        public bool ShowVertLines { get; set; } = true;
    }

    // The selected nodes (the tree selects one at a time).
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes;

        internal TreeListMultiSelection(TreeListNode node) => nodes = node == null ? new List<TreeListNode>() : new List<TreeListNode> { node };

        public int Count => nodes.Count;

        public TreeListNode this[int index] => nodes[index];

        public IEnumerator<TreeListNode> GetEnumerator() => nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class CustomDrawNodeButtonEventArgs : EventArgs
    {
        internal CustomDrawNodeButtonEventArgs(GraphicsCache cache, Rectangle bounds, TreeListNode node, AppearanceObject appearance)
        {
            Cache = cache;
            Bounds = bounds;
            Node = node;
            Appearance = appearance;
        }

        public GraphicsCache Cache { get; }

        public Rectangle Bounds { get; }

        public TreeListNode Node { get; }

        public bool Expanded => Node.IsExpanded;

        public AppearanceObject Appearance { get; }

        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNodeButtonEventHandler(object sender, CustomDrawNodeButtonEventArgs e);

    // The tree: a TreeView that draws its nodes itself, in the Row and SelectedRow appearances,
    // with the expand buttons left to CustomDrawNodeButton.
    public class TreeList : TreeView, ISupportInitialize
    {
        private readonly Dictionary<int, TreeListNode> byId = new Dictionary<int, TreeListNode>();
        private int nextId;

        public TreeList()
        {
            DrawMode = TreeViewDrawMode.OwnerDrawAll;
            FullRowSelect = true;
            HideSelection = false;
            ShowLines = false;
            ItemHeight = 24;
        }

        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();

        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        /// <summary>
        /// Stored but never read. DevExpress uses it to paint the control greyed while it is
        /// disabled.
        /// </summary>
        public bool UseDisabledStatePainter { get; set; } = true;

        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
            set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }

        /// <summary>
        /// This holds at most the one selected node. A DevExpress TreeList can select several nodes
        /// when multi-select is on.
        /// </summary>
        public TreeListMultiSelection Selection => new TreeListMultiSelection(SelectedNode as TreeListNode);

        public event CustomDrawNodeButtonEventHandler CustomDrawNodeButton;

        public void BeginInit() { }

        public void EndInit() => ApplyAppearance();

        public void BeginUnboundLoad() => BeginUpdate();

        public void EndUnboundLoad()
        {
            EndUpdate();
            Invalidate();
        }

        public TreeListNode FindNodeByID(int id) => byId.TryGetValue(id, out var node) ? node : null;

        // nodeData is the node's value, or an array of values one per column; a parent id of -1
        // (or one not found) makes a root node.
        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            var values = nodeData as object[] ?? new[] { nodeData };
            var node = new TreeListNode(nextId++, values);
            byId[node.Id] = node;
            var parent = FindNodeByID(parentNodeId);
            if (parent != null)
                parent.Nodes.Add(node);
            else
                Nodes.Add(node);
            return node;
        }

        private void ApplyAppearance()
        {
            if (Appearance.Empty.Options.UseBackColor)
                BackColor = Appearance.Empty.BackColor;
            if (Appearance.Row.Options.UseFont)
            {
                Font = Appearance.Row.Font;
                ItemHeight = Math.Max(ItemHeight, Font.Height + 6);
            }
            if (Appearance.Row.Options.UseForeColor)
                ForeColor = Appearance.Row.ForeColor;
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            var node = e.Node as TreeListNode;
            if (node == null || e.Bounds.Height <= 0)
            {
                e.DrawDefault = true;
                return;
            }

            var selected = (e.State & TreeNodeStates.Selected) != 0;
            var row = new Rectangle(0, e.Bounds.Y, ClientSize.Width, e.Bounds.Height);
            var back = selected && Appearance.SelectedRow.Options.UseBackColor ? Appearance.SelectedRow.BackColor
                : Appearance.Row.Options.UseBackColor ? Appearance.Row.BackColor : BackColor;
            if (selected && OptionsSelection.InvertSelection)
                back = ControlPaint.Light(back);

            using (var cache = new GraphicsCache(e.Graphics))
            {
                e.Graphics.FillRectangle(cache.GetSolidBrush(back), row);

                var indent = node.Level * Indent;
                var button = new Rectangle(indent + 2, e.Bounds.Y, Indent, e.Bounds.Height);
                if (node.Nodes.Count > 0)
                {
                    var appearance = new AppearanceObject();
                    appearance.Assign(Appearance.Row);
                    var args = new CustomDrawNodeButtonEventArgs(cache, button, node, appearance);
                    CustomDrawNodeButton?.Invoke(this, args);
                    if (!args.Handled)
                    {
                        var box = new Rectangle(button.X + (button.Width - 9) / 2, button.Y + (button.Height - 9) / 2, 8, 8);
                        using (var pen = new Pen(ForeColor))
                        {
                            e.Graphics.DrawRectangle(pen, box);
                            e.Graphics.DrawLine(pen, box.Left + 2, box.Top + 4, box.Right - 2, box.Top + 4);
                            if (!node.IsExpanded)
                                e.Graphics.DrawLine(pen, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
                        }
                    }
                }

                var textBounds = new Rectangle(button.Right + 2, e.Bounds.Y, Math.Max(0, row.Width - button.Right - 2), e.Bounds.Height);
                var fore = selected && Appearance.SelectedRow.Options.UseForeColor ? Appearance.SelectedRow.ForeColor : ForeColor;
                using (var format = Appearance.Row.GetStringFormat())
                    e.Graphics.DrawString(node.Text, Font, cache.GetSolidBrush(fore), textBounds, format);
            }
        }

        // A click on a node's button opens or closes it.
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (e.Node.Nodes.Count > 0 && e.X >= e.Node.Level * Indent && e.X < (e.Node.Level + 1) * Indent + 2)
                e.Node.Toggle();
        }
    }
}
