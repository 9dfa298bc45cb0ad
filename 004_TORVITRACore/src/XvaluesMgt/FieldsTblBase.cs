using System.Collections.Generic;

namespace TORVITRA.Core.XvaluesMgt

{
    /// <summary>
    /// This class (actually a wrapper for a list) of FieldRows represents the state of a unique FieldTbl in memory.
    /// </summary>
    public class FieldsTblBase
    {

        /// <summary>
        /// Returns the live list, not a copy, so callers' changes alter the table state.
        /// </summary>
        public List<FieldRow> FieldsRows => f; 
      
        protected readonly List<FieldRow> f = new List<FieldRow>();       
    }
}
