/*
 * Numeric helpers. AcuRound rounds midpoints away from zero and is the rounding used by SafeDiv,
 * FractionAsDec and DecPart. Ucoef checks a range and can raise a message box. NearestTo picks the
 * closest value from a separated string list. AutoFloorlLastDigits zeroes low-order digits. There
 * are two random generators: PseudoRandom reuses one lazily created Random, and SecureRandom masks
 * cryptographic bytes and draws again until a value fits the range.
 */
using TORVITRA.Core.Generics;
using TORVITRA.Core.UI.Auxiliaries;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TORVITRA.Core.Maths
{
    public static class NumTools
    {
        /// <summary>
        /// A null operand or apply false gives 0, and the nulls are tested before the zero check. A
        /// zero denominator gives optSafe. Otherwise the quotient is rounded to dpts places. For
        /// example, SafeDiv(10, 3) is 3.33, SafeDiv(10, 0, 5) is 5, and SafeDiv(null, 0, 5) is 0.
        /// </summary>
        public static decimal SafeDiv(decimal? num, decimal? denom, decimal optSafe = 0, byte dpts = 2, bool apply = true) => 
            apply && num.HasValue && denom.HasValue ? (denom != 0 ? (num / denom).AcuRound(dpts) : optSafe) : 0;

        /// <summary>
        /// A null numerator or a zero denominator gives 0. A null denominator passes the lifted !=
        /// test, but the division yields null and AcuRound turns that into 0. For example, 1/8 is
        /// 0.125, which rounds to 0.13.
        /// </summary>
        public static decimal FractionAsDec(decimal? numer, decimal? denom, byte dpts = 2) =>
            numer.HasValue && denom != 0 ? (numer / denom).AcuRound(dpts) : 0;

        /// <summary>
        /// Advances by one and wraps to fromNum once the value passes toNum. For example,
        /// Cycling(3, 1, 5) is 4 and Cycling(5, 1, 5) is 1. A value below fromNum is still just
        /// incremented.
        /// </summary>
        public static int Cycling(int num, int fromNum, int toNum)
        {
            return ++num <= toNum ? num : fromNum;
        }

        /// <summary>
        /// Created on the first PseudoRandom call with unequal bounds and reused by every later
        /// call.
        /// </summary>
        private static Random random;

        /// <summary>
        /// Null is never an integer; these overloads give false for it.
        /// </summary>
        public static bool IsInteger(this double? v) => v is double d && d.IsInteger();
        public static bool IsInteger(this float? v) => v is float d && d.IsInteger();
        public static bool IsInteger(this decimal? v) => v is decimal d && d.IsInteger();

        /// <summary>
        /// Because double.Epsilon is the smallest positive double, only a remainder that is
        /// effectively exactly zero counts, so 3.0000001 is not an integer.
        /// </summary>
        public static bool IsInteger(this double d) => Math.Abs(d % 1) < double.Epsilon;
        public static bool IsInteger(this float d) => Math.Abs(d % 1) < float.Epsilon;
        /// <summary>
        /// Decimal remainders are exact, so 4.0m is an integer and 4.01m is not.
        /// </summary>
        public static bool IsInteger(this decimal d) => Math.Abs(d % 1) == 0;

        /// <summary>
        /// MidpointRounding.AwayFromZero turns 2.345m into 2.35 and -2.345m into -2.35, where the
        /// default banker's rounding would give 2.34.
        /// </summary>
        public static decimal AcuRound(this decimal num, byte digits = 2) => Math.Round(num, digits, MidpointRounding.AwayFromZero);
        /// <summary>
        /// A null value rounds as 0.
        /// </summary>
        public static decimal AcuRound(this decimal? num, byte digits = 2) => num.GetValueOrDefault().AcuRound(digits);
        public static double AcuRound(this double num, byte digits = 2) => Math.Round(num, digits, MidpointRounding.AwayFromZero);
        public static double AcuRound(this double? num, byte digits = 2) => num.GetValueOrDefault().AcuRound(digits);

        /// <summary>
        /// Takes the fractional part, rounds it to digits places and scales it by 10^digits. For
        /// example, 7.25m gives 0.25, then 25. The sign follows the input, so -7.25m gives -25. A
        /// fraction that rounds up to 1 gives 10^digits, so 0.999 with 2 digits gives 100.
        /// </summary>
        public static int DecPart(double num, byte digits = 2) => ((num % 1).AcuRound(digits).ToDbl() * Math.Pow(10, digits)).ToInt();
        public static int DecPart(double? num, byte digits = 2) => DecPart(num.GetValueOrDefault(), digits);
        public static int DecPart(decimal num, byte digits = 2) => ((num % 1).AcuRound(digits).ToDbl() * Math.Pow(10, digits)).ToInt();
        public static int DecPart(decimal? num, byte digits = 2) => DecPart(num.GetValueOrDefault(), digits);

        /// <summary>
        /// ok is true for 0 through lim inclusive. The message states the allowed range with lim as
        /// a percentage (lim 1 shows 100%) and is passed with the flag msg &amp;&amp; !ok.
        /// </summary>
        public static bool Ucoef(double num, double lim = 1, bool msg = false)
        {
            var ok = num >= 0 && num <= lim;

            Msgs.Mbox($"Δόκιμες τιμές από 0% μέχρι και {lim * 100}%", msg && !ok, MessageBoxIcon.Asterisk);

            return ok;
        }
        
        /// <summary>
        /// Null is treated as 0, which lies inside any range with a non-negative lim.
        /// </summary>
        public static bool Ucoef(double? num, double lim = 1, bool msg = false) => Ucoef(num.GetValueOrDefault(), lim, msg);
        public static bool Ucoef(decimal num, double lim = 1, bool msg = false) => Ucoef(num.ToDbl(), lim, msg);
        public static bool Ucoef(decimal? num, double lim = 1, bool msg = false) => Ucoef(num.ToDblN().GetValueOrDefault(), lim, msg);

        /// <summary>
        /// A null number, an empty list or separator, or any non-numeric item gives 0. That is also
        /// a possible real result, so callers cannot tell the two apart.
        /// </summary>
        public static double NearestTo(double? num, string arr, string sep = ",")
        {
            // Returns the Nearest to the given number (num) number from an array of numbers

            if (!num.HasValue || arr.nvs() || sep.nvs() || sep.Length == 0)
            {
                return 0;
            }

            var args = arr.CountArgs(sep);
            if (args == 0)
            {
                return 0;
            }

            var j = (double)num;
            double tmpJ = 0; // => temporary
            var foundJ = 0; // => found
            // GetArg is addressed from 1, so the loop runs over items 1 to args inclusive.
            for (var i = 1; i <= args; i++)
            {
                var tmpStr = arr.GetArg(i, sep);
                if (!tmpStr.IsDouble())
                {
                    return 0;
                }
                var tmpV = Math.Abs(j - tmpStr.ToDbl()); // => the difference of two numbers
                // The first item seeds the best distance. Later items replace it only when
                // strictly closer, so on a tie the earlier item wins. For example, 7 against
                // "5,8,10" gives distances 2, 1 and 3, and 8 is returned.
                if (i == 1)
                {
                    tmpJ = tmpV;
                    foundJ = i;
                }
                else if (tmpV < tmpJ)
                {
                    tmpJ = tmpV;
                    foundJ = i;
                }
            }
            return arr.GetArg(foundJ, sep).ToDbl(); //=> The closest to j number from number array
        }

        /// <summary>
        /// Floors the number to a multiple of 10^(half its integer digit count). For example,
        /// 12345.6 has 5 digits, so half is 2, the step is 100, floor(123.456) is 123, and the
        /// result is 12300. A single digit gives step 1. A zero result falls back to the number's
        /// integer value.
        /// </summary>
        public static int AutoFloorlLastDigits(double? num)
        {
            if (!num.HasValue)
            {
                return 0;
            }
            var half = (num.ToInt().ToStr()?.Length ?? 0) / 2; // => the dynamicly half length of half   
            var highest = Math.Pow(10, half).ToInt();
            var test = Math.Floor(num.Value / highest).ToIntN() * highest;
            return test != 0 ? test ?? num.ToInt() : num.ToInt();
        }        

        /// <summary>
        /// Equal or reversed bounds return minValue without touching the generator. Otherwise
        /// maxValue + 1 makes the upper bound inclusive.
        /// </summary>
        public static int PseudoRandom(int minValue, int maxValue)
        {
            if (minValue == maxValue || minValue > maxValue)
            {
                return minValue;
            }

            if (random == null)
            {
                random = new Random();
            }

            return random.Next(minValue, maxValue + 1);
        }

        /// <summary>
        /// Reversed bounds give null. Draws repeat until one falls in range, and the draw width of
        /// 2, 4 or 8 bytes is chosen from the width of the range.
        /// </summary>
        public static long? SecureRandom(long minValue, long maxValue)
        {
            if (minValue == maxValue)
            {
                return minValue;
            }

            if (minValue > maxValue)
            {
                return null;
            }

            var intType = 0; //if size is 16 = short, if size is 32 = int;
            var bytesCount = 0; //2 byte short, 4 byte int. 8 byte long
            // The unchecked ulong difference holds the width of any long range. For example, -10
            // to 10 gives 20.
            var range = unchecked((ulong)(maxValue - minValue));
            if (range <= ushort.MaxValue)
            {
                bytesCount = 2;
                intType = 16;
            }
            else if (range <= uint.MaxValue)
            {
                bytesCount = 4;
                intType = 32;
            }
            else
            {
                bytesCount = 8;
                intType = 64;
            }
            // Smearing the high bit downward gives the smallest all-ones mask covering range.
            // Range 20 (10100b) gives mask 31, so each masked draw lies in 0 to 31 and values
            // above 20 are rejected. Fewer than half of the draws fail, and the accepted ones stay
            // uniform.
            var mask = range;
            for (var s = 1; s < 64; s <<= 1) mask |= mask >> s;
            while (true)
            {
                // A new provider is created and disposed on each attempt.
                using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
                {
                    var buffer = new byte[bytesCount];
                    rng.GetBytes(buffer);
                    var result = intType switch
                    {
                        16 => (ulong)BitConverter.ToUInt16(buffer, 0),
                        32 => BitConverter.ToUInt32(buffer, 0),
                        64 => BitConverter.ToUInt64(buffer, 0),
                        _ => 0UL
                    } & mask;
                    if (result <= range)
                    {
                        // The unchecked add shifts the offset back into [minValue, maxValue] even
                        // when the long range spans the sign boundary.
                        return unchecked(minValue + (long)result);
                    }
                }
            }
        }
    }
}
