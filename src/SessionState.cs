/// <summary>
/// Holds the one session token that is shared by the client, its inspectors and its invokers; null
/// means no session is open, and the next request opens one. The Token getter and setter go through
/// ExecuteMethod to GetTokenBody and SetTokenBody. Those bodies use Volatile reads and writes, so a
/// token set on one thread is seen by other threads without a lock.
/// </summary>
internal class SessionState {
    private SessionToken token;
    
    internal SessionToken Token {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            object[] arguments = new object[0];
            return ((SessionToken)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "b77890d8f85545c39d4378e492b351b3", "5B993C33CA134E8407C89831BB654F08", arguments)));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set {
            object[] arguments = new object[1];
            arguments[0] = value;
            Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "7bb747ee1f6f4dc5a663072451661db0", "5B993C33CA134E8407C89831BB654F08", arguments);
        }
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("b77890d8f85545c39d4378e492b351b3")]
    private SessionToken GetTokenBody() {
        return System.Threading.Volatile.Read(ref token);
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("7bb747ee1f6f4dc5a663072451661db0")]
    private void SetTokenBody(SessionToken value) {
        System.Threading.Volatile.Write(ref token, value);
    }
}
