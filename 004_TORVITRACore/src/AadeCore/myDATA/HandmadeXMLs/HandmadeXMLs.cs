namespace TORVITRA.Core.AadeCore.myDATA.HandmadeXMLs;

using System.Collections.Generic;

/// <summary>
/// Base of the readers that bring hand-made invoice rows (one ExternalData per row) from an
/// export folder. Declared inside its own namespace so that the readers there bind the name to
/// this class and not to the namespace.
/// </summary>
public abstract class HandmadeXMLs
{
  /// <summary>
  /// Export folder the readers take their files from, ending with the path separator.
  /// </summary>
  public string FoExp { get; set; }

  /// <summary>
  /// The rows read by LoadRowData, in file order.
  /// </summary>
  public List<ExternalData> RowData { get; } = new();

  /// <summary>
  /// Fills RowData; false when the source file is missing or has no rows.
  /// </summary>
  protected abstract bool LoadRowData();
}

/// <summary>
/// One hand-made invoice row as read from the file: ID is the source row number, the rest are the
/// cell texts.
/// </summary>
public sealed class ExternalData
{
  public int ID { get; set; }
  public string AFM { get; set; }
  public string Tser { get; set; }
  public string Tnum { get; set; }
  public string Tdate { get; set; }
  public string InvoiceType { get; set; }
  public string PaymentMethod { get; set; }
  public string NetAmt { get; set; }
  public string FpaAmt { get; set; }
  public string TotalAmt { get; set; }
  public string VatCat { get; set; }
  public string ClassType { get; set; }
  public string ClassCat { get; set; }
  public string VatExemptionCat { get; set; }
}
