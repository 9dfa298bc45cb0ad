/*
 * Adds an IsNatural check to the numeric limit checks, passing IncZero, which defaults to true and
 * which PlainNaturalParser sets to false.
 */
namespace TORVITRA.Core.XvaluesMgt.Parsers
{
	internal class NaturalNumParser : LimitsParser
	{
		protected bool IncZero { private get; set; } = true;

		internal override void Parse(FieldRow f, XvalueRow v)
		{
			base.Parse(f, v);

			if (Reluts.HasReluts || Num == null)
				return;

			if (!Num.Value.IsNatural(IncZero))
				Reluts.Add("Value is not natural");
		}
	}
}
