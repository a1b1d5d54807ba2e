// Stand-in for the licence distributor (a real one is not available): what each operation answers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using Norrovo.Distributor.Contracts;
using Norrovo.Distributor.Contracts.Client.Allocation.Checkout;

namespace Jalvavel.Agent.Distributor.Server
{
    /// <summary>
    /// The operations, keyed "IContract/Operation", over the settings. Signed sessions live only as
    /// long as the process: the signing key is made at start-up. No operation ever grants a licence.
    /// </summary>
    public sealed class DistributorServices
    {
        private const string ProductKey = "8e734fcdcf5940e0adc50c993f397af5";
        private const string VersionKey = "55339e37d96c4e64b8a5e56b9b88d93b";

        private static readonly string[] SessionFreeContracts = { "IVendorInformation", "IServiceVersion", "ISetupSignedSession" };

        private readonly DistributorSettings settings;
        private readonly byte[] signingKey = RandomNumberGenerator.GetBytes(32);
        private readonly ConcurrentDictionary<string, bool> sessions = new ConcurrentDictionary<string, bool>();
        private readonly Dictionary<string, Func<object[], object>> operations;

        public DistributorServices(DistributorSettings settings)
        {
            this.settings = settings;
            operations = new Dictionary<string, Func<object[], object>>
            {
                { "IVendorInformation/FormatVendorName", args => settings.VendorName },
                { "IServiceVersion/ServiceVersion", args => settings.ServiceVersion },
                { "ISetupSignedSession/Open", args => Open((byte[])args[0]) },
                { "IServiceHealth/IsHealthy", args => settings.Healthy },
                { "IServiceInformation/PoolFeatures", args => PoolFeatures() },
                { "IBatchCheckout/AvailableCheckouts", args => AvailableCheckouts((IDictionary<string, byte[]>)args[0]) },
                { "IBatchCheckout/Checkout", args => throw Refused() },
                { "IBatchCheckout/Checkin", args => null },
                { "IFeatureAllocation/Acquire", args => throw Refused() },
                { "IFeatureAllocation/Relinquish", args => null },
                { "IBatchProductConfiguration/FetchProductConfiguration", args => throw Refused() },
            };
        }

        /// <summary>
        /// Whether the service of the contract exists at all (else its address answers 404).
        /// </summary>
        public bool Offers(string contractName)
        {
            return contractName != "IServiceVersion" || settings.ServiceVersion != null;
        }

        public bool NeedsSession(string contractName)
        {
            return !SessionFreeContracts.Contains(contractName);
        }

        public object Invoke(string contractName, string operationName, object[] args)
        {
            Func<object[], object> operation;
            if (!operations.TryGetValue(contractName + "/" + operationName, out operation))
            {
                throw new DistributorFault("The distributor does not serve " + contractName + "." + operationName + ".");
            }
            return operation(args);
        }

        /// <summary>
        /// Accepts a token that this process signed; anything else is the "session rejected" fault.
        /// </summary>
        public void CheckSession(SessionTokenShape token)
        {
            if (token == null || token.Id == null || !sessions.ContainsKey(token.Id) || token.Signature == null
                || !CryptographicOperations.FixedTimeEquals(Sign(token.Id, token.Data), token.Signature))
            {
                throw DistributorFault.SessionRejected();
            }
        }

        private byte[] Open(byte[] data)
        {
            string id = Guid.NewGuid().ToString("N");
            data = data ?? new byte[0];
            SessionTokenShape token = new SessionTokenShape(id, data, Sign(id, data));
            sessions[id] = true;
            using (MemoryStream stream = new MemoryStream())
            {
                new DataContractSerializer(typeof(SessionTokenShape)).WriteObject(stream, token);
                return stream.ToArray();
            }
        }

        private byte[] Sign(string id, byte[] data)
        {
            byte[] idBytes = Encoding.UTF8.GetBytes(id);
            return HMACSHA256.HashData(signingKey, idBytes.Concat(data ?? new byte[0]).ToArray());
        }

        private IDictionary<ProductId, string[][]> PoolFeatures()
        {
            Dictionary<ProductId, string[][]> features = new Dictionary<ProductId, string[][]>();
            foreach (IGrouping<Tuple<string, string>, PoolSettings> product in settings.Pools.GroupBy(pool => Tuple.Create(pool.Product, pool.Version)))
            {
                ProductId key = new ProductId { Name = product.Key.Item1, Version = product.Key.Item2 };
                features.Add(key, product.Select(pool => pool.Features ?? new string[0]).ToArray());
            }
            return features;
        }

        private PoolAvailability[] AvailableCheckouts(IDictionary<string, byte[]> license)
        {
            string product = Unmask(license, ProductKey);
            string version = Unmask(license, VersionKey);
            return settings.Pools
                .Where(pool => pool.Product == product && pool.Version == version)
                .Select(pool => new PoolAvailability { Id = new PoolId { Name = pool.Id }, AvailableTimeSpan = pool.AvailableTimeSpan })
                .ToArray();
        }

        /// <summary>
        /// A licence context value is masked: its first byte is the mask, the rest XOR the mask is
        /// UTF-8 text. Null when the key is missing.
        /// </summary>
        private static string Unmask(IDictionary<string, byte[]> license, string key)
        {
            byte[] value;
            if (license == null || !license.TryGetValue(key, out value) || value == null || value.Length == 0)
            {
                return null;
            }
            return Encoding.UTF8.GetString(value.Skip(1).Select(b => (byte)(b ^ value[0])).ToArray());
        }

        private static DistributorFault Refused()
        {
            return new DistributorFault("The distributor grants no licence to this client.");
        }
    }

    /// <summary>
    /// A SOAP fault to send back; SessionRejected ones carry the MessageSignatureRejectedFault detail.
    /// </summary>
    public sealed class DistributorFault : Exception
    {
        public DistributorFault(string message)
            : base(message)
        {
        }

        public bool IsSessionRejected { get; private set; }

        public static DistributorFault SessionRejected()
        {
            return new DistributorFault("The distributor does not accept this session.") { IsSessionRejected = true };
        }
    }
}
