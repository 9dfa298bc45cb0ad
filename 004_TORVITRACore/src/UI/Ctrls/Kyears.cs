using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORVITRA.Core.Generics;

namespace TORVITRA.Core.UI.Ctrls
{
    /// <summary>
    /// Year picker: a combo of the years from <see cref="FirstYear"/> to next year, latest first,
    /// starting on the current year (the partner of <see cref="Kmonths"/> in <see cref="KMY"/>).
    /// </summary>
    [DesignerCategory("Code")]
    [Category("TORVITRA"), DefaultEvent("Changed")]
    [ToolboxItem(true)]
    public sealed class Kyears : Kcmb
    {
        /// <summary>
        /// The earliest year offered.
        /// </summary>
        [Category("TORVITRA")]
        [DefaultValue(2000)]
        public int FirstYear { get; set; } = 2000;

        private int LastYear => DateTime.Today.Year + 1;

        private void OnLoad(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }

            var first = Math.Min(this.FirstYear, DateTime.Today.Year);
            this.C2 = Enumerable.Range(first, this.LastYear - first + 1).Reverse()
                .Select(y => new ColsOf<int, string>(y, y.ToString())).ToList();
            this.ValueInt = DateTime.Today.Year;
        }

        private void OnChanging(object sender, CancelEventArgs args)
        {
            // Only a year of the list is accepted; any other value keeps the previous year.
            if (this.Value.ToStr().IsInt() && this.ValueInt.IsBtwn(Math.Min(this.FirstYear, DateTime.Today.Year), this.LastYear))
            {
                return;
            }

            args.Cancel = true;
        }

        public Kyears()
        {
            this.Load += this.OnLoad;
            this.Changing += this.OnChanging;
            this.Closed += delegate { this.Validate(); };
        }
    }
}
