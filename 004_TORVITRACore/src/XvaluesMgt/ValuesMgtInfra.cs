/*
 * Abstract base that reads and writes typed field values for one record id, XID, while subclasses
 * supply storage through the abstract fetch, insert, update and existence methods. Field
 * definitions are fetched once into FieldsRows, and the value rows go into a cache that LoadXV
 * refills. Get loads the field and its values, picks the stored text or a default, takes one part
 * of a composite value and converts the result to the requested type. Set checks the record,
 * builds a change payload, runs the type's parser and the Changing hook, then inserts or updates
 * the cached row and raises Changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORVITRA.Core.ABC;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.XvaluesMgt.Parsers;
namespace TORVITRA.Core.XvaluesMgt
{
    public abstract class ValuesMgtInfra
    {
        public delegate void RenewEventHandler(int? XID, int Fieldcode);
        public event RenewEventHandler Renew;
        /// <summary>
        /// Defaults to true, so every Get or Set reloads values from storage instead of reusing the
        /// cache.
        /// </summary>
        public bool ForceReadValues { get; set; } = true;
        /// <summary>
        /// Starts at -1 so that the outermost MgtOnChanged call sees level 0.
        /// </summary>
        private int NestingLevel = -1;
        /// <summary>
        /// Field codes registered by the first LoadFC call; later calls must overlap this list.
        /// </summary>
        private readonly List<int> FCs = new List<int>();
        private readonly List<XvalueRow> XvalueRows = new List<XvalueRow>();
        public int? XID { get; }

        public IEnumerable<int> GetFCs => FCs;
        public List<FieldRow> FieldsRows { get; private set; }
        /// <summary>
        /// Sets VID to i on the cached row whose code is c, so such a row must already be cached.
        /// </summary>
        protected readonly Action<int, int> GetNewValueID;

        /// <summary>
        /// Folds the strings into one through AddStr with sep, starting from an empty string, and
        /// trims the result.
        /// </summary>
        protected static string CztBizType(IEnumerable<string> arr, string sep) =>
            arr.Aggregate("", (current, r) => current.AddStr(r, sep)).Trimx();

        protected void OnRenew(int? xid, int fieldcode) => Renew?.Invoke(xid, fieldcode);

        protected ValuesMgtInfra(int? xid, IEnumerable<int> useFCs)
        {
            XID = xid;
            UseFCs = useFCs;
            OnChanging += Changing;
            OnChanged += Changed;
            GetNewValueID = (c, i) => { XvalueRows.Find(x => x.FC == c).VID = i; };
        }

        private IEnumerable<int> UseFCs { get; set; }
        
        /// <summary>
        /// Caches the parent-table check; XID never changes, so one lookup serves the whole
        /// instance.
        /// </summary>
        private bool? existXIDatParentTbl;
        
        public Action<XvalueRowChanged> OnChangedNesting { get; set; }
        private readonly Action<XvalueRowChanging> OnChanging;
        private readonly Action<XvalueRowChanged> OnChanged;
       
        protected abstract bool ExistsIdInParentTbl(int xid);
        protected abstract FieldsTblBase GetFields();
        protected abstract IEnumerable<XVR> GetValues(int? fc = null);
        protected abstract void InsValues(XvalueRow value);
        protected abstract void UpdValues(XvalueRow value);

        protected abstract void Changing(XvalueRowChanging xvalueRowChanging);
        protected abstract void Changed(XvalueRowChanged xvalueRow);
        
        /// <summary>
        /// Numeric types get one more step before the conversion to AnyType: YesNo goes through
        /// ToYesNo, and the others through AsNumeric, which swaps the stored comma for the current
        /// culture separator.
        /// </summary>
        public AnyType Get<AnyType>(int fc, object whenNull = null, bool useDefaultByBizType = true, bool asReal = true)
        {
            LoadFCnXV(fc);
            var field = FCtoFR(fc);
            var rValue = Get<AnyType>(field, whenNull, useDefaultByBizType, asReal);
            if (FieldBizType.IsNum(field.BT, true))
                rValue = field.BT == FieldBizType.YesNo ? ToX.ToYesNo(rValue) : XvalueRow.AsNumeric(rValue, field.BT);
            return ToX.AnyToAny<string, AnyType>(rValue);
        }

        private string Get<AnyType>(FieldRow f, object whenNull, bool useDefaultByBizType, bool asReal)
        {
            var row = XvalueRows?.FirstOrDefault(w => w.FC == f.FC);
            string value = null;

            if (row != null) value = row.Value.Trimx();

            // Empty text and a lone separator both count as no value.
            if (value.nvs() || value.AreEqual("·")) value = null;
            var defVal = ToX.ToStrViaObj(f.DV);
            // Defaults apply only when no row exists: a nullable AnyType gets null, otherwise DV
            // if it has text, otherwise the type's default. A row with empty text skips this and
            // ends up as whenNull.
            if (row == null && useDefaultByBizType) value = IsX.IsNullableType<AnyType>() ? null:  defVal.vs() ? defVal : FieldBizType.DefByBizType(f.BT);
            // For composite types this keeps part 2 of the separated text when asReal is true and
            // part 1 otherwise.
            value = XvalueRow.GetValue(value, f.BT, asReal);
            return !value.vs() ? ToX.ToStrViaObj(whenNull) : value;
        }
        
        public bool Set(int fc, object value, int? valueB = default)
        {
            if (XID == null) return false;

            var tableID = XID.Value;

            // Throws rather than returning false when XID is set but missing from the parent
            // table.
            if (!ExistsXidInParentTbl(tableID)) throw new TORVITRAAppEx(TxtTools.NotFoundTxt($"ID: {tableID} for Fieldcode = {fc} / Set Xvalue"));

            // With setVal true the value rows are rebuilt with ids and types but without their
            // stored text, so Old supplies the VID for an update.
            LoadFCnXV(fc, true);
            FieldRow field = FCtoFR(fc);
            var bizType = field.BT;
            XvalueRow value0 = GetValueRow(fc);
            XvalueRowChanging xvalueRowChanging = new XvalueRowChanging()
            {
                FR = field, 
                Old = value0,
                New = new XvalueRow(){XID = tableID, FC = fc, BT = bizType}};
            // BT is set in the initializer before LoadValue because Fixer formats by type; for
            // composite types valueB is joined in here.
            xvalueRowChanging.New.LoadValue(value, valueB);

            if (value0 == null)
                xvalueRowChanging.IsNew = true;
            else 
                xvalueRowChanging.New.VID = value0.VID;

            var parser = new ParsersFactory(bizType).GetParser;
            parser.Parse(field, xvalueRowChanging.New);

            xvalueRowChanging.Reluts = parser.Reluts;
            
            OnChanging?.Invoke(xvalueRowChanging);
            // Parser results or a Cancel set by the handler stop the write, and the field's values
            // are reloaded with their text.
            if (xvalueRowChanging.Reluts.HasReluts || xvalueRowChanging.Cancel)
            {
                LoadXV(fc);
                return false;
            }
            
            if (value0 == null)
            {
                value0 = new XvalueRow {XID = tableID, FC = fc, BT = bizType};
                // New.Value is already formatted and joined, so it is loaded without valueB.
                value0.LoadValue(xvalueRowChanging.New.Value);
                XvalueRows.Add(value0);
                InsValues(value0);
            }
            else
            {
                value0.BT = bizType;
                value0.LoadValue(xvalueRowChanging.New.Value);
                UpdValues(value0);
            }

            MgtOnChanged(new XvalueRowChanged { FR = field, XVR = value0 });
            return true;
        }

        /// <summary>
        /// Preloads the fields and values for the codes given to the constructor, and does nothing
        /// when none were given.
        /// </summary>
        protected void LoadFCnXV()
        {
            if (UseFCs == null) return;
            LoadFC(UseFCs.ToList());
            LoadXV();
        }

        private FieldRow FCtoFR(int fc)
        {
            var rFieldRow = FieldsRows.FirstOrDefault(w => w.FC == fc);
            if (rFieldRow != null) return rFieldRow;
            throw new TORVITRAAppEx(TxtTools.NotFoundTxt($"FieldCode {fc} / [{nameof(FCtoFR)}]"));
        }

        private XvalueRow GetValueRow(int fc) => XvalueRows?.Where(w => w.FC == fc).Select(s => s).FirstOrDefault();

        private bool ExistsXidInParentTbl(int tblID)
        {
            if (existXIDatParentTbl != null) return (bool) existXIDatParentTbl;
            existXIDatParentTbl = ExistsIdInParentTbl(tblID);
            return (bool) existXIDatParentTbl;
        }

        private void LoadFCnXV(int fc, bool setVal = false)
        {
            // Fields are fetched only when the code is not yet known; values are reloaded when
            // forced or when the cache lacks the code.
            if (FieldsRows == null || FieldsRows.All(w => w.FC != fc)) LoadFC(new List<int>{fc});
            if (ForceReadValues || XvalueRows == null || XvalueRows.All(w => w.FC != fc)) LoadXV(fc, setVal);
        }

        private void LoadFC(IReadOnlyCollection<int> useFCs)
        {
            if (useFCs == null) return;
            // The first call registers the codes and fetches the field definitions once.
            if (!FCs.Any())
            {
                FCs.AddRange(useFCs);
                if (FieldsRows == null) FieldsRows = GetFields().FieldsRows;
            }
            else
            {
                // Later calls pass if any code is already registered, without adding the others,
                // and throw otherwise. For example, after [5] has been registered, a call with [7]
                // throws and a call with [5, 7] returns.
                if (useFCs.Any(f => FCs.Contains(f))) return;
                throw new TORVITRAAppEx(TxtTools.NotFoundTxt($"Fieldcode(s) [{useFCs.ToStrs()}] / [{nameof(LoadFC)}]", true));
            }
        }

        private void LoadXV(int? fc = null, bool setVal = false)
        {
            if (XID == null) return;
            var tblID = XID.Value;
            // Clearing before refilling means only the rows that GetValues returns for this call
            // stay cached.
            XvalueRows.Clear();
            foreach (XVR d in GetValues(fc))
            {
                XvalueRow x = new XvalueRow { VID = d.ValueID, XID = tblID, FC = d.FieldCode };
                var rField = FieldsRows.FirstOrDefault(w => w.FC == x.FC);
                // BT is set before LoadValue so the text is formatted for the field's type; rows
                // whose code has no field stay untyped.
                if (rField != null) x.BT = rField.BT;
                if (!setVal) x.LoadValue(d.Value);
                XvalueRows.Add(x);
            }
        }

        private void MgtOnChanged(XvalueRowChanged v)
        {
            // A Set called from inside the Changed handler lifts the level above 0, so nested
            // changes go to OnChangedNesting instead of Changed.
            NestingLevel++;
            switch (NestingLevel) 
            {
                case 0 : OnChanged?.Invoke(v);
                    break;
                default : OnChangedNesting?.Invoke(v);
                    break;
            }
            NestingLevel--;
        }
    }
}
