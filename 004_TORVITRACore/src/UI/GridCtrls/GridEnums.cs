using DevExpress.Data;

namespace TORVITRA.Core.UI.GridCtrls
{
  /// <summary>
  /// Where DevExGrid.Requery leaves the focus. NoFocus and SameIDorZero keep the focused row
  /// position and the scroll (the row at the same place, or the last one when fewer remain).
  /// </summary>
  public enum GridFocusTo
  {
    NoFocus = 0,
    FocusToFilter = 1,
    FocusToNew = 2,
    SameIDorZero = 3
  }

  /// <summary>
  /// What is selected in the text of the editor that a focus call opens.
  /// </summary>
  public enum Selection
  {
    DoNothing = 0,
    All = 1,
    GoToStart = 2,
    GoToEnd = 3
  }

  /// <summary>
  /// Whether a GKubi button closes its form after its action.
  /// </summary>
  public enum CloseMode
  {
    NoClose = 0,
    CloseAfter = 1
  }

  /// <summary>
  /// The summary kinds of a grid column (GKcolumn.SumAs), under the project's own name: they are
  /// the grid's SummaryItemType values.
  /// </summary>
  public static class SumType
  {
    public const SummaryItemType Sum = SummaryItemType.Sum;
    public const SummaryItemType Min = SummaryItemType.Min;
    public const SummaryItemType Max = SummaryItemType.Max;
    public const SummaryItemType Count = SummaryItemType.Count;
    public const SummaryItemType Average = SummaryItemType.Average;
    public const SummaryItemType Custom = SummaryItemType.Custom;
    public const SummaryItemType None = SummaryItemType.None;
  }
}
