using System.Collections.Generic;
using System.ServiceModel;

namespace Norrovo.Distributor.Contracts.Client.Allocation
{
    [ServiceContract(Namespace = "http://srv.example/Norrovo.Distributor")]
    public interface IFeatureAllocation
    {
        #region Operations

        /// <summary>
        /// Returns the serialized lease of the features granted to the licence context.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(MessageSignatureRejectedFault))]
        byte[] Acquire(IDictionary<string, byte[]> license, FeatureId[] features);

        [OperationContract]
        [FaultContract(typeof(MessageSignatureRejectedFault))]
        void Relinquish(IDictionary<string, byte[]> license);

        #endregion // Operations
    }
}
