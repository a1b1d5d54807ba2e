using System.Diagnostics;

internal sealed class HK2080_fensadex
{
    [Conditional("INCLUDE_INTERNAL")]
    internal void uug(
            string bj,
            params object[] bk)
    {
        uuh(bj, bk);
    }

    [Conditional("DEBUG")]
    internal void uuh(
            string bl,
            params object[] bm)
    {
    }
}
