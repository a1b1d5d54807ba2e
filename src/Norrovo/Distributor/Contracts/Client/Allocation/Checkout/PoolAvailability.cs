using System;
using System.Runtime.Serialization;

namespace Norrovo.Distributor.Contracts.Client.Allocation.Checkout
{
    [DataContract(Namespace = "http://srv.example/Norrovo.Distributor")]
    public class PoolAvailability
    {
        [DataMember]
        public PoolId Id { get; set; }

        /// <summary>
        /// How long from now a checkout of the pool may last.
        /// </summary>
        [DataMember]
        public TimeSpan AvailableTimeSpan { get; set; }
    }
}
