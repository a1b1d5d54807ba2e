/// <summary>
/// Windows version checks from kernel32.
/// </summary>
internal static class Kernel32
{
    /// <summary>
    /// Declares P/Invoke signatures for Windows version checks (VerifyVersionInfoW and
    /// VerSetConditionMask in kernel32) and for Terminal Services session queries
    /// (WTSQuerySessionInformationW and WTSFreeMemory in wtsapi32), with the OSVERSIONINFOEXW
    /// layout they need. Before calling VerifyVersionInfo, a caller sets osVersionInfoSize to the
    /// marshalled size of the struct. A buffer returned by WTSQuerySessionInformation is released
    /// with WTSFreeMemory.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "VerifyVersionInfoW", SetLastError = true)]
    internal static extern bool VerifyVersionInfo(ref OsVersionInfoEx versionInfo, uint typeMask, ulong conditionMask);

    [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "VerSetConditionMask")]
    internal static extern ulong VerSetConditionMask(ulong conditionMask, uint typeMask, byte condition);
}

/// <summary>
/// OSVERSIONINFOEXW.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
internal struct OsVersionInfoEx
{
    public uint osVersionInfoSize;
    public uint majorVersion;
    public uint minorVersion;
    public uint buildNumber;
    public uint platformId;
    /// <summary>
    /// Marshalled inline as 128 UTF-16 characters, matching the fixed szCSDVersion field.
    /// </summary>
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 128)]
    public string servicePack;
    public ushort servicePackMajor;
    public ushort servicePackMinor;
    public ushort suiteMask;
    public byte productType;
    public byte reserved;
}

/// <summary>
/// Terminal services session queries from wtsapi32.
/// </summary>
internal static class WtsApi32
{
    /// <summary>
    /// SetLastError lets the error code behind a false result be read with
    /// Marshal.GetLastWin32Error.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("wtsapi32.dll", EntryPoint = "WTSQuerySessionInformationW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    internal static extern bool WTSQuerySessionInformation(nint server, int sessionId, int infoClass, out nint buffer, out int length);

    [System.Runtime.InteropServices.DllImport("wtsapi32.dll", EntryPoint = "WTSFreeMemory")]
    internal static extern void WTSFreeMemory(nint buffer);
}
