/*
 * Builds a WCF ChannelFactory for a contract type in three steps: fzb gives a name for TChannel,
 * fyz maps that name to an endpoint Uri, and fza creates the factory for that Uri. ifl runs these
 * steps in that fixed order.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

internal class HN2080_fensadex
{
    private readonly Hi2080_fensadex fyz;
    private readonly HA2080_fensadex fza;
    private readonly HZ2080_fensadex fzb;

    internal HN2080_fensadex(
        Hi2080_fensadex ax,
        HA2080_fensadex ay,
        HZ2080_fensadex az)
    {
        this.fzb = az;
        this.fza = ay;
        this.fyz = ax;
    }

    public ChannelFactory<TChannel> ifl<TChannel>()
    {
        string name = fzb.igh<TChannel>();
        Uri endpointAddress = fyz.tum(name);
        return fza.vsf<TChannel>(endpointAddress);
    }
}
