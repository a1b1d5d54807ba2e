/*
 * Client message inspector that replaces each outgoing request with the Message returned by uvh
 * and each incoming reply with the Message returned by uvg. Both methods pass this instance and
 * the message to PermutedExecutionServices.ExecuteMethod. BeforeSendRequest returns null, so
 * AfterReceiveReply always gets null as correlationState. The nested Hc2080_fensadex opens a
 * signed session through ISetupSignedSession, sending a request message built from its Guid field
 * mgc.
 */
using P_ = Norrovo.Distributor.Contracts.Client;
using Jalvavel.Agent.Core.Execution;
using System;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

internal class HY2080_fensadex : IClientMessageInspector
{
    private readonly Hw2080_fensadex mlx;
    private readonly Ht2080_fensadex mly;

    public HY2080_fensadex(
        Hw2080_fensadex j,
        Ht2080_fensadex k)
    {
        this.mly = k;
        this.mlx = j;
    }

    public void AfterReceiveReply(ref Message reply, object correlationState)
    {
        // The reply has to be assigned back through the ref parameter. If the new message were
        // only returned and never assigned, the channel would go on using the original reply.
        reply = uvg(reply);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private Message uvg
        (
            Message l
        )
    {
        return (Message)PermutedExecutionServices.ExecuteMethod(
            this,
            "3df730bbe39947a8aad4b33c03a15d72",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[] { l },
            null,
            null);
    }

    public object BeforeSendRequest(ref Message request, IClientChannel channel)
    {
        request = uvh(request);
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private Message uvh
        (
            Message m
        )
    {
        return (Message)PermutedExecutionServices.ExecuteMethod(
            this,
            "3ba2eb268ed449eea86f5c8b5eaabd88",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[] { m },
            null,
            null);
    }

    private sealed class Hc2080_fensadex
    {
        public Guid mgc;

        internal byte[] ldg(P_::ISetupSignedSession p)
        {
            return p.Open(mz2080_fensadex.CreateSignedSessionRequestMessage(mgc));
        }
    }
}
