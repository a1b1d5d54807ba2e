/*
 * Declares a WCF service contract whose single operation, Open, takes a byte array and returns a
 * byte array.
 */
using System.ServiceModel;

namespace Norrovo.Distributor.Contracts.Client
{
    [ServiceContract(Namespace = "http://srv.example/Norrovo.Distributor")]
    public interface ISetupSignedSession
    {
        #region Operations

        [OperationContract]
        byte[] Open(byte[] @object);

        #endregion // Operations
    }
}
