/*
 * Both log methods have empty bodies, and calls to them are compiled only when INCLUDE_INTERNAL or
 * DEBUG is defined.
 */
using System.Diagnostics;

internal sealed class DiagnosticLog {
    [Conditional("INCLUDE_INTERNAL")]
    internal void Internal(string format, params object[] args) {
    }
    
    [Conditional("DEBUG")]
    internal void Debug(string format, params object[] args) {
    }
}
