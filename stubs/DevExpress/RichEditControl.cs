// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.Utils.Commands
{
    public abstract class Command
    {
        public abstract void Execute();
    }
}

namespace DevExpress.XtraRichEdit
{
    public enum RichEditScrollbarVisibility { Auto, Visible, Hidden }

    public enum RichEditViewType { PrintLayout, Draft, Simple }

    // The rich text editor: a RichTextBox, its document API reading and writing the box's text.
    public class RichEditControl : RichTextBox
    {
        public RichEditControl()
        {
            Document = new Document(this);
            Views = new RichEditViews(this);
            Options = new RichEditControlOptions(this);
            WordWrap = false;
            ScrollBars = RichTextBoxScrollBars.Both;
        }

        public Document Document { get; }

        public RichEditViews Views { get; }

        public RichEditControlOptions Options { get; }

        // One text box shows every view alike; the type is kept for the callers.
        public RichEditViewType ActiveViewType { get; set; } = RichEditViewType.PrintLayout;

        // Replaces the selection with the converted text and keeps it selected.
        internal void ConvertSelection(Func<string, string> convert)
        {
            if (SelectionLength == 0) return;
            var start = SelectionStart;
            var length = SelectionLength;
            SelectedText = convert(SelectedText);
            Select(start, length);
            Modified = true;
        }
    }

    public class RichEditViews
    {
        internal RichEditViews(RichEditControl owner) => SimpleView = new SimpleView(owner);

        public SimpleView SimpleView { get; }
    }

    public class SimpleView
    {
        private readonly RichEditControl owner;

        internal SimpleView(RichEditControl owner) => this.owner = owner;

        public bool WordWrap
        {
            get => owner.WordWrap;
            set => owner.WordWrap = value;
        }
    }

    public class RichEditControlOptions
    {
        internal RichEditControlOptions(RichEditControl owner)
        {
            HorizontalScrollbar = new HorizontalScrollbarOptions(owner);
            VerticalScrollbar = new VerticalScrollbarOptions(owner);
        }

        public HorizontalScrollbarOptions HorizontalScrollbar { get; }

        public VerticalScrollbarOptions VerticalScrollbar { get; }
    }

    public class HorizontalScrollbarOptions
    {
        private readonly RichEditControl owner;

        internal HorizontalScrollbarOptions(RichEditControl owner) => this.owner = owner;

        /// <summary>
        /// Auto is handled like Visible, and the getter gives only Visible or Hidden. In
        /// DevExpress, Auto is kept as its own value and is the default.
        /// </summary>
        public RichEditScrollbarVisibility Visibility
        {
            get => (owner.ScrollBars & RichTextBoxScrollBars.Horizontal) != 0 ? RichEditScrollbarVisibility.Visible : RichEditScrollbarVisibility.Hidden;
            set => owner.ScrollBars = value == RichEditScrollbarVisibility.Hidden ? owner.ScrollBars & RichTextBoxScrollBars.Vertical : owner.ScrollBars | RichTextBoxScrollBars.Horizontal;
        }
    }

    public class VerticalScrollbarOptions
    {
        private readonly RichEditControl owner;

        internal VerticalScrollbarOptions(RichEditControl owner) => this.owner = owner;

        public RichEditScrollbarVisibility Visibility
        {
            get => (owner.ScrollBars & RichTextBoxScrollBars.Vertical) != 0 ? RichEditScrollbarVisibility.Visible : RichEditScrollbarVisibility.Hidden;
            set => owner.ScrollBars = value == RichEditScrollbarVisibility.Hidden ? owner.ScrollBars & RichTextBoxScrollBars.Horizontal : owner.ScrollBars | RichTextBoxScrollBars.Vertical;
        }
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    public class MakeTextUpperCaseCommand : DevExpress.Utils.Commands.Command
    {
        private readonly RichEditControl control;

        public MakeTextUpperCaseCommand(RichEditControl control) => this.control = control;

        public override void Execute() => control.ConvertSelection(t => t.ToUpper(CultureInfo.CurrentCulture));
    }

    public class MakeTextLowerCaseCommand : DevExpress.Utils.Commands.Command
    {
        private readonly RichEditControl control;

        public MakeTextLowerCaseCommand(RichEditControl control) => this.control = control;

        public override void Execute() => control.ConvertSelection(t => t.ToLower(CultureInfo.CurrentCulture));
    }
}
