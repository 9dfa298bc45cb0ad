namespace TORVITRA.Core.DataContexts;

public interface IDataContext
{
  /// <summary>
  /// The single member every data context must expose; its type is declared elsewhere.
  /// </summary>
  DcXtra Xtra { get; }
}
