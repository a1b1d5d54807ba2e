/*
 * Holds the before and after execution callbacks and the client settings for signed calls. Call
 * passes a parameterless, object-returning handler on to CallCore and returns whatever CallCore
 * produces.
 */
using System;

namespace Norrovo.Distributor.Contracts.Client
{
    public partial class ClientServicesSigned
    {
        public readonly Action OnBeforeExecute;
        public readonly Action OnAfterExecute;
        public readonly ClientSettings Settings;

        public ClientServicesSigned(Action onBeforeExecute, Action onAfterExecute, ClientSettings settings)
        {
            OnBeforeExecute = onBeforeExecute;
            OnAfterExecute = onAfterExecute;
            Settings = settings;
        }

        internal object Call(CallHandler call)
        {
            return CallCore(call);
        }

        internal delegate object CallHandler();
    }
}
