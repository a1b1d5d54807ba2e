/*
 * Reads checkout entries from the key-value store given at construction: xpc reports whether key
 * "1" exists and xpg reads the bytes under key "2". xpe and xpf pass this instance to
 * PermutedExecutionServices.ExecuteMethod and return its result, cast to a string set and a
 * DateTime.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;
public sealed class LS2072_fensadex
{
    public readonly Lp2072_fensadex xvj;
    public LS2072_fensadex(Lp2072_fensadex store)
    {
        xvj = store;
    }
    public bool xpc()
    {
        return xvj.vhr("1");
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ISet<string> xpe()
    {
        return (ISet<string>)PermutedExecutionServices.ExecuteMethod(this, "30a270d06a4d486291b75d353b800f13", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DateTime xpf()
    {
        return (DateTime)PermutedExecutionServices.ExecuteMethod(this, "0c153259cfc54ffaacf698cca2ff55c1", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0]);
    }
    public byte[] xpg()
    {
        // Reads without first checking that the key exists, so when the store is Lb2072_fensadex a
        // missing file makes File.ReadAllBytes throw, and eP2072_fensadex turns that into
        // CheckoutStorageAccessException.
        return xvj.vhs("2");
    }
} // LS2072_fensadex
