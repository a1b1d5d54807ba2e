/*
 * Serializable pool identifier whose only member is its Name string.
 */
using System.Runtime.Serialization;

namespace Norrovo.Distributor.Contracts
{
    [DataContract(Namespace = "http://srv.example/Norrovo.Distributor")]
    public class PoolId
    {
        [DataMember]
        public string Name { get; set; }
    }
}
