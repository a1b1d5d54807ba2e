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
    
    internal delegate object Operation();
}
