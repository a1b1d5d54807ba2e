/*
 * Trace methods with empty bodies; because of the Conditional attributes, calls to them are left
 * out at compile time unless INCLUDE_INTERNAL or DEBUG is defined.
 */
using System.Diagnostics;

namespace Norrovo.Distributor
{
    internal sealed class InternalTrace
    {
        [Conditional("INCLUDE_INTERNAL")]
        internal void Internal(string format, params object[] args)
        {
        }

        [Conditional("DEBUG")]
        internal void Debug(string format, params object[] args)
        {
        }
    }
}
