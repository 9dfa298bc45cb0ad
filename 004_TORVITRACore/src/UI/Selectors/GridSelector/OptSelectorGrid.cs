/*
 * Wraps a GridSelectorUI form behind a small facade: every setting and the row data pass straight
 * through to the form, and the form's two accept events are relayed to the public AcceptOne and
 * AcceptMany callbacks. Callers set options and rows with SetRS, then call Shw.
 */
using System;
using System.Collections.Generic;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Generics;

namespace TORVITRA.Core.UI.Selectors.GridSelector
{
    public sealed class GridSelector
    {
        public Action<int> AcceptOne;
        public Action AcceptMany;

        public bool? DefChk { get => frm.DefChk; set => frm.DefChk = value; }
        public bool AsSelector { get => frm.AsSelector; set => frm.AsSelector = value; }
        public bool AsChkSelector { get => frm.AsChkSelector; set => frm.AsChkSelector = value; }

        public string HL { get => frm.HL; set => frm.HL = value; }
        public string C01Text { get => frm.C01Text; set => frm.C01Text = value; }
        public string C02Text { get => frm.C02Text; set => frm.C02Text = value; }
        public void SetRS(List<GridSelectorRow> rs, List<int> selectedIDs = null) => frm.SetRS(rs, selectedIDs);
        public List<GridSelectorRow> GetData() => frm.GetData();  
        

        readonly GridSelectorUI frm = new GridSelectorUI();
        public GridSelector()
        {
            // Each relay runs the caller's callback before closing the form; a null callback is
            // skipped and the form still closes.
            frm.AcceptOne += (i) => { AcceptOne?.Invoke(i); frm.Close(); };
            frm.AcceptMany += () => { AcceptMany?.Invoke(); frm.Close(); };
        }
        public void Shw() => frm.Shw();
    }
    [Serializable]
    public sealed class GridSelectorRow
    {
        public int ID { get; set; }
        public bool Check { get; set; } = false;
        public bool Inactive { get; set; } = false;
        public string C01 { get; set; }
        public string C02 { get; set; }
        public GridSelectorRow() { }
        /// <summary>
        /// A null checkDef leaves Check at false, while true or false sets it.
        /// </summary>
        public GridSelectorRow(bool? checkDef = null)
        {
            if (checkDef.HasValue)
                Check = checkDef.Value;
        }
    }
}
