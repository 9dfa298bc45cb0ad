/*
 * Maps Pop3EncMode to a default port, and converts Pop3EncMode to and from the stored numbers 0 to
 * 3. Null or unlisted inputs fall back to Plain or 0. For the four listed modes, the two number
 * conversions undo each other.
 */
namespace TORVITRA.Core.Mails.Pop3
{
    public static class Pop3Tools
    {
        /// <summary>
        /// Auto has no case here, so it falls through to the Plain port, as any other value does.
        /// </summary>
        public static ushort ToPort(this Pop3EncMode encMode)

        {
            switch(encMode)
            {
                case Pop3EncMode.Plain:
                    return (ushort)Pop3Port.Plain;

                case Pop3EncMode.SslTls:
                    return (ushort)Pop3Port.SslTls;

                case Pop3EncMode.StartTls:
                    return (ushort)Pop3Port.StartTls;
            }

            return (ushort)Pop3Port.Plain;
        }

        /// <summary>
        /// Null maps to 0, the same number as Plain, so a round trip of null comes back as Plain.
        /// </summary>
        public static ushort Pop3EncModeToNum(Pop3EncMode? numMode)
        {
            if(numMode.HasValue)
                switch(numMode.Value)
                {
                    case Pop3EncMode.Plain:
                        return 0;

                    case Pop3EncMode.Auto:
                        return 1;

                    case Pop3EncMode.SslTls:
                        return 2;

                    case Pop3EncMode.StartTls:
                        return 3;
                }
            
            return 0;
        }

        /// <summary>
        /// Null and any number above 3, such as 7, both come back as Plain.
        /// </summary>
        public static Pop3EncMode NumToPop3EncMode(ushort? numMode)
        {
            if(numMode.HasValue)
                switch(numMode.Value)
                {
                    case 0:
                        return Pop3EncMode.Plain;

                    case 1:
                        return Pop3EncMode.Auto;

                    case 2:
                        return Pop3EncMode.SslTls;

                    case 3:
                        return Pop3EncMode.StartTls;
                }

            return Pop3EncMode.Plain;
        }
    }
}
