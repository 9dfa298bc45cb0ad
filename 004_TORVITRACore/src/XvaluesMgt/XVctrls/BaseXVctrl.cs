/*
 * Holds what every value control needs: the cached string Value, the field row FR, the XVI store
 * and an optional Width. Subclasses build their control in GetCtrl and reload it in
 * GetPreviousValue.
 */
using System.Windows.Forms;

namespace TORVITRA.Core.XvaluesMgt.XVctrls
{
	internal abstract class BaseXVctrl
	{
		internal string Value { get; set; }

		internal FieldRow FR { get; set; }

		internal ValuesMgtInfra XVI { get; set; }
		internal int? Width { get; set; }

		internal abstract Control GetCtrl(Control parCtrl);

		internal abstract void GetPreviousValue();
	}
}
