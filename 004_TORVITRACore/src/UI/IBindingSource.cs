namespace TORVITRA.Core.UI;

using System.Windows.Forms;

/// <summary>
/// A source of rows that a form's fields are bound to.
/// </summary>
public interface IBindingSource
{
    BindingSource DataSource { get; }
}
