/*
 * A ContractChannel whose calls run through a SessionOperationInvoker. On a rejected session, the
 * invoker clears the shared token, aborts and reopens this same channel, and runs the operation
 * once more.
 */
using System;

internal class SessionContractChannel<TContract> : ContractChannel<TContract> where TContract : class {
    private readonly SessionOperationInvoker invoker;
    
    internal SessionContractChannel(System.ServiceModel.ChannelFactory<TContract> factory, SessionState sessionState) : 
            base(factory) {
        invoker = new SessionOperationInvoker(Open, Abort, sessionState);
    }
    
    public override TResult Call<TResult>(Func<TContract, TResult> operation) {
        return ((TResult)(invoker.Invoke(() => Operate(operation))));
    }
}
