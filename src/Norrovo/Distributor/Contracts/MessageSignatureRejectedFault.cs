using System.Runtime.Serialization;

namespace Norrovo.Distributor.Contracts
{
    /// <summary>
    /// The distributor's answer to a request whose signed session it does not accept.
    /// </summary>
    [DataContract(Namespace = "http://srv.example/Norrovo.Distributor")]
    public class MessageSignatureRejectedFault
    {
    }
}
