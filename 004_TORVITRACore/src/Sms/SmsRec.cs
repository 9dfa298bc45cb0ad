/*
 * Holds XML-serializable SMS settings, storing the API key only in encrypted form; the constructor
 * fills every field with defaults via Reset.
 */
using System;
using System.Xml.Serialization;

namespace TORVITRA.Core.Sms
{
    [Serializable]
    public class SmsRec
    {
        public byte Provider { get; set; }

        public string ApiKeyEnc { get; set; }
        /// <summary>
        /// XmlIgnore keeps the plain key out of the XML, so only ApiKeyEnc is written, and each get
        /// decrypts it.
        /// </summary>
        [XmlIgnore]
        public string ApiKey
        {
            get
            {
                return Encryption.EncDecTools.DecPub(ApiKeyEnc);
            }
            set
            {
                ApiKeyEnc = Encryption.EncDecTools.EncPub(value);
            }
        }

        public string CtryPrix { get; set; }

        public string ShowAs { get; set; }

        public string ToPhones { get; set; }

        public SmsRec()
        {
            Reset();
        }

        public void Reset()
        {
            Provider = 1;
            // Passes through the ApiKey setter, so ApiKeyEnc is set by EncPub.
            ApiKey = "";
            CtryPrix = "30";
            ShowAs = "TORVITRA";
            ToPhones = "6900000000";
        }
    }
}
