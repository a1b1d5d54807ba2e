/*
 * Serializable feature identifier whose only member is its Name string.
 */
using System.Runtime.Serialization;

namespace Norrovo.Distributor.Contracts.Client.Allocation
{
    [DataContract(Namespace = "http://srv.example/Norrovo.Distributor")]
    public class FeatureId
    {
        [DataMember]
        public string Name { get; set; }
    }
}
