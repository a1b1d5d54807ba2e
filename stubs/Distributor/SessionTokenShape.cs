// Stand-in for the licence distributor (a real one is not available): the signed session token.
using System.Runtime.Serialization;

namespace Jalvavel.Agent.Distributor.Server
{
    /// <summary>
    /// The wire shape of the client's SessionToken: same contract name, namespace and member names,
    /// so each side reads what the other writes.
    /// </summary>
    [DataContract(Name = "SessionToken", Namespace = SoapDispatcher.ContractNamespace)]
    public sealed class SessionTokenShape
    {
        [DataMember]
        private string id;

        [DataMember]
        private byte[] data;

        [DataMember]
        private byte[] signature;

        public SessionTokenShape(string id, byte[] data, byte[] signature)
        {
            this.id = id;
            this.data = data;
            this.signature = signature;
        }

        public string Id
        {
            get { return id; }
        }

        public byte[] Data
        {
            get { return data; }
        }

        public byte[] Signature
        {
            get { return signature; }
        }
    }
}
