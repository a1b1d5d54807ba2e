using System;

internal partial class SessionOperationInvoker {
    private readonly System.Action reopen;
    
    private readonly System.Action abort;
    
    private readonly SessionState sessionState;
    
    public SessionOperationInvoker(System.Action reopen, System.Action abort, SessionState sessionState) {
        this.reopen = reopen;
        this.abort = abort;
        this.sessionState = sessionState;
    }
    
    internal object Invoke(SessionOperationInvoker.Operation operation) {
        return InvokeWithSession(operation);
    }
    
    /// <summary>
    /// Runs the operation; when the distributor rejects the session, the session is dropped and the
    /// operation runs once more on a reopened channel, which opens a new session.
    /// </summary>
    private object InvokeWithSession(SessionOperationInvoker.Operation operation) {
        try {
            return operation();
        }
        catch (System.ServiceModel.FaultException<Norrovo.Distributor.Contracts.MessageSignatureRejectedFault>) {
            sessionState.Token = null;
            abort();
            reopen();
            return operation();
        }
    }
    
    internal delegate object Operation();
}
