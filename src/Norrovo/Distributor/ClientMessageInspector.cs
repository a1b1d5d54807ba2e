/*
 * WCF client message inspector that sends every outgoing request and every incoming reply through
 * a private core method, then puts the message that method returns back into the pipeline. Each
 * core method puts its message into an object array. It passes that array to
 * PermutedExecutionServices.ExecuteMethod together with the inspector instance and two fixed
 * identifier strings, and casts the result back to Message. The settings and session given at
 * construction are read-only fields on that instance. Nested SignedSessionRequest builds a signed
 * session request for its SessionId.
 */
using System;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using Norrovo.Distributor.Contracts.Client;
using Jalvavel.Agent.Core.Execution;

namespace Norrovo.Distributor
{
    public class ClientMessageInspector : IClientMessageInspector
    {
        public readonly ClientSettings Settings;
        public readonly Session Session;

        public ClientMessageInspector(ClientSettings settings, Session session)
        {
            Session = session;
            Settings = settings;
        }

        public void AfterReceiveReply(ref System.ServiceModel.Channels.Message reply, object correlationState)
        {
            // The ref parameter is overwritten, so later WCF stages see the returned message
            // rather than the original reply.
            reply = InspectAfterCore(reply);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.ServiceModel.Channels.Message InspectAfterCore(
            System.ServiceModel.Channels.Message reply)
        {
            object[] args = {
                reply
            };

            return (System.ServiceModel.Channels.Message)PermutedExecutionServices.ExecuteMethod(this, "ffaa061676cb4dc8a76453dd0e67c43f", "6B1861B7808D1EFF07BC7F4159BDBE08", args, null, null);
        }

        public object BeforeSendRequest(ref System.ServiceModel.Channels.Message request, IClientChannel channel)
        {
            request = InspectBeforeCore(request);
            
            // Returning null makes WCF pass null as correlationState to AfterReceiveReply for this
            // request.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.ServiceModel.Channels.Message InspectBeforeCore(
            System.ServiceModel.Channels.Message request)
        {
            object[] args = {
                request
            };

            return (System.ServiceModel.Channels.Message)PermutedExecutionServices.ExecuteMethod(this, "d3de44806ab14369a322cc9b6a1f9e9c", "6B1861B7808D1EFF07BC7F4159BDBE08", args, null, null);
        }

        public sealed class SignedSessionRequest
        {
            public Guid SessionId;

            /// <summary>
            /// Builds the request message from SessionId and returns the bytes that proxy.Open
            /// produces for it.
            /// </summary>
            public byte[] CreateSignedSessionRequestMessage(ISetupSignedSession proxy)
            {
                return proxy.Open(SignedSession.CreateSignedSessionRequestMessage(SessionId));
            }
        }
    }
}
