/*
 * Holds an array of byte arrays in a public field and exposes a Blocks getter whose value comes
 * from PermutedExecutionServices.ExecuteMethod, cast to byte[][].
 */
using Jalvavel.Agent.Core.Execution;

internal class BlockList
{
    public byte[][] blocks;

    public byte[][] Blocks
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get{ return (byte[][])(PermutedExecutionServices.ExecuteMethod(
            this,
            "12cd909cd3044236bbee568460c31654",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[0],
            null,
            null));}
    }
}
