/*
 * WCF service contract for checking features out of a distributor's pools: list what is available,
 * check out a pool from a start time for a time span, and check back in. Each operation takes the
 * licence as a dictionary of named byte arrays and declares MessageSignatureRejectedFault as a
 * possible fault.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Norrovo.Distributor.Contracts.Client.Allocation.Checkout
{
    [ServiceContract(Namespace = "http://srv.example/Norrovo.Distributor")]
    public interface IBatchCheckout
    {
        #region Operations

        [OperationContract]
        [FaultContract(typeof(MessageSignatureRejectedFault))]
        PoolAvailability[] AvailableCheckouts(IDictionary<string, byte[]> license);

        /// <summary>
        /// Returns the serialized lease of the checkout.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(MessageSignatureRejectedFault))]
        byte[] Checkout(IDictionary<string, byte[]> license, PoolId pool, DateTime validFrom, TimeSpan forTimeSpan);

        [OperationContract]
        [FaultContract(typeof(MessageSignatureRejectedFault))]
        void Checkin(IDictionary<string, byte[]> license);

        #endregion // Operations
    }
}
