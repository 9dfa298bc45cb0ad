/*
 * Collects result lines for a field row and a value row. Add appends each string that passes vs as
 * its own line. RelutTxt joins them and trims the text with Trimx, and HasReluts tests that
 * trimmed text. The row properties can be set only inside this assembly.
 */
using TORVITRA.Core.Generics;
using System.Text;

namespace TORVITRA.Core.XvaluesMgt.Parsers
{
    public class ParserReluts
    {
        public FieldRow FieldRow { get; internal set; }
        public XvalueRow XvalueRow { get; internal set; }

        private readonly StringBuilder reluts = new StringBuilder();

        public void Add(string relut)
        {
            if (relut.vs())
            {
                reluts.AppendLine(relut);
            }
        }

        /// <summary>
        /// Rebuilt from the builder on every read.
        /// </summary>
        public string RelutTxt => reluts.ToStr().Trimx();

        public bool HasReluts => RelutTxt.vs();
    }
}
