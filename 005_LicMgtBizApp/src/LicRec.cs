/*
 * Serializable licence record whose GetBv3cipher flattens selected fields into one
 * semicolon-joined string and encodes it with EncToBv3. LicValues and LicCipher are skipped by XML
 * serialization.
 */
using TORVITRA.Core;
using TORVITRA.Core.Encryption;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace LicMgt.BizApp
{
[Serializable()]
public sealed class LicRec
{
public Guid AppGUID { get; set; }=AppsCnsts.EmptyGUID;
public string AppName { get; set; }
public string AppInfo { get; set; }
public bool HWIDdependent { get; set; }

public Guid BizGUID { get; set; }=AppsCnsts.EmptyGUID;
public string BizName { get; set; }

public Guid LicGUID { get; set; }=AppsCnsts.EmptyGUID;
public int? LicID { get; set; }
public string LicDescr { get; set; }  
public int? MaxWrkStns { get; set; }
public DateTime? Expiry { get; set; }
public DateTime? Julia { get; set; }
public string LicValuesTxt { get; set; }
[XmlIgnore]
public List<Tuple<int, string>> LicValues { get; set; }

public List<string> WrkStnHWIDs { get; set; }
public List<string> WrkStnPCnames { get; set; }
public List<string> WrkStnDescrs { get; set; }

[XmlIgnore]
internal string LicCipher { get; set; }

public string GetBv3cipher()
{
// Field order fixes each value's position in the joined string; the list always holds thirteen
// entries, so Aggregate never sees an empty sequence.
var parts=new List<string>()
{
ToX.ToStr(AppGUID, "", true),
AppName, 
AppInfo,
ToX.ToStr(BizGUID, "", true),
BizName,
ToX.ToStr(LicGUID, "", true),
LicDescr, 
ToX.ToStr(MaxWrkStns, (string)null, (IFormatProvider)null, "0"),
Expiry==null ? "":ToX.ToUni(Expiry.Value),
Julia==null ? "":ToX.ToUni(Julia.Value),
ToX.ToStrs(WrkStnHWIDs, "·", null, true),
ToX.ToStrs(WrkStnPCnames, "·", null, true),LicValuesTxt
};

var items=parts;
// Semicolon separates fields, so semicolons inside values become tildes; a name "A;B" becomes
// "A~B" and cannot split into two fields. Null entries are left unchanged.
for(int i=0; i < items.Count; i++)
{
if(items[i] != null && items[i].Contains(";"))
{
items[i]=items[i].Replc(";", "~");
}
}

return EncDecTools.EncToBv3(items.Aggregate((c, r) => c.AddStr(r, ";", true, true)));
}

}
}//ns
