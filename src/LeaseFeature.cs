/*
 * Pairs a string and a bool in public fields. The Name and Enabled getters each call
 * PermutedExecutionServices.ExecuteMethod on this instance and return the cast result.
 */
using Jalvavel.Agent.Core.Execution;

internal class LeaseFeature
{
    public string _A;
    public bool _B;

    public string Name
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get{ return (string)(PermutedExecutionServices.ExecuteMethod(
            this,
            "d5e0f013c5644750b0ac7388dc644b7d",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[0],
            null,
            null));}
    }

    /// <summary>
    /// Unboxing to bool throws if the call returns null.
    /// </summary>
    public bool Enabled
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get{ return (bool)(PermutedExecutionServices.ExecuteMethod(
            this,
            "b704444932be44309c9fb5820d826591",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[0],
            null,
            null));}
    }
}
