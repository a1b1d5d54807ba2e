/*
 * SessionHolder exposes a SessionTicket through its Token property. Both the getter and the setter
 * go through PermutedExecutionServices.ExecuteMethod, and the setter passes the new value as the
 * only argument. SessionTicket keeps an id string, data bytes and signature bytes in private
 * fields and has no members that read them.
 */
using Jalvavel.Agent.Core.Execution;

internal class SessionHolder
{
    private SessionTicket token;

    internal SessionTicket Token
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return (SessionTicket)PermutedExecutionServices.ExecuteMethod(
                this,
                "c07da685481f4d06a957d9c222504127",
                "DFFB51F3B7534C9886051B12E82AB749",
                new object[0],
                null,
                null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            // The setter throws away the return value of this call.
            PermutedExecutionServices.ExecuteMethod(
                this,
                "c9313a91c2514f1394a030aa5882718b",
                "DFFB51F3B7534C9886051B12E82AB749",
                new object[] { value },
                null,
                null);
        }
    }
}

internal sealed class SessionTicket
{
    private string id;
    private byte[] data;
    private byte[] signature;
}
