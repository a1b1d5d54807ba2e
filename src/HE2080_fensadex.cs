using Jalvavel.Agent.Core.Execution;

internal class HE2080_fensadex
{
    public byte[][] ifu;

    public byte[][] hmk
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
