/*
 * Represents a distributor endpoint: wlf builds one from settings, avx gives its Uri, wlh requests
 * checkout bytes for a token, pool and time window, and wli checks a token back in, all through
 * PermutedExecutionServices. The nested el, eR and eE classes each hold the arguments for one
 * IBatchCheckout call, so a request can be built first and run later against a service: el lists
 * available checkouts, eR checks one out and eE checks a token back in.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Storage.Internal;
using Norrovo.Distributor.Contracts.Client.Allocation.Checkout;

public sealed class ez2072_fensadex
{
    public object gnm;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static ez2072_fensadex wlf(LQ2072_fensadex settings)
    {
        return (ez2072_fensadex)PermutedExecutionServices.ExecuteMethod(null, "fddcb4bbc22c4849be6a9f0fc69d4828", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { settings });
    }
    public Uri avx
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return (Uri)PermutedExecutionServices.ExecuteMethod(this, "37d73204698b4762afd78391c361f977", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0]); }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public byte[] wlh(Lu2072_fensadex token, Norrovo.Distributor.Contracts.PoolId pool, DateTime start, TimeSpan duration)
    {
        return (byte[])PermutedExecutionServices.ExecuteMethod(this, "fa52c0fcca8b4fd6ab619dd86d394ce1", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { token, pool, start, duration });
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void wli(Lu2072_fensadex token)
    {
        PermutedExecutionServices.ExecuteMethod(this, "b59ad79b52b14fda94221a6b72c933ba", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { token });
    }
    public sealed class el2072_fensadex
    {
        public Lu2072_fensadex tlo;
        /// <summary>
        /// The token is converted through LY2072_fensadex.cqn before each service call, in this and
        /// the two request classes below.
        /// </summary>
        public PoolAvailability[] aav(IBatchCheckout service)
        {
            // Returns the service's PoolAvailability array as it is, without filtering or copying.
            return service.AvailableCheckouts(LY2072_fensadex.cqn(tlo));
        }
    }
    public sealed class eR2072_fensadex
    {
        public Lu2072_fensadex cfx;
        public Norrovo.Distributor.Contracts.PoolId cfy;
        public DateTime cfz;
        public TimeSpan cga;
        public byte[] tpx(IBatchCheckout service)
        {
            // Start and duration are passed unchanged, so the service sees the window from cfz to
            // cfz plus cga.
            return service.Checkout(LY2072_fensadex.cqn(cfx), cfy, cfz, cga);
        }
    }
    public sealed class eE2072_fensadex
    {
        public Lu2072_fensadex rpo;
        public void mjp(IBatchCheckout service)
        {
            // Nothing is returned, so a failure reaches the caller only as an exception thrown by
            // the service.
            service.Checkin(LY2072_fensadex.cqn(rpo));
        }
    }
}
