/*
 * Exposes the elevation and administrator checks from `UACHelper` as properties.
 */
namespace TORVITRA.Core.WinInfra;

using ABC;
using UACHelper;

public static class UACTools
{
    public static bool IsElevated { get { return UACHelper.IsElevated; } }
    public static bool IsAdministrator { get { return UACHelper.IsAdministrator; } }
    /// <summary>
    /// Any exception from the desktop-owner check becomes false instead of reaching the caller.
    /// </summary>
    public static bool IsDesktopOwner
    {
        get
        {
            try
            {
                return UACHelper.IsDesktopOwner;
            }
            catch
            {
                return false;
            }
        }
    }
}
