/*
 * Collects ToolboxesRec entries and serves them grouped by Tipo. ToolboxesRec(tipo) clones the
 * first matching entry and appends the Toolbox items of every matching entry, ordered by Name.
 * ToolboxRecs then removes items that are replaced by others through ReplaceID.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORVITRA.Core.Toolboxes
{

    public class ToolboxesMgt
    {
        #region Private Fields

        private readonly List<ToolboxesRec> Recs = new List<ToolboxesRec>();
        #endregion

        #region Public Methods

        public void Add(ToolboxesRec rec)
        {
            this.Recs.Add(rec);
        }
        /// <summary>
        /// Never returns null: when no entry matches, it returns a new, empty record.
        /// </summary>
        public ToolboxesRec ToolboxesRec(byte tipo)
        {
            var x = this.Recs.FirstOrDefault(x => x.Tipo == tipo);

            if (x == null)
                return new ToolboxesRec();

            var y = x.CloneViaMapper();

            y.Toolbox
                .AddRange(
                    this.Recs.Where(b => b.Tipo == tipo)
                    .OrderBy(b => b.Name)
                    .Select(b => b.Toolbox).SelectMany(x => x));

            return y;
        }
        public IEnumerable<ToolboxRec> ToolboxRecs(byte tipo)
        {
            var x = ToolboxesRec(tipo);
            MgtReplaceID(x);

            if (x != null)
                return x.Toolbox;

            return new List<ToolboxRec>();
        }
        /// <summary>
        /// Returns the 1-based position of the first item whose Name equals find, or 0 when none
        /// does. For example, a match on the second item returns 2.
        /// </summary>
        public static int FindIdx(ToolStripItemCollection toolStripItemCollection, string find)
        {
            int cnt = 0;
            foreach (ToolStripItem item in toolStripItemCollection)
            {
                cnt++;
                if (item.Name == find)
                {
                    return cnt;
                }
            }
            return 0;

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Each item with ReplaceID r causes the removal of the item whose ID is -r. For example,
        /// ReplaceID 5 removes the item with ID -5. The targets are collected with ToList before
        /// anything is removed, because removing from the list while the query is still enumerating
        /// it would throw.
        /// </summary>
        private static void MgtReplaceID(ToolboxesRec recs)
        {
            var reps = recs.Toolbox
                    .Where(x => x.ReplaceID != null)
                    .Select(r => recs.Toolbox.FirstOrDefault(w => w.ID == -r.ReplaceID))
                    .Where(x => x != null).ToList();


            for (int a = 0; a < reps.Count; a++)
            {
                var rep = reps[a];
                recs.Toolbox.Remove(rep);
            }

        }
        #endregion

    }

    /// <summary>
    /// Toolbox is a readonly field, so the list reference cannot be swapped, but its contents are
    /// filled and changed by ToolboxesMgt.
    /// </summary>
    public class ToolboxesRec
    {
        #region Properties

        public byte Tipo { get; set; }
        public string Name { get; set; }
        #endregion

        #region Public Fields
        public readonly List<ToolboxRec> Toolbox = new List<ToolboxRec>();
        #endregion

    }
}
