/*
 * Runs the shared validation, which can fill Err, then returns false whatever that gives.
 */
using TORVITRA.Core.Debuggers;

namespace TORVITRA.Core.Sms
{
    public class Yuboto : SMSbase
    {
        public override bool Send()
        {
            base.Send();

            return false;
        }
    }
}
