/*
 * Builds a hardware id for licensing as the MD5 of the machine GUID, the processor id, four
 * baseboard values and two processor environment variables, all joined with '#'. The hash is
 * computed on the first read of HWID and kept in a static field for the life of the process. A
 * part that can't be read is null and adds nothing to the text, so the id changes if a source
 * becomes readable or unreadable between runs. The machine GUID comes from the Windows registry
 * value, then from a per-user GUID this class stores, then from the PC name.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.Management;
using TORVITRA.Core.Debuggers;
using TORVITRA.Core.Encryption;
using TORVITRA.Core.SystemTools;

namespace TORVITRA.Core.Lic
{
   public static class HWIDx2
   {
      /// <summary>
      /// Hasher.MD5 encodes as ASCII and writes colon-separated groups, so the id is 32 hex digits
      /// in eight groups. There is no lock, so two threads reading it first at the same time may
      /// each compute it.
      /// </summary>
      public static string HWID => hwid ?? (hwid = Hasher.MD5($"{MachineGuid}#{CpuId}#{BiosId}#{Envs}"));

      private static string hwid;

      private const string mg = "MachineGuid";

      /// <summary>
      /// Only the first processor's ProcessorId is used, via Mod2.
      /// </summary>
      private static string CpuId => Mod2("Win32_processor", "ProcessorId");

      /// <summary>
      /// Joins four Win32_BaseBoard values; a null part concatenates as empty, leaving only its '#'
      /// separator.
      /// </summary>
      private static string BiosId => BiosId1 + "#" + BiosId2 + "#" + BiosId3 + "#" + BiosId4;

      private static string BiosId1 => Mod1("Win32_BaseBoard", "Manufacturer");

      private static string BiosId2 => Mod1("Win32_BaseBoard", "Product");

      private static string BiosId3 => Mod1("Win32_BaseBoard", "SerialNumber");

      private static string BiosId4 => Mod1("Win32_BaseBoard", "Version");

      private static string Envs => Env1 + "#" + Env2;

      private static string Env1 => Env("NUMBER_OF_PROCESSORS");

      private static string Env2 => Env("PROCESSOR_IDENTIFIER");

      private static string Env(string v) => Environment.GetEnvironmentVariable(v);

      /// <summary>
      /// Reads the Windows MachineGuid first; when that fails vs(), it tries the stored per-user
      /// GUID, and it falls back to SysIdentity.PcName only when both fail.
      /// </summary>
      private static string MachineGuid
      {
         get
         {
            var str1 = WinMachineGuid();

            if (str1.vs()) return str1;

            var str2 = KENIXmachineGuid();

            return str2.vs() ? str2 : SysIdentity.PcName;
         }
      }

      ///<summary>Get Microsoft's Machine Guid</summary>
      private static string WinMachineGuid()
      {
         try
         {
            const RegistryHive lom = RegistryHive.LocalMachine;
            // Opens the 64-bit registry view, so a 32-bit process reads the same key as a 64-bit
            // one instead of the redirected 32-bit view.
            const RegistryView rv64 = RegistryView.Registry64;

            using (var hklm = RegistryKey.OpenBaseKey(lom, rv64))
            {
               using (var key = hklm.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))

                  return key?.GetValue(mg)?.ToStrViaObj();
            }
         }
         catch (Exception)
         {
            return null;
         }
      }

      /// <summary>
      /// Reuses the GUID stored under HKCU\Software\TORVITRA, or creates and saves a new one on the
      /// first call. This makes the fallback stable for the same user only.
      /// </summary>
      private static string KENIXmachineGuid()
      {
         try
         {
            const RegistryHive cu = RegistryHive.CurrentUser;
            const RegistryView rv64 = RegistryView.Registry64;

            using (var hkcu = RegistryKey.OpenBaseKey(cu, rv64))
            using (var key = hkcu.OpenSubKey(@"Software\TORVITRA"))
            {
               // A value stored by an earlier run is reused, which keeps the fallback stable for
               // this user.
               if (key?.GetValue(mg) != null) return key.GetValue(mg).ToStrViaObj();
            }

            var newKey = Registry.CurrentUser.OpenSubKey("Software", true);
            if (newKey == null) return null;

            // CreateSubKey also opens an existing key, so a TORVITRA key without the value is
            // reused; the key is then reopened writable to set the value.
            newKey.CreateSubKey("TORVITRA");
            newKey = newKey.OpenSubKey("TORVITRA", true);
            if (newKey == null) return null;

            var val = Hasher.NewGuid();
            newKey.SetValue(mg, val);
            return val;
         }
         catch (Exception)
         {
            // Any failure, such as no write access, gives null, and MachineGuid then falls back to
            // the PC name.
            return null;
         }
      }

      private static string Mod1(string clss, string prop)
      {
         try
         {
            // The one-element array lets the LINQ where clause see the value that the loop body
            // sets.
            var result = new string[1];

            var mc = new ManagementClass(clss);

            foreach (var mo in
               from ManagementObject mo in mc.GetInstances()
               where result[0].nvs()
               select mo)
            {
               result[0] = mo[prop].ToStrViaObj();
               // Only the first instance is read, because the loop exits after the first
               // assignment.
               break;
            }

            var str = result[0];

            // A result for which vs() fails becomes null, so callers see one kind of missing
            // value.
            return str.vs() ? str : null;
         }
         catch
         {
            return null;
         }
      }

      /// <param name="wmiClass"></param>
      /// <param name="wmiProperty">if a property return null</param>
      private static string Mod2(string wmiClass, string wmiProperty)
      {
         ManagementObjectCollection mObject = null;

         try
         {
            var searcher = new ManagementObjectSearcher(@"SELECT " + wmiProperty + @" FROM " + wmiClass);
            mObject = searcher.Get();

            // Takes the property of the first returned object, or null when the query returns
            // none.
            return mObject?.Cast<ManagementObject>().Select(mo => mo[wmiProperty].ToStrViaObj()).FirstOrDefault();
         }
         catch
         {
            // Every failure is logged with this same message naming the WMI service, whatever
            // actually threw.
            ErrHnd.RecErr("Windows Management Instrumentation (WMI) Windows Service is not running !!!");
            return null;
         }
         finally
         {
            // Disposes the collection on both the success and the failure paths.
            mObject?.Dispose();
         }
      }
   }
}
