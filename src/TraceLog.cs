/*
 * Calls to Internal are kept only where INCLUDE_INTERNAL is defined, and they forward to Debug,
 * whose calls are kept only where DEBUG is defined.
 */
using System.Diagnostics;

internal sealed class TraceLog
{
    [Conditional("INCLUDE_INTERNAL")]
    internal void Internal(
            string format,
            params object[] args)
    {
        Debug(format, args);
    }

    [Conditional("DEBUG")]
    internal void Debug(
            string format,
            params object[] args)
    {
    }
}
