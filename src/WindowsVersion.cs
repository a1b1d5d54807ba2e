/// <summary>
/// On Windows only, reports whether VerifyVersionInfo accepts the product type set in the
/// structure. Any other platform returns false.
/// </summary>
internal static class WindowsVersion
{
    internal static bool IsWorkstation()
    {
        if (!System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
        {
            return false;
        }

        // The size field must be set to the marshalled struct size before the call.
        OsVersionInfoEx versionInfo = new OsVersionInfoEx() { osVersionInfoSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(OsVersionInfoEx)), productType = 0x1, };
        ulong conditionMask = Kernel32.VerSetConditionMask(0ul, 128u, 1);

        if (Kernel32.VerifyVersionInfo(ref versionInfo, 128u, conditionMask))
        {
            return true;
        }

        int error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();

        // Error 1150 from VerifyVersionInfo gives false, and any other error code is thrown as a
        // Win32Exception.
        if (error == 1150)
        {
            return false;
        }

        throw new System.ComponentModel.Win32Exception(error);
    }
}
