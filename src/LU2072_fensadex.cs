/*
 * Implements eG2072_fensadex through an explicit tmw, which passes this instance and its validity
 * callback, in an object array, to PermutedExecutionServices.ExecuteMethod and casts the result to
 * a Tuple of bool and object.
 */
using System;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;
public sealed class LU2072_fensadex : eG2072_fensadex
{
    public object bgp;
    public object bgq;
    [MethodImpl(MethodImplOptions.NoInlining)]
    Tuple<bool, object> eG2072_fensadex.tmw(Func<byte[], string, bool> isValid)
    {
        return (Tuple<bool, object>)PermutedExecutionServices.ExecuteMethod(this, "c31504cdca0c452084849b31a4b488f5", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { isValid });
    }
    object eG2072_fensadex.yyy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }
} // LU2072_fensadex
