namespace TORVITRA.Core.UI;

using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using TORVITRA.Core.UI.Ctrls;

/// <summary>
/// Binding the fields of a form to the properties of a record or of a settings object.
/// </summary>
public static class BindTools
{
    /// <summary>
    /// Binds the field to the property of the source that has the field's name (or the one the member expression
    /// names, on T): the field shows the property's value, and each value the user gives it is written back into the
    /// property at once. T is the record or settings type the source belongs to.
    /// </summary>
    public static void Bind<T>(this DevExUC ctrl, object source, Expression<Func<T, object>> member = null)
    {
        if (ctrl == null || source == null)
            return;

        var name = member == null ? ctrl.Name : MemberName(member.Body);
        var type = TypeDescriptor.GetProperties(source).Find(name, true)?.PropertyType;
        var binding = ctrl.DataBindings.Add(nameof(DevExUC.ControlSource), source, name, true, DataSourceUpdateMode.OnPropertyChanged);

        // The field gives its editor's value (text, a decimal from a numeric field): it is turned into the
        // property's own type (a byte?, an int, an enum) before it is written.
        binding.Parse += (s, e) => e.Value = ToType(e.Value, type);

        // The field reports its changes through PropertyChanged; each one is written at once, whatever the
        // binding itself listens to.
        ctrl.PropertyChanged += (s, e) =>
        {
            if (e.PropertyName == nameof(DevExUC.ControlSource))
                binding.WriteValue();
        };
    }

    /// <summary>
    /// The value as the type: empty gives null (or the type's default when it takes no null); a value that does not
    /// convert is left as it is.
    /// </summary>
    private static object ToType(object value, Type type)
    {
        if (type == null || value != null && type.IsInstanceOfType(value))
            return value;

        var target = Nullable.GetUnderlyingType(type) ?? type;
        if (value == null || value is DBNull || value is string str && str.Trim().Length == 0)
            return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;

        try
        {
            return target.IsEnum
                ? Enum.ToObject(target, Convert.ChangeType(value, Enum.GetUnderlyingType(target), CultureInfo.CurrentCulture))
                : Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
        }
        catch (Exception ex) when (ex is FormatException or InvalidCastException or OverflowException)
        {
            return value;
        }
    }

    /// <summary>
    /// The last member of a member expression (x => x.A.B gives "B"), through a conversion to object.
    /// </summary>
    private static string MemberName(Expression body) => body switch
    {
        UnaryExpression u => MemberName(u.Operand),
        MemberExpression m => m.Member.Name,
        _ => throw new ArgumentException("Not a property: " + body)
    };
}
