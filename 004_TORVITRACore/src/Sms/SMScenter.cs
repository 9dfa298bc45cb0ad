/*
 * Sends an SMS by issuing an HTTP GET to the smscenter.gr API with key, number, text and sender in
 * the query string, and keeps the raw response body in Res. Failed validation, a null stream or
 * any exception returns false, and the reason is added to Err.
 */
using TORVITRA.Core.Debuggers;
using System;
using System.Net;
using System.Text;
using System.Web;

namespace TORVITRA.Core.Sms
{
    public class SMScenter : SMSbase
    {
        public override bool Send()
        {
            if (!base.Send())
            {
                return false;
            }

            try
            {
                var strBuilder = new StringBuilder();
                var buffer = new byte[1024];
                // Create Call string
                const string apiAddress = "https://smscenter.gr/api/sms/send";
                // Only Message and ShowAs are URL-encoded. ApiKey, CtryPrix and ToPhone go in as
                // they are, with the country prefix joined to the number.
                var backcall = $"{apiAddress}?key={ApiKey}&to={CtryPrix}{ToPhone}&text={HttpUtility.UrlEncode(Message)}&from={HttpUtility.UrlEncode(ShowAs)}";
                // Retrieve json
                using (var response = (HttpWebResponse)((HttpWebRequest)WebRequest.Create(backcall)).GetResponse())
                using (var resStream = response.GetResponseStream())
                {
                    if (resStream == null)
                    {
                        Err.Add($"{nameof(resStream)} = null");
                        return false;
                    }
                    // Read Response
                    int count;
                    // Reads in 1024-byte chunks until Read returns 0. Each chunk is decoded as
                    // ASCII, so any byte above 127 becomes '?'.
                    do
                    {
                        count = resStream.Read(buffer, 0, buffer.Length); // => Response is reading to buffer
                        if (count != 0)
                        {
                            // Append the buffer read and convert it to string / Send the read data from buffer to strBuilder
                            strBuilder.Append(Encoding.ASCII.GetString(buffer, 0, count));
                        }
                    }
                    while (count > 0);
                    // Res is set only on this path. On failure it keeps whatever value it had
                    // before.
                    Res = strBuilder.ToStr();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Network, HTTP-status and parsing errors all land here as text in Err instead of
                // propagating.
                Err.Add(ex.Message);
            }
            return false;
        }
    }
}
