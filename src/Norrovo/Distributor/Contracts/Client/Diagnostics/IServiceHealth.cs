/*
 * Service contract with one operation, IsHealthy, which returns a bool and may instead return a
 * MessageSignatureRejectedFault.
 */
using System.ServiceModel;

namespace Norrovo.Distributor.Contracts.Client.Diagnostics
{
    [ServiceContract(Namespace = "http://srv.example/Norrovo.Distributor")]
    public interface IServiceHealth
    {
        #region Operations

        [OperationContract]
        [FaultContract(typeof(MessageSignatureRejectedFault))]
        bool IsHealthy();

        #endregion // Operations
    }
}
