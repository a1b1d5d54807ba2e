internal static class TerminalSession
{
    private static object ibc;

    private static string GetClientName()
    {
        nint buffer;
        int length;
        nint server = System.IntPtr.Zero;

        if (WtsApi32.WTSQuerySessionInformation(server, -1, 10, out buffer, out length))
        {
            // The native buffer is copied into a managed string before WTSFreeMemory releases it.
            // Reversing these two steps would read freed memory. On failure, null is returned and
            // nothing is released.
            string result = System.Runtime.InteropServices.Marshal.PtrToStringAuto(buffer);
            WtsApi32.WTSFreeMemory(buffer);
            return result;
        }

        return null;
    }
}
