/*
 * Channel wrapper whose qvw sends each call through HQ2080_fensadex.xam, using a delegate that
 * calls base.qla. The constructor passes qky and qkz as the two actions.
 */
using System;
using System.ServiceModel;

internal class Hl2080_fensadex<TChannel> : HI2080_fensadex<TChannel>
    where TChannel : class
{
    private readonly HQ2080_fensadex aam;

    internal Hl2080_fensadex(ChannelFactory<TChannel> q, Hw2080_fensadex r)
        : base(q)
    {
        aam = new HQ2080_fensadex(qky, qkz, r);
    }

    public override TResult qvw<TResult>(Func<TChannel, TResult> nx)
    {
        return (TResult)aam.xam(() => base.qla(nx));
    }
}
