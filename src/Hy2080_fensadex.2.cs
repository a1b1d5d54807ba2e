/*
 * Implements HA2080_fensadex.vsf explicitly. It gets a Binding for the contract type from vse,
 * which passes the Type to PermutedExecutionServices.ExecuteMethod with no instance. It then
 * builds a ChannelFactory<T> from that binding and an EndpointAddress made from the given Uri.
 */
using Jalvavel.Agent.Core.Execution;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

internal class Hy2080_fensadex : HA2080_fensadex
{

    ChannelFactory<T> HA2080_fensadex.vsf<T>(Uri nz)
    {
        var binding = vsd(typeof(T));
        return new ChannelFactory<T>(binding, new EndpointAddress(nz));
    }

    private static Binding vsd(Type ad)
    {
        return vse(ad);

    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static Binding vse(Type ae)
    {
        return (Binding)(PermutedExecutionServices.ExecuteMethod(
            null,
            "80a6990f347747319a4786e595122d05",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[] { ae },
            null,
            null));
    }
}
