/*
 * Defines the tax-rate table kept inside the settings. SynStgsTaxRate is one rate, written
 * entirely as XML attributes. SynStgsTaxRates holds the list and can seed it with a fixed set of
 * nine rates when nothing was loaded.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TORVITRA.Core.Biz;
using TORVITRA.Core.Generics;

/* 
<xs:element name="TaxRates">
  <xs:complexType>
    <xs:sequence>
      <xs:element ref="TaxRate" maxOccurs="unbounded"/>
    </xs:sequence>
  </xs:complexType>
</xs:element>
 */

namespace TORVITRA.Core.AadeCore.Cybetix.SynSettingsMgt
{
        [XmlRoot("TaxRate")]
        public sealed class SynStgsTaxRate
        {
                #region Properties

                [XmlAttribute("id")] public byte ID { get; set; }
                [XmlAttribute("order")] public byte Order { get; set; }
                [XmlAttribute("category")] public string Category { get; set; }
                [XmlAttribute("status")] public string Status { get; set; }
                [XmlAttribute("rate")] public decimal Rate { get; set; }
                /// <summary>
                /// Margin is a string, not a number, and defaults to "1"; the seeded rates never
                /// set it, so all nine carry "1".
                /// </summary>
                [XmlAttribute("margin")] public string Margin { get; set; } = "1";

                #endregion
        }

        [XmlRoot("TaxRates")]
        public sealed class SynStgsTaxRates
        {
                #region Methods

                public void Init()
                {
                        // Any loaded rate, even a single one, suppresses seeding, so a partial
                        // list is kept as is and never topped up with the missing defaults.
                        if (TaxRateList.Count > 0) return;

                        // Defaults come in pairs that share Order and Category, one "Κανονικός"
                        // and one "Μειωμένος", with IDs 1 to 8. A pair differs in Rate only for
                        // category "Γ" (24 and 16). ID 9 stands alone with Rate 0.
                        TaxRateList.Add(new SynStgsTaxRate { ID = 1, Order = 1, Category = "Α", Status = "Κανονικός", Rate = (decimal)6.5 });
                        TaxRateList.Add(new SynStgsTaxRate { ID = 2, Order = 1, Category = "Α", Status = "Μειωμένος", Rate = (decimal)6.5 });
                        TaxRateList.Add(new SynStgsTaxRate { ID = 3, Order = 2, Category = "Β", Status = "Κανονικός", Rate = 13 });
                        TaxRateList.Add(new SynStgsTaxRate { ID = 4, Order = 2, Category = "Β", Status = "Μειωμένος", Rate = 13 });
                        TaxRateList.Add(new SynStgsTaxRate { ID = 5, Order = 3, Category = "Γ", Status = "Κανονικός", Rate = 24 });
                        TaxRateList.Add(new SynStgsTaxRate { ID = 6, Order = 3, Category = "Γ", Status = "Μειωμένος", Rate = 16 });
                        TaxRateList.Add(new SynStgsTaxRate { ID = 7, Order = 4, Category = "Δ", Status = "Κανονικός", Rate = 36 });
                        TaxRateList.Add(new SynStgsTaxRate { ID = 8, Order = 4, Category = "Δ", Status = "Μειωμένος", Rate = 36 });
                        TaxRateList.Add(new SynStgsTaxRate { ID = 9, Order = 5, Category = "Ε", Status = "Απαλλαγή", Rate = 0 });
                }

                #endregion

                #region Properties

                /// <summary>
                /// XmlElement on the list writes each entry as a TaxRate element directly under
                /// TaxRates, with no extra wrapper element.
                /// </summary>
                [XmlElement("TaxRate")] public List<SynStgsTaxRate> TaxRateList { get; set; } = new List<SynStgsTaxRate>();

                #endregion
        }
}
