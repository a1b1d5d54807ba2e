/*
 * Declares a WCF service contract whose single operation, ServiceVersion, takes no arguments and
 * returns a string.
 */
using System.ServiceModel;

namespace Norrovo.Distributor.Contracts.Client.Diagnostics
{
    [ServiceContract(Namespace = "http://srv.example/Norrovo.Distributor")]
    public interface IServiceVersion
    {
        #region Operations

        [OperationContract]
        string ServiceVersion();

        #endregion // Operations
    }
}
