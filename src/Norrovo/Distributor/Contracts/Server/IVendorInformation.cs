/*
 * Declares a WCF service contract whose single operation, FormatVendorName, takes no arguments and
 * returns a string.
 */
using System.ServiceModel;

namespace Norrovo.Distributor.Contracts.Server
{
    [ServiceContract(Namespace = "http://srv.example/Norrovo.Distributor")]
    public interface IVendorInformation
    {
        #region Operations

        [OperationContract]
        string FormatVendorName();

        #endregion // Operations
    }
}
