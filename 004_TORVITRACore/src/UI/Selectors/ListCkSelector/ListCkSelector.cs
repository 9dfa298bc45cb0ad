/*
 * Shows a checklist over the records in RS and keeps the chosen IDs in Cks across repeated Shw
 * calls. Accept and Closed report true when every record is checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORVITRA.Core.Generics;
using TORVITRA.Core.UI.Auxiliaries;
using TORVITRA.Core.ABC;

namespace TORVITRA.Core.UI.Selectors.ListCkSelector
{
    public sealed class ListCkSelector<T>
    {
        public event Action<bool> Accept;
        public event Action<bool> Closed;

        private ListCkSelectorUI frm;
        private int cnt;
        private bool executed = false;
        public bool ShowUtils { get; set; } = false;
        public bool ShowSelectAll { get; set; }
        public bool ShowDeselectAll { get; set; }
        public bool ShowInvert { get; set; }
        public bool ShowReset { get; set; }
        public bool ShowAccept { get; set; }
        public bool ShowTopLine { get; set; }
        public bool ShowMidLine { get; set; }

        public string HL { get; set; }
        public object RS
        {
            private get;set;
        }
        public List<T> Cks { get;} = new List<T> { };
        public bool VisDef { get; set; } = false;
        public void Shw()
        {
            frm = new ListCkSelectorUI { HL = HL, Kck = { C3chk = RS,ShowUtils=ShowUtils,ShowSelectAll=ShowSelectAll,ShowDeselectAll=ShowDeselectAll,ShowInvert=ShowInvert,ShowReset=ShowReset,ShowAccept=ShowAccept,ShowTopLine=ShowTopLine,ShowMidLine=ShowMidLine } };
            frm.Kck.Closed += () => { Closed?.Invoke(cnt == Cks.Count); };
            frm.Kck.VisDef = VisDef;
            cnt = frm.Kck.Count;
            // With no records a message is shown and Accept fires with true, since zero chosen
            // equals zero rows. No form is shown in that case.
            if (cnt == 0)
            {
                Msgs.Mbox("Δεν βρέθηκαν εγγραφές [ListCkSelector]".ToEn("No records found [ListCkSelector]"));
                Accept?.Invoke(true);
                return;
            }

            // A non-empty Cks pre-checks each row whose ValueMember value equals an item in Cks.
            // An empty Cks after an earlier accept clears every check, and on first use no check
            // is set here.
            if (Cks.Any())
                for (int i = 0; i < cnt; i++)
                    frm.Kck.SetChkValue(i, Cks.Any(v => frm.Kck.RecByIdx(i).ValueByAnonymousType(frm.Kck.ValueMember).Equals(v)));
            else
                if (executed)
                for (int i = 0; i < cnt; i++) frm.Kck.SetChkValue(i, false);

            // Cks is replaced, not merged, by the checked IDs: with 5 rows and 5 checked Accept
            // gets true, and with 3 checked it gets false.
            frm.Accept += () =>
            {
                executed = true;
                Cks.Clear();
                Cks.AddRange(frm.Kck.ToIDsList<T>(false));
                Accept?.Invoke(cnt == Cks.Count);
            };
            frm.Shw();
        }

    }
}
