/*
 * Serves as the ICheckoutContext: AvailableNow, msl, msm, msn and mss go through
 * PermutedExecutionServices, and TryGetCurrent turns msm's result into a bool. The static msq, msr
 * and msp run one request against a distributor or client and rethrow any exception as
 * DistributorRequestException with that endpoint's Uri. The nested classes hold the arguments for
 * single requests: ee2072_fensadex fetches checkout bytes, em2072_fensadex checks a token in, and
 * eB2072_fensadex turns each PoolAvailability into an IAvailableCheckout bound to msn.
 */
using System;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal;
using Norrovo.Distributor.Contracts.Client.Allocation.Checkout;

public sealed class eL2072_fensadex : ICheckoutContext, IHideObjectMembers
{
    public Func<ez2072_fensadex> qdh;
    public Func<eQ2072_fensadex> qdi;
    public object qdj;
    public object qdk;
    public LS2072_fensadex qdl;
    public object qdm;
    [MethodImpl(MethodImplOptions.NoInlining)]
    IAvailableCheckout[] ICheckoutContext.AvailableNow()
    {
        return (IAvailableCheckout[])PermutedExecutionServices.ExecuteMethod(this, "21d99a06167b403eb088b8b274aa1dee", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0]);
    }
    /// <summary>
    /// Adds span to start without overflow by capping the span at the time left before
    /// DateTime.MaxValue. Example: a start one day before MaxValue and a span of three days give
    /// MaxValue, where plain addition would throw ArgumentOutOfRangeException.
    /// </summary>
    private static DateTime msk(DateTime start, TimeSpan span)
    {
        TimeSpan remaining = DateTime.MaxValue - start;
        TimeSpan clamped = span > remaining ? remaining : span;
        return start + clamped;
    } // msk
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PoolAvailability[] msl(ez2072_fensadex distributor)
    {
        return (PoolAvailability[])PermutedExecutionServices.ExecuteMethod(this, "1bb792bbacbe4f9293924941cd777a38", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { distributor });
    }
    bool ICheckoutContext.TryGetCurrent(out ICheckout checkout)
    {
        // A null from msm means there is no current checkout, so the method returns false and
        // checkout stays null.
        checkout = msm();
        return checkout != null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal ICheckout msm()
    {
        return (ICheckout)PermutedExecutionServices.ExecuteMethod(this, "2b14932e7a124a91a70175e58bb5ae8d", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void msn(string poolId, DateTime until)
    {
        PermutedExecutionServices.ExecuteMethod(this, "665173d4821c40988b2035b5f13529f4", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { poolId, until });
    } // msn
    public static void mso(ez2072_fensadex distributor)
    {
        // Always throws, carrying the distributor's avx Uri; it never returns normally.
        throw new DistributorIntegrityException(distributor.avx);
    } // mso
    public static void msp(ez2072_fensadex distributor, Action<ez2072_fensadex> action)
    {
        // Wraps the action as a function so that msq's exception handling covers it; the returned
        // 42 is discarded.
        msq(distributor, new Func<ez2072_fensadex, int>((_) => { action(_); return 42; }));
    }
    public static A msq<A>(ez2072_fensadex distributor, Func<ez2072_fensadex, A> request)
    {
        // Any exception is rethrown, even one that is already a DistributorRequestException; the
        // caught exception is passed to the new one along with the endpoint's Uri.
        try { return request(distributor); }
        catch (Exception e) { throw new DistributorRequestException(e, distributor.avx); }
    }
    public static A msr<A>(eQ2072_fensadex client, Func<eQ2072_fensadex, A> request)
    {
        try { return request(client); }
        catch (Exception e) { throw new DistributorRequestException(e, client.fyo); }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void mss()
    {
        PermutedExecutionServices.ExecuteMethod(this, "02b71d06132e49758e00ff9f3cd3d111", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0]);
    }
    System.Type IHideObjectMembers.GetType()
    {
        return base.GetType();
    }
    public sealed class ee2072_fensadex
    {
        public Lu2072_fensadex qbi;
        public string qbj;
        public DateTime qbk;
        public DateTime qbl;
        public byte[] nwg(eQ2072_fensadex client)
        {
            return client.mox(qbi);
        }
        public byte[] nwh(ez2072_fensadex distributor)
        {
            // The duration is the gap from qbk to qbl. Example: qbk 10:00 and qbl 12:30 request 2
            // hours 30 minutes starting at 10:00, while a qbl before qbk gives a negative
            // TimeSpan.
            return distributor.wlh(qbi, new Norrovo.Distributor.Contracts.PoolId { Name = qbj }, qbk, qbl - qbk);
        }
    } // ee2072_fensadex
    public sealed class em2072_fensadex
    {
        public Lu2072_fensadex tfb;
        public void amd(ez2072_fensadex distributor)
        {
            distributor.wli(tfb);
        }
    } // em2072_fensadex
    public sealed class eB2072_fensadex
    {
        public DateTime mlx;
        public eL2072_fensadex mly;
        public IAvailableCheckout fyr(PoolAvailability availability)
        {
            // The end time is mlx plus the pool's available span, capped through msk. The
            // context's msn is passed as a delegate bound to the mly instance.
            return new ea2072_fensadex(availability.Id.Name, eL2072_fensadex.msk(mlx, availability.AvailableTimeSpan), mly.msn);
        }
    } // eB2072_fensadex
} // eL2072_fensadex
