using System.Collections.Generic;
using System.ServiceModel;

namespace Norrovo.Distributor.Contracts.Client.Diagnostics
{
    [ServiceContract(Namespace = "http://srv.example/Norrovo.Distributor")]
    public interface IServiceInformation
    {
        #region Operations

        /// <summary>
        /// The feature sets of each pool, keyed by the pool's product.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(MessageSignatureRejectedFault))]
        IDictionary<ProductId, string[][]> PoolFeatures();

        #endregion // Operations
    }
}
