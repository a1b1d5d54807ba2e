using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using Jalvavel.Agent.Distributor.DistributionCenter;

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
        return ((System.ServiceModel.Channels.Message)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "f2f206086d504277b2eb29b0378c00d6", "5B59B2D078E9393913663909D4FC55A3", arguments)));
    }
    
    public object BeforeSendRequest(ref System.ServiceModel.Channels.Message request, System.ServiceModel.IClientChannel channel) {
        request = ProcessRequest(request);
        return null;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private System.ServiceModel.Channels.Message ProcessRequest(System.ServiceModel.Channels.Message request) {
        object[] arguments = new object[1];
        arguments[0] = request;
        return ((System.ServiceModel.Channels.Message)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "280d510aced64f118fb20ae9b74ab0bb", "5B59B2D078E9393913663909D4FC55A3", arguments)));
    }
}
