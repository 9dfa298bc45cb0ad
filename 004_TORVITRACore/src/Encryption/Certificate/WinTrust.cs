/*
 * Checks the Authenticode signature embedded in a file and returns a WinVerifyTrustResult.
 * VerifyEmbeddedSignature first tries the native WinVerifyTrust call on Windows NT. It falls back
 * to reading the signing certificate and building its chain when wintrust.dll or its entry point
 * can't be loaded, or on any other platform. Neither path checks revocation. The native path
 * copies a file-info struct into unmanaged memory, runs a verify call and then a close call on the
 * same data, and frees the memory afterwards.
 */
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace TORVITRA.Core.Encryption.Certificate;

/// <summary>
/// Checks the Authenticode signature embedded in a file: by WinVerifyTrust on Windows; elsewhere (no
/// wintrust.dll) by reading the signing certificate from the file and checking its chain.
/// </summary>
public static class WinTrust
{
    /// <summary>
    /// Passed to both native calls, so the close call releases the state that the verify call made.
    /// </summary>
    private static readonly Guid WintrustActionGenericVerifyV2 = new("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

    private const uint WtdUiNone = 2;
    private const uint WtdRevokeNone = 0;
    private const uint WtdChoiceFile = 1;
    private const uint WtdStateActionVerify = 1;
    private const uint WtdStateActionClose = 2;

    /// <summary>
    /// The field order and sizes must match the native struct, since it is copied byte for byte
    /// into unmanaged memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct WintrustFileInfo
    {
        public uint cbStruct;
        [MarshalAs(UnmanagedType.LPWStr)] public string pcwszFilePath;
        public IntPtr hFile;
        public IntPtr pgKnownSubject;
    }

    /// <summary>
    /// cbStruct carries Marshal.SizeOf of this layout, so any added or reordered field changes what
    /// the native side reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct WintrustData
    {
        public uint cbStruct;
        public IntPtr pPolicyCallbackData;
        public IntPtr pSIPClientData;
        public uint dwUIChoice;
        public uint fdwRevocationChecks;
        public uint dwUnionChoice;
        public IntPtr pFile;
        public uint dwStateAction;
        public IntPtr hWVTStateData;
        public IntPtr pwszURLReference;
        public uint dwProvFlags;
        public uint dwUIContext;
        public IntPtr pSignatureSettings;
    }

    /// <summary>
    /// The verdict is the return code itself, so no last-error value is kept.
    /// </summary>
    [DllImport("wintrust.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = false)]
    private static extern uint WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, ref WintrustData pWVTData);

    public static WinVerifyTrustResult VerifyEmbeddedSignature(string fileName)
    {
        // Other platforms skip the native attempt entirely.
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        {
            try
            {
                return VerifyByWinTrust(fileName);
            }
            catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException)
            {
                // No wintrust.dll: checked as elsewhere.
            }
        }

        // Reached on other platforms and on Windows when the native call could not be bound.
        return VerifyByCertificate(fileName);
    }

    private static WinVerifyTrustResult VerifyByWinTrust(string fileName)
    {
        var fileInfo = new WintrustFileInfo { cbStruct = (uint)Marshal.SizeOf(typeof(WintrustFileInfo)), pcwszFilePath = fileName };
        // The block must outlive both native calls, since data.pFile points into it.
        var pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WintrustFileInfo)));
        try
        {
            Marshal.StructureToPtr(fileInfo, pFile, false);
            var data = new WintrustData
            {
                cbStruct = (uint)Marshal.SizeOf(typeof(WintrustData)),
                dwUIChoice = WtdUiNone,
                fdwRevocationChecks = WtdRevokeNone,
                dwUnionChoice = WtdChoiceFile,
                pFile = pFile,
                dwStateAction = WtdStateActionVerify
            };

            // The return code is cast to WinVerifyTrustResult unchanged.
            var result = WinVerifyTrust(IntPtr.Zero, WintrustActionGenericVerifyV2, ref data);

            // The verify state is released with a second call.
            data.dwStateAction = WtdStateActionClose;
            // The close call's result is discarded; the verify result stands.
            _ = WinVerifyTrust(IntPtr.Zero, WintrustActionGenericVerifyV2, ref data);

            return (WinVerifyTrustResult)result;
        }
        finally
        {
            Marshal.FreeHGlobal(pFile);
        }
    }

    /// <summary>
    /// No signature gives FileNotSigned, an unreadable one SignatureOrFileCorrupt; a signature whose certificate
    /// has expired gives SubjectCertExpired, one whose chain does not end at a trusted root SubjectNotTrusted.
    /// </summary>
    private static WinVerifyTrustResult VerifyByCertificate(string fileName)
    {
        // A missing file gives SubjectFormUnknown before any read.
        if (!File.Exists(fileName)) return WinVerifyTrustResult.SubjectFormUnknown;

        X509Certificate2 cert;
        try
        {
            cert = new X509Certificate2(X509Certificate.CreateFromSignedFile(fileName));
        }
        catch (CryptographicException)
        {
            return WinVerifyTrustResult.FileNotSigned;
        }
        catch (Exception)
        {
            return WinVerifyTrustResult.SignatureOrFileCorrupt;
        }

        using (cert)
        {
            // Expiry is checked before the chain, so an expired certificate never reaches
            // SubjectNotTrusted.
            if (DateTime.Now > cert.NotAfter) return WinVerifyTrustResult.SubjectCertExpired;

            var chain = new X509Chain();
            // No revocation check, as on the native path, which passes WtdRevokeNone.
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            // Any failure of Build, whatever its chain status, gives SubjectNotTrusted.
            return chain.Build(cert) ? WinVerifyTrustResult.Success : WinVerifyTrustResult.SubjectNotTrusted;
        }
    }
}
