internal static class Ml2072_fensadex
{
    private static object ibc;

    private static string qan()
    {
        nint buffer;
        int length;
        nint server = System.IntPtr.Zero;

        if (MM2072_fensadex.emm(server, -1, 10, out buffer, out length))
        {
            // The native buffer is copied into a managed string before emn releases it. Reversing
            // these two steps would read freed memory. On failure, null is returned and nothing is
            // released.
            string result = System.Runtime.InteropServices.Marshal.PtrToStringAuto(buffer);
            MM2072_fensadex.emn(buffer);
            return result;
        }

        return null;
    }
}
