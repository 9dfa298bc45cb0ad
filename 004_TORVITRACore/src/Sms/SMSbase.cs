/*
 * Shared state and validation for SMS senders. Callers set the inputs, which have protected
 * getters. Send checks each one independently and adds a message to Err for every problem, so all
 * failures are reported together. Subclasses call base.Send first and put the provider's reply in
 * Res.
 */
using TORVITRA.Core.ABC;
using System.Collections.Generic;
using System.Linq;

namespace TORVITRA.Core.Sms
{
    public abstract class SMSbase
    {
        public string ApiKey { protected get; set; }
        /// <summary>
        /// Country prefix, placed directly before ToPhone when the number is sent.
        /// </summary>
        public string CtryPrix { protected get; set; } = "30";
        public string ToPhone { protected get; set; }
        public string ShowAs { protected get; set; }
        public string Message { protected get; set; }
        public string Res { get; protected set; }
        public List<string> Err { get; protected set; } = new List<string>();

        public virtual bool Send()
        {
            if (ApiKey.nvs())
            {
                Err.Add(TxtTools.NotFoundTxt("ApiKey"));
            }

            if (CtryPrix.nvs())
            {
                Err.Add(TxtTools.NotFoundTxt("CtryPrix"));
            }

            if (ToPhone.nvs())
            {
                Err.Add(TxtTools.NotFoundTxt("ToPhone"));
            }

            // Runs even after the empty check above, so an empty number can produce two messages.
            if (!ToPhone.IsNatural())
            {
                Err.Add($"This is not phone number: {ToPhone}");
            }

            if (ShowAs.nvs())
            {
                Err.Add(TxtTools.NotFoundTxt("ShowAs"));
            }

            if (Message.nvs())
            {
                Err.Add(TxtTools.NotFoundTxt("Message"));
            }

            // True only when no check, in this call or any earlier one, has left a message in Err.
            return !Err.Any();
        }
    }
}
