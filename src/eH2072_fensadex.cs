/*
 * Holds a lease object in aih and, after verification, the lease's content in aij. ecm, iww and
 * iwx pass their calls to PermutedExecutionServices under ids that match the PermutedMethod
 * attributes on ecmBody, iwwBody and iwxBody. Because ecm reads aij, which only iwwBody sets, iww
 * has to run before ecm.
 */
using System;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;

public sealed class eH2072_fensadex
{
    public object aih;
    public object aii;
    public object aij;
    public TimeSpan ecm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return (TimeSpan)PermutedExecutionServices.ExecuteMethod(this, "caaa3fa75c5f40009a9f92f6c16041b4", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0]); }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool iww(byte[] data)
    {
        return (bool)PermutedExecutionServices.ExecuteMethod(this, "16107a0d52a747ae915a8ab378bb50af", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { data });
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public byte[] iwx()
    {
        return (byte[])PermutedExecutionServices.ExecuteMethod(this, "5cc6535b2f4f46ddbd6f0aa45e1711f5", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0]);
    }
    /// <summary>
    /// aih is the lease, aii its signature and aij the content that verified; the main version's
    /// lease does the work.
    /// </summary>
    [PermutedMethod("caaa3fa75c5f40009a9f92f6c16041b4")]
    private TimeSpan ecmBody()
    {
        // Builds a fresh lease from aij alone, so before any iww call the lease is built with aij
        // still null.
        return new Jalvavel.Agent.Distributor.CheckoutLease { _data = aij }.Validity;
    }
    [PermutedMethod("16107a0d52a747ae915a8ab378bb50af")]
    private bool iwwBody(byte[] data)
    {
        // After verifying, aii takes the aih reference and aij the lease's data, whether the check
        // passed or failed.
        var lease = new Jalvavel.Agent.Distributor.CheckoutLease { _source = aih };
        bool verified = lease.Verify(data);
        aii = aih;
        aij = lease._data;
        return verified;
    }
    [PermutedMethod("5cc6535b2f4f46ddbd6f0aa45e1711f5")]
    private byte[] iwxBody()
    {
        // The cast throws InvalidCastException if aih holds a non-null value that is not a byte
        // array.
        return (byte[])aih;
    }
}
