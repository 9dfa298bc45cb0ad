/*
 * Holds the income and expense classification codes as enums so XmlSerializer can write and read
 * them. Each member's name is the text that appears in the XML, since none has an XmlEnum
 * attribute. The XmlType attributes put the two income enums in the income namespace and the two
 * expense enums in the expense namespace.
 */
using System.Xml.Serialization;

namespace TORVITRA.Core.AadeCore.myDATA.Inputs
{
  // The myDATA classification code tables (incomeClassificaton-v1.0.x.xsd, expensesClassificaton-v1.0.x.xsd).

  [XmlType(Namespace = "https://www.aade.gr/myDATA/incomeClassificaton/v1.0")]
  public enum IncomeClassificationCategoryType
  {
    /// <summary>
    /// The XML carries member names, not numbers, so reordering members leaves the XML unchanged
    /// but shifts their integer values.
    /// </summary>
    category1_1, category1_2, category1_3, category1_4, category1_5, category1_6, category1_7, category1_8, category1_9, category1_10,
    category1_95,
    category3
  }

  [XmlType(Namespace = "https://www.aade.gr/myDATA/incomeClassificaton/v1.0")]
  public enum IncomeClassificationValueType
  {
    E3_106, E3_205, E3_210, E3_305, E3_310, E3_318,
    E3_561_001, E3_561_002, E3_561_003, E3_561_004, E3_561_005, E3_561_006, E3_561_007,
    E3_562, E3_563, E3_564, E3_565, E3_566, E3_567, E3_568, E3_570,
    E3_595, E3_596, E3_597,
    E3_880_001, E3_880_002, E3_880_003, E3_880_004,
    E3_881_001, E3_881_002, E3_881_003, E3_881_004,
    E3_598_001, E3_598_003
  }

  [XmlType(Namespace = "https://www.aade.gr/myDATA/expensesClassificaton/v1.0")]
  public enum ExpensesClassificationCategoryType
  {
    category2_1, category2_2, category2_3, category2_4, category2_5, category2_6, category2_7, category2_8, category2_9, category2_10,
    category2_11, category2_12, category2_13, category2_14,
    category2_95
  }

  [XmlType(Namespace = "https://www.aade.gr/myDATA/expensesClassificaton/v1.0")]
  public enum ExpensesClassificationTypeClassificationType
  {
    E3_101, E3_102_001, E3_102_002, E3_102_003, E3_102_004, E3_102_005, E3_102_006, E3_104,
    E3_201, E3_202_001, E3_202_002, E3_202_003, E3_202_004, E3_202_005, E3_204, E3_207, E3_209,
    E3_312, E3_315,
    E3_581_001, E3_581_002, E3_581_003, E3_582, E3_583, E3_584,
    E3_585_001, E3_585_002, E3_585_003, E3_585_004, E3_585_005, E3_585_006, E3_585_007, E3_585_008,
    E3_585_009, E3_585_010, E3_585_011, E3_585_012, E3_585_013, E3_585_014, E3_585_015, E3_585_016,
    E3_586, E3_587, E3_588, E3_589,
    /// <summary>
    /// The same names appear in IncomeClassificationValueType. Because the enums are separate
    /// types, the names do not clash, but a value cannot be passed from one enum to the other
    /// without conversion.
    /// </summary>
    E3_881_001, E3_881_002, E3_881_003, E3_881_004,
    E3_882_001, E3_882_002, E3_882_003, E3_882_004,
    E3_883_001, E3_883_002, E3_883_003, E3_883_004,
    VAT_361, VAT_362, VAT_363, VAT_364, VAT_365, VAT_366
  }
}
