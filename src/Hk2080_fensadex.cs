/*
 * Extends HN2080_fensadex. qis builds the ChannelFactory for T through the base chain, passes it
 * through qit to qiu, and then wraps it with fyx in an Hl2080_fensadex. qiu hands the factory to
 * PermutedExecutionServices.ExecuteMethod before the wrapper is created. Whatever that call does
 * to the factory is therefore in place before the wrapper sees it.
 */
using Jalvavel.Agent.Core.Execution;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

internal class Hk2080_fensadex : HN2080_fensadex
{
    private readonly Hw2080_fensadex fyx;
    private readonly Func<Hn2080_fensadex> fyy;

    public Hk2080_fensadex(
        Hi2080_fensadex af,
        HA2080_fensadex ag,
        HZ2080_fensadex ah,
        Hw2080_fensadex ai,
        Func<Hn2080_fensadex> aj)
        : base(af, ag, ah)
    {
        this.fyy = aj;
        this.fyx = ai;
    }

    public Hl2080_fensadex<T> qis<T>()
        where T : class
    {
        var channelFactory = ifl<T>();
        qit(channelFactory);
        return new Hl2080_fensadex<T>(channelFactory, fyx);
    }

    private void qit(ChannelFactory al)
    {
        qiu(al);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void qiu(ChannelFactory al)
        {
        PermutedExecutionServices.ExecuteMethod(
            this,
            "e7cb0c2dfe4b4a6c93c292a2f1e9ba64",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[] { al },
            null,
            null);
    }
}
