namespace TORVITRA.Core.UI.Ctrls;

/// <summary>
/// What every TORVITRA field built on DevExUC shares, whatever editor it wraps.
/// </summary>
public interface IKcommonProps
{
    string Value { get; set; }

    bool ReadOnly { get; set; }
}
