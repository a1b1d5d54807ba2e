/*
 * Serializable product identifier made of Name and Version strings, both sent as data members.
 */
using System.Runtime.Serialization;

namespace Norrovo.Distributor.Contracts
{
    [DataContract(Namespace = "http://srv.example/Norrovo.Distributor")]
    public class ProductId
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Version { get; set; }
    }
}
