/*
 * Gives a 100-character random password with at least 50 non-alphanumeric characters.
 */
using System.Security.Cryptography;
using System.Web.Security;

namespace TORVITRA.Core.Encryption
{
   public static class Passwords
   {
      public static string StrongPassword => Membership.GeneratePassword(100, 50);
   }
}
