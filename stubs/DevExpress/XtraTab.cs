// Stand-in for DevExpress WinForms (not available here): only the members that TORVITRA.Core calls, on WinForms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    public interface IXtraTabPage
    {
    }

    public class XtraTabPage : TabPage, IXtraTabPage
    {
    }

    // The pages of a tab control, as XtraTabPages.
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly TabControl.TabPageCollection pages;

        internal XtraTabPageCollection(TabControl.TabPageCollection pages)
        {
            this.pages = pages;
        }

        public int Count => pages.Count;

        public void Add(XtraTabPage page) => pages.Add(page);

        public IEnumerator<XtraTabPage> GetEnumerator() => pages.OfType<XtraTabPage>().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // The look of the page headers and of the pages' client area.
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();

        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    // A tab control over a real TabControl: the header appearance gives its font, the page-client appearance the
    // pages' back colour.
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private int initCount;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(base.TabPages);
            LookAndFeel = new UserLookAndFeel(this);
            AppearancePage.Header.Changed += (s, e) => ApplyAppearance();
            AppearancePage.PageClient.Changed += (s, e) => ApplyAppearance();
        }

        public new XtraTabPageCollection TabPages { get; }

        public PageAppearance AppearancePage { get; } = new PageAppearance();

        public UserLookAndFeel LookAndFeel { get; }

        // The border is the TabControl's own: only kept.
        public BorderStyles BorderStyle { get; set; }

        // Disabled pages are drawn as TabControl draws them: only kept.
        public bool UseDisabledStatePainter { get; set; } = true;

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            ApplyAppearance();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            ApplyAppearance();
        }

        private void ApplyAppearance()
        {
            if (initCount > 0)
                return;
            if (AppearancePage.Header.Options.UseFont)
                Font = AppearancePage.Header.Font;
            if (AppearancePage.PageClient.Options.UseBackColor)
                foreach (TabPage page in base.TabPages)
                    page.BackColor = AppearancePage.PageClient.BackColor;
        }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public class ClosePageButtonEventArgs : EventArgs
    {
        public ClosePageButtonEventArgs(IXtraTabPage page)
        {
            Page = page;
        }

        public IXtraTabPage Page { get; }
    }
}
