/// <summary>
/// Windows version checks from kernel32.
/// </summary>
internal static class Ms2072_fensadex
{
    [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "VerifyVersionInfoW", SetLastError = true)]
    internal static extern bool mlh(ref MN2072_fensadex versionInfo, uint typeMask, ulong conditionMask);

    [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "VerSetConditionMask")]
    internal static extern ulong mli(ulong conditionMask, uint typeMask, byte condition);
}

/// <summary>
/// OSVERSIONINFOEXW: buj is the size of the struct and bus the product type.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
internal struct MN2072_fensadex
{
    public uint buj;
    public uint majorVersion;
    public uint minorVersion;
    public uint buildNumber;
    public uint platformId;
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 128)]
    public string servicePack;
    public ushort servicePackMajor;
    public ushort servicePackMinor;
    public ushort suiteMask;
    public byte bus;
    public byte reserved;
}

/// <summary>
/// Terminal services session queries from wtsapi32.
/// </summary>
internal static class MM2072_fensadex
{
    [System.Runtime.InteropServices.DllImport("wtsapi32.dll", EntryPoint = "WTSQuerySessionInformationW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    internal static extern bool emm(nint server, int sessionId, int infoClass, out nint buffer, out int length);

    [System.Runtime.InteropServices.DllImport("wtsapi32.dll", EntryPoint = "WTSFreeMemory")]
    internal static extern void emn(nint buffer);
}
