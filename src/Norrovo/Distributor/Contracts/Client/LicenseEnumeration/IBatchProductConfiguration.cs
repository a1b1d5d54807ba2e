/*
 * Declares a WCF service contract that, given a ProductId, returns that product's configuration as
 * raw bytes.
 */
using System.ServiceModel;

namespace Norrovo.Distributor.Contracts.Client.LicenseEnumeration
{
    [ServiceContract(Namespace = "http://srv.example/Norrovo.Distributor")]
    public interface IBatchProductConfiguration
    {
        #region Operations

        /// <summary>
        /// A failure can reach callers as a typed MessageSignatureRejectedFault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(MessageSignatureRejectedFault))]
        byte[] FetchProductConfiguration(ProductId productId);

        #endregion // Operations
    }
}
