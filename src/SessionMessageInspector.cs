/*
 * Attaches the session token to every outgoing request and clears it when a reply reports a
 * rejected signature. Before each request, ProcessRequest goes through ExecuteMethod to
 * ProcessRequestBody. If SessionState has no token, that body opens a session over a plain
 * ISetupSignedSession handle and stores the deserialized token, then adds the token as a header.
 * After each reply, ProcessReplyBody inspects faults and drops the token on a
 * MessageSignatureRejectedFault, so the next request opens a fresh session.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using Jalvavel.Agent.Distributor.DistributionCenter;
using Norrovo.Distributor.Contracts.Client;

internal class SessionMessageInspector : System.ServiceModel.Dispatcher.IClientMessageInspector {
    private readonly SessionState sessionState;
    
    private readonly DistributionContainer channelProvider;
    
    public SessionMessageInspector(SessionState sessionState, DistributionContainer channelProvider) {
        this.channelProvider = channelProvider;
        this.sessionState = sessionState;
    }
    
    public void AfterReceiveReply(ref System.ServiceModel.Channels.Message reply, object correlationState) {
        reply = ProcessReply(reply);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private System.ServiceModel.Channels.Message ProcessReply(System.ServiceModel.Channels.Message reply) {
        object[] arguments = new object[1];
        arguments[0] = reply;
        return ((System.ServiceModel.Channels.Message)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "f2f206086d504277b2eb29b0378c00d6", "5B993C33CA134E8407C89831BB654F08", arguments)));
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("f2f206086d504277b2eb29b0378c00d6")]
    private System.ServiceModel.Channels.Message ProcessReplyBody(System.ServiceModel.Channels.Message reply) {
        // Replies that are not faults pass through without being buffered.
        if (!reply.IsFault) {
            return reply;
        }
        // A Message can be read only once, so it is buffered: one copy is consumed to read the
        // fault, and a fresh copy is returned to WCF.
        System.ServiceModel.Channels.MessageBuffer buffer = reply.CreateBufferedCopy(int.MaxValue);
        System.ServiceModel.Channels.MessageFault fault = System.ServiceModel.Channels.MessageFault.CreateFault(buffer.CreateMessage(), int.MaxValue);
        // Only the local name of the detail element is compared; its namespace is not checked.
        if ((fault.HasDetail && (fault.GetReaderAtDetailContents().LocalName == "MessageSignatureRejectedFault"))) {
            // The distributor no longer accepts the session: the next request opens a new one.
            sessionState.Token = null;
        }
        return buffer.CreateMessage();
    }
    
    /// <summary>
    /// Returning null means no correlation state reaches AfterReceiveReply, which does not use it.
    /// </summary>
    public object BeforeSendRequest(ref System.ServiceModel.Channels.Message request, System.ServiceModel.IClientChannel channel) {
        request = ProcessRequest(request);
        return null;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private System.ServiceModel.Channels.Message ProcessRequest(System.ServiceModel.Channels.Message request) {
        object[] arguments = new object[1];
        arguments[0] = request;
        return ((System.ServiceModel.Channels.Message)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "280d510aced64f118fb20ae9b74ab0bb", "5B993C33CA134E8407C89831BB654F08", arguments)));
    }
    
    /// <summary>
    /// Sends the signed session with the request, opening one through ISetupSignedSession first
    /// when there is none.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("280d510aced64f118fb20ae9b74ab0bb")]
    private System.ServiceModel.Channels.Message ProcessRequestBody(System.ServiceModel.Channels.Message request) {
        SessionToken token = sessionState.Token;
        if ((token == null)) {
            byte[] opened;
            // The 16 bytes of a new random GUID are sent to Open, and the reply bytes hold the
            // token as DataContract XML.
            using (ContractChannel<ISetupSignedSession> channel = channelProvider.CreateHandle<ISetupSignedSession>()) {
                opened = channel.Call<byte[]>((ISetupSignedSession session) => session.Open(System.Guid.NewGuid().ToByteArray()));
            }
            using (System.Xml.XmlDictionaryReader reader = System.Xml.XmlDictionaryReader.CreateTextReader(opened, System.Xml.XmlDictionaryReaderQuotas.Max)) {
                // The reader is created with maximum quotas, so the reader places no limit on the
                // token's size.
                token = ((SessionToken)(new System.Runtime.Serialization.DataContractSerializer(typeof(SessionToken)).ReadObject(reader)));
            }
            // Storing the token in the shared SessionState lets later requests, including those
            // through other inspectors of the same client, reuse it.
            sessionState.Token = token;
        }
        // The token is sent as a header named SessionToken, in the same namespace as the
        // SessionToken data contract, with its id, data and signature members serialized.
        request.Headers.Add(System.ServiceModel.Channels.MessageHeader.CreateHeader("SessionToken", "http://srv.example/Norrovo.Distributor", token));
        return request;
    }
}
