/*
 * One activity entry of a registry record; Code is nullable and paired with CodeSpecified, the
 * XmlSerializer convention for flagging whether an optional value is present.
 */
using System;
using System.Xml.Serialization;

namespace TORVITRA.Core.AadeCore.RgWs
{
        [Serializable]
        public sealed class BizActivityRec
        {
                #region Properties

                public decimal? Code { get; set; }
                public bool CodeSpecified { get; set; }
                public string Descr { get; set; }
                public string Kind { get; set; }
                public string KindDescr { get; set; }

                #endregion
        }
}
