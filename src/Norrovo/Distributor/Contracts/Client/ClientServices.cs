/*
 * ClientServicesSigned<TChannel> extends ClientServices<TChannel> so that each Call is routed
 * through a non-generic ClientServicesSigned. That object is built with the OnBeforeExecute and
 * OnAfterExecute members and the client settings. ClientIdentity holds a client id, nonce and
 * signature.
 */
using System;
using System.ServiceModel;

namespace Norrovo.Distributor.Contracts.Client
{
    public class ClientServicesSigned<TChannel> : ClientServices<TChannel> where TChannel : class
    {
        private readonly ClientServicesSigned _services;

        internal ClientServicesSigned(ChannelFactory<TChannel> factory, ClientSettings settings)
            : base(factory)
        {
            _services = new ClientServicesSigned(OnBeforeExecute, OnAfterExecute, settings);
        }

        public override TResult Call<TResult>(Func<TChannel, TResult> func)
        {
            // The wrapper hands back object, so OnCall's result is cast to TResult here.
            return (TResult)_services.Call(() => OnCall(func));
        }
    }
}

namespace Norrovo.Distributor.Contracts.Client
{
    public sealed class ClientIdentity
    {
        public string ClientId;
        public Byte[] Nonce;
        public Byte[] Signature;
    }
}
