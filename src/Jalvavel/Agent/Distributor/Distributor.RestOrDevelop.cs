/*
 * Declares client-side types for a license distributor: a composition-exported factory, a checkout
 * context, small adapters that present delegates as checkout interfaces, two request types, a
 * product-id helper, a key loader, a time buffer, a signature holder, an activation key and a
 * cached proxy factory. Many methods have no body of their own beyond passing their receiver, two
 * fixed identifier strings and their arguments as an object array to
 * PermutedExecutionServices.ExecuteMethod, then casting the returned object to the declared type.
 * The adapters get all their behaviour from delegates given to their constructors, and RespondTo
 * wraps any request failure together with the endpoint's base address.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Composition;
using System.Runtime.CompilerServices;
using System.Threading;
using Norrovo.Distributor.Contracts;
using Norrovo.Distributor.Contracts.Client.Allocation;
using Norrovo.Distributor.Contracts.Client.Allocation.Checkout;
using Norrovo.Distributor.Contracts.Client.LicenseEnumeration;
using Jalvavel.Agent.Internal;
using Jalvavel.Agent.Storage.Internal;
namespace Jalvavel.Agent.Distributor
{
    /// <summary>
    /// Exported through System.Composition (MEF), so a container builds it through the constructor
    /// marked as importing.
    /// </summary>
    [Export]
    internal class DistributorFactory
    {
        readonly object licenseCacheParameters;
        /// <summary>
        /// AllowDefault lets composition succeed with no export under the contract name "dc"; the
        /// parameter is then null and the field keeps that null.
        /// </summary>
        [ImportingConstructor]
        public DistributorFactory([Import("dc", AllowDefault = true)] object persistentLicenseKeyRing)
        {
            this.licenseCacheParameters = persistentLicenseKeyRing;
        }
    }
}
namespace Jalvavel.Agent.Distributor
{
    using Jalvavel.Agent.Core.Execution;

    /// <summary>
    /// Implements ICheckoutContext: lists the checkouts that are available now and reports the
    /// current one. TryGetCurrent's result depends wholly on Current().
    /// </summary>
    internal sealed class SingleThreadedCheckoutContext : ICheckoutContext, IHideObjectMembers
    {
        private Func<DownloadLicenseKeys> downloadLicenseKeysFactory;
        private Func<QueryLicense> queryLicenseFactory;
        private object proxyFactory;
        private object downloadLicenseKeys;
        private CheckoutStore checkoutStore;
        private object checkedOut;

        /// <summary>
        /// Only code inside this type can call this constructor, and it sets no field, so every
        /// field starts as null.
        /// </summary>
        private SingleThreadedCheckoutContext()
        {
        }

        /// <summary>
        /// NoInlining keeps this method as its own call frame. Its result is whatever ExecuteMethod
        /// returns, cast to IAvailableCheckout[]; a result of another type throws
        /// InvalidCastException at this cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IAvailableCheckout[] ICheckoutContext.AvailableNow()
        {
            return (IAvailableCheckout[])PermutedExecutionServices.ExecuteMethod(
                this, "2f958c3080934159a825a14f54b2b44d", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[0], null, null);
        }

        /// <summary>
        /// Returns dateTime + offset, capped at DateTime.MaxValue instead of throwing. Example:
        /// dateTime = MaxValue minus 1 day, offset = 2 days, so buffer = 1 day, the offset becomes
        /// 1 day and the result is exactly MaxValue.
        /// </summary>
        private static DateTime Min(DateTime dateTime, TimeSpan offset)
        {
            // This is the largest span that can still be added; it is never negative, because no
            // DateTime exceeds MaxValue.
            var buffer = DateTime.MaxValue - dateTime;
            // A negative offset is always smaller than buffer and passes through unchanged, so it
            // can still fall below DateTime.MinValue and throw ArgumentOutOfRangeException.
            var safeOffset = offset > buffer ? buffer : offset;
            return dateTime + safeOffset;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private PoolAvailability[] Availability(DownloadLicenseKeys downloadLicenseKeys2)
        {
            return (PoolAvailability[])PermutedExecutionServices.ExecuteMethod(
                this, "cfc1d4753af2f27b8cdc807ab5d9211b", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[] { downloadLicenseKeys2 }, null, null);
        }

        /// <summary>
        /// Returns true only when Current() gives a non-null checkout; otherwise the out parameter
        /// is null and the result is false.
        /// </summary>
        bool ICheckoutContext.TryGetCurrent(out ICheckout checkout)
        {
            checkout = Current();
            return checkout != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ICheckout Current()
        {
            return (ICheckout)PermutedExecutionServices.ExecuteMethod(
                this, "86e78ba0636547aaad063cc8cdf4499b", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[0], null, null);
        }

        /// <summary>
        /// Its (string, DateTime) signature matches the Action&lt;string, DateTime&gt; that
        /// AvailableCheckout takes, so it can serve as that delegate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Acquire(string key, DateTime until)
        {
            PermutedExecutionServices.ExecuteMethod(
                this, "80511623aa3044d2a2686dfeb9f6aea5", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[] { key, until }, null, null);
        }
        /// <summary>
        /// Never returns normally. The exception carries e.BaseAddress, whose getter goes through
        /// ExecuteMethod; if that getter throws, its exception escapes in place of this one.
        /// </summary>
        private static void ThrowAsResponseException(DownloadLicenseKeys e)
        {
            throw new DistributorIntegrityException(e.BaseAddress);
        }

        /// <summary>
        /// Wraps the action in a Func so that the generic overload does the error wrapping in one
        /// place for both forms.
        /// </summary>
        private static void RespondTo(DownloadLicenseKeys z, Action<DownloadLicenseKeys> a)
        {
            RespondTo(z, (Func<DownloadLicenseKeys, int>)(q =>
            {
                a(q);
                // This value exists only to satisfy the Func type and is thrown away by the
                // caller.
                return 42;
            }));
        }

        /// <summary>
        /// Runs the request delegate and turns any exception from it into a
        /// DistributorRequestException that keeps the original as its inner exception and records
        /// the request's base address.
        /// </summary>
        private static A RespondTo<A>(DownloadLicenseKeys q, Func<DownloadLicenseKeys, A> a)
        {
            try
            {
                return a(q);
            }
            catch (Exception e)
            {
                // q.BaseAddress is read only after the failure; if that read throws too, its
                // exception replaces this wrapper.
                throw new DistributorRequestException(e, q.BaseAddress);
            }
        }
        /// <summary>
        /// Same wrapping as the overload above, for QueryLicense requests; the two differ only in
        /// parameter type.
        /// </summary>
        private static A RespondTo<A>(QueryLicense q, Func<QueryLicense, A> a)
        {
            try
            {
                return a(q);
            }
            catch (Exception e)
            {
                throw new DistributorRequestException(e, q.BaseAddress);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CleanUp()
        {
            PermutedExecutionServices.ExecuteMethod(
                this, "17462b86eaaf4078ae1d3043c7931f72", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[0], null, null);
        }

        /// <summary>
        /// Explicit implementation that returns the runtime type from object.GetType; since the
        /// class is sealed, this is always SingleThreadedCheckoutContext.
        /// </summary>
        Type IHideObjectMembers.GetType()
        {
            return base.GetType();
        }
    }

    /// <summary>
    /// Adapts three delegates to ICheckout. It stores nothing but the delegates, so each property
    /// read reflects whatever the delegates return at that moment.
    /// </summary>
    internal sealed class CurrentCheckout : ICheckout, IHideObjectMembers
    {
        private readonly Func<ISet<string>> features;
        private readonly Func<DateTime> validUntil;
        private readonly Action relinquish;

        public CurrentCheckout(Func<ISet<string>> features, Func<DateTime> validUntil, Action relinquish)
        {
            this.features = features;
            this.validUntil = validUntil;
            this.relinquish = relinquish;
        }

        ISet<string> ICheckout.Features
        {
            // Calls the delegate on every read, so two reads may return different sets; a null
            // delegate throws NullReferenceException here rather than in the constructor.
            get { return features(); }
        }

        DateTime ICheckout.ValidUntil
        {
            get { return validUntil(); }
        }

        void ICheckout.Relinquish()
        {
            relinquish();
        }

        Type IHideObjectMembers.GetType()
        {
            return base.GetType();
        }
    }
    /// <summary>
    /// Adapts an id, an end time and an acquire delegate to IAvailableCheckout; the id and end time
    /// are fixed at construction.
    /// </summary>
    internal sealed class AvailableCheckout : IAvailableCheckout, IHideObjectMembers
    {
        private readonly string id;
        private readonly DateTime availableUntil;
        private readonly Action<string, DateTime> acquire;

        public AvailableCheckout(string id, DateTime availableUntil, Action<string, DateTime> acquire)
        {
            this.acquire = acquire;
            this.id = id;
            this.availableUntil = availableUntil;
        }

        void IAvailableCheckout.Acquire(DateTime until)
        {
            // Passes this checkout's stored id with the caller's end time. The stored
            // availableUntil is not used here, so nothing on this path compares until with it.
            acquire(id, until);
        }

        DateTime IAvailableCheckout.AvailableUntil
        {
            get { return availableUntil; }
        }

        string IAvailableCheckout.Id
        {
            get { return id; }
        }

        Type IHideObjectMembers.GetType()
        {
            return base.GetType();
        }
    }
    /// <summary>
    /// Request object for one distributor endpoint; every member except the constructor goes
    /// through ExecuteMethod.
    /// </summary>
    internal sealed class DownloadLicenseKeys
    {
        object serviceFactory;

        /// <summary>
        /// Static, so ExecuteMethod receives null as the receiver and the endpoint as its only
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DownloadLicenseKeys Create(DistributorEndpoint endpoint)
        {
            return (DownloadLicenseKeys)PermutedExecutionServices.ExecuteMethod(
                null, "8860ad0e52d3476595b37648b5ceb8cc", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[] { endpoint }, null, null);
        }

        public Uri BaseAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Uri)PermutedExecutionServices.ExecuteMethod(
                    this, "e8d34e4627164905aec05e1dd9014bc0", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[0], null, null);
            }
        }
        /// <summary>
        /// The four arguments are packed in this fixed order; ExecuteMethod gets them positionally,
        /// not by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Checkout(
            ServiceFactory serviceFactory,
            PoolId poolId,
            DateTime validUntilUtc,
            TimeSpan validityOffset)
        {
            return (byte[])PermutedExecutionServices.ExecuteMethod(
                this, "e68b4f1e3d3746af9d3665dac8293041", "AA3D73C4215BEBAFC9CF14B7B8322772",
                new object[] { serviceFactory, poolId, validUntilUtc, validityOffset }, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Relinquish(ServiceFactory serviceFactory)
        {
            PermutedExecutionServices.ExecuteMethod(
                this, "d25e6dde993e4eae88b3d008cc63fdd1", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[] { serviceFactory }, null, null);
        }
        public DownloadLicenseKeys()
        {
        }
    }

    /// <summary>
    /// Request object with the same shape as DownloadLicenseKeys: an endpoint-based Create, a
    /// BaseAddress and request methods, including Relinquish.
    /// </summary>
    internal sealed class QueryLicense
    {
        object serviceFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static QueryLicense Create(DistributorEndpoint endpoint)
        {
            return (QueryLicense)PermutedExecutionServices.ExecuteMethod(
                null, "8701b39d914946e6a2f352be638f52b5", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[] { endpoint }, null, null);
        }

        public Uri BaseAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Uri)PermutedExecutionServices.ExecuteMethod(
                    this, "930ca4458bd74bc68fdc683526cb1ca2", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[0], null, null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Renew(ServiceFactory serviceFactory)
        {
            return (byte[])PermutedExecutionServices.ExecuteMethod(
                this, "cac173fa8e33466eb021359382852eb3", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[] { serviceFactory }, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Relinquish(ServiceFactory serviceFactory)
        {
            PermutedExecutionServices.ExecuteMethod(
                this, "d07ba8503685417e9328b5828ff4943b", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[] { serviceFactory }, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Acquire(ServiceFactory serviceFactory, string[] features)
        {
            return (byte[])PermutedExecutionServices.ExecuteMethod(
                this, "14c1df3f2a304d458b6ecbf59cf306f2", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[] { serviceFactory, features }, null, null);
        }

        public QueryLicense()
        {
        }
    }

    internal static class ServiceModelExtensions
    {
        /// <summary>
        /// Copies the second and third components of the ServiceFactory's ProductId tuple into Name
        /// and Version; the first component is not carried over.
        /// </summary>
        internal static ProductId ToProductId(this ServiceFactory serviceFactory)
        {
            var components = serviceFactory.ProductId;
            return new ProductId
            {
                Name = components.Item2,
                Version = components.Item3
            };
        }
    }
    /// <summary>
    /// Holds only fields and a private constructor that sets none of them, so nothing here reads or
    /// assigns them.
    /// </summary>
    internal sealed class MachinePublicKeyLoader
    {
        private Signature signature;
        private Func<UniqueIdLicenseContext> persistentLicenseContextFactory;

        private MachinePublicKeyLoader()
        {
        }
    }
    /// <summary>
    /// Its three bounds are object-typed fields that no code here reads; BufferSpan, TryFinalize
    /// and Serialize each take their result from ExecuteMethod.
    /// </summary>
    internal sealed class RemainingCheckoutTimeBuffer
    {
        private object lowerBound;
        private object upperBound;
        private object lastCheck;

        private RemainingCheckoutTimeBuffer()
        {
        }

        public TimeSpan BufferSpan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (TimeSpan)PermutedExecutionServices.ExecuteMethod(
                    this, "c217543b153b409886105a7055d589f6", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[0], null, null);
            }
        }
        /// <summary>
        /// Returns ExecuteMethod's result cast to bool; a null result makes the unboxing cast throw
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryFinalize(byte[] data)
        {
            return (bool)PermutedExecutionServices.ExecuteMethod(
                this, "34352a244e084cb288583afb53e339ce", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[] { data }, null, null);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Serialize()
        {
            return (byte[])PermutedExecutionServices.ExecuteMethod(
                this, "f4a7d24fcfc348cd9eb4d0331fbf8da5", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[0], null, null);
        }
    }
    /// <summary>
    /// Keeps two byte arrays and two events; both events use the same lock-free add/remove pattern.
    /// </summary>
    internal sealed class Signature
    {
        private byte[] valid;
        private byte[] invalid;
        private EventHandler<EventArgs> onSignedWithValidKeyChanged;
        private EventHandler<EventArgs> onSignedWithInvalidKeyChanged;

        private Signature()
        {
        }

        public event EventHandler<EventArgs> OnSignedWithValidKeyChanged
        {
            add
            {
                // Lock-free add: take a snapshot, build a combined list from it, and publish that
                // list only if the field still holds the snapshot.
                EventHandler<EventArgs> first = onSignedWithValidKeyChanged;
                EventHandler<EventArgs> second;
                do
                {
                    second = first;
                    EventHandler<EventArgs> subscribers = (EventHandler<EventArgs>)Delegate.Combine(second, value);
                    // CompareExchange returns the value it found; if another thread changed the
                    // field in between, that value differs from second, so the loop retries with
                    // it and no concurrent subscription is lost.
                    first = Interlocked.CompareExchange(ref onSignedWithValidKeyChanged, subscribers, second);
                }
                while (first != second);
            }
            remove
            {
                EventHandler<EventArgs> first = onSignedWithValidKeyChanged;
                EventHandler<EventArgs> second;
                do
                {
                    second = first;
                    // Delegate.Remove yields null when the last handler goes, and returns the list
                    // unchanged if value was never subscribed.
                    EventHandler<EventArgs> subscribers = (EventHandler<EventArgs>)Delegate.Remove(second, value);
                    first = Interlocked.CompareExchange(ref onSignedWithValidKeyChanged, subscribers, second);
                }
                while (first != second);
            }
        }
        /// <summary>
        /// Same compare-and-swap loop as OnSignedWithValidKeyChanged, applied to the invalid-key
        /// handler field.
        /// </summary>
        public event EventHandler<EventArgs> OnSignedWithInvalidKeyChanged
        {
            add
            {
                EventHandler<EventArgs> first = onSignedWithInvalidKeyChanged;
                EventHandler<EventArgs> second;
                do
                {
                    second = first;
                    EventHandler<EventArgs> subscribers = (EventHandler<EventArgs>)Delegate.Combine(second, value);
                    first = Interlocked.CompareExchange(ref onSignedWithInvalidKeyChanged, subscribers, second);
                }
                while (first != second);
            }
            remove
            {
                EventHandler<EventArgs> first = onSignedWithInvalidKeyChanged;
                EventHandler<EventArgs> second;
                do
                {
                    second = first;
                    EventHandler<EventArgs> subscribers = (EventHandler<EventArgs>)Delegate.Remove(second, value);
                    first = Interlocked.CompareExchange(ref onSignedWithInvalidKeyChanged, subscribers, second);
                }
                while (first != second);
            }
        }
    }

    internal sealed partial class ActivationKey : IActivationKey
    {
        private object queryLicense;
        private object serviceFactory;
        private object context;
        private object featureName;

        private ActivationKey()
        {
        }
        /// <summary>
        /// The caller supplies a validate callback taking a byte array and a string; both the
        /// callback's use and the Tuple returned come from ExecuteMethod.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Tuple<bool, object> IActivationKey.GetActivationKey(Func<byte[], string, bool> validate)
        {
            return (Tuple<bool, object>)PermutedExecutionServices.ExecuteMethod(
                this, "a947343e7ad84e63a68c8db26bdaf43b", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[] { validate }, null, null);
        }

        /// <summary>
        /// Private, so only ActivationKey itself can ask for this byte array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] DefaultKey()
        {
            return (byte[])PermutedExecutionServices.ExecuteMethod(
                this, "f3b728849210420e80dba37b7f939eb2", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[0], null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] OldDefaultKey()
        {
            return (byte[])PermutedExecutionServices.ExecuteMethod(
                this, "bb63e510480d4b97a7e9dafd45f4e740", "AA3D73C4215BEBAFC9CF14B7B8322772", new object[0], null, null);
        }
    }
}

namespace Jalvavel.Agent.Distributor
{
    namespace ClientVersion
    {
        using Jalvavel.Agent.Core.Execution;

        /// <summary>
        /// Builds DistributorProxies and keeps them in a thread-safe cache; instances come only
        /// from the static Create, since the constructor is private.
        /// </summary>
        internal sealed class ProxyFactory
        {
            /// <summary>
            /// Tuple keys compare by their components, so two keys with equal address and equal
            /// second item share a single cache entry.
            /// </summary>
            private ConcurrentDictionary<Tuple<DistributorAddress, object>,
                DistributorProxies> cache;

            private Func<Tuple<DistributorAddress, object>, Func<IInternalConfigurationStore>,
                DistributorProxies> function;

            private bool created;

            private ProxyFactory()
            {
            }

            /// <summary>
            /// The checkout-store factory needs a configuration-store factory before it yields a
            /// CheckoutStore, unlike the ready Func&lt;CheckoutStore&gt; that the private Create
            /// takes.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static ProxyFactory Create(
                ProxyConfiguration configuration,
                Func<QueryLicense> queryLicenseFactory,
                Func<Func<IInternalConfigurationStore>, CheckoutStore> checkoutStoreFactory)
            {
                return (ProxyFactory)PermutedExecutionServices.ExecuteMethod(
                    null, "221540c475014406918c423ee2219de6", "AA3D73C4215BEBAFC9CF14B7B8322772",
                    new object[] { configuration, queryLicenseFactory, checkoutStoreFactory }, null, null);
            }

            /// <summary>
            /// Overload with the same name as the public Create; it differs in parameters and
            /// returns DistributorProxies for a single cache key.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static DistributorProxies Create(
                Func<QueryLicense> queryLicenseFactory,
                Tuple<DistributorAddress, object> key,
                Func<CheckoutStore> checkoutStoreFactory,
                ProxyConfiguration configuration)
            {
                return (DistributorProxies)PermutedExecutionServices.ExecuteMethod(
                    null, "e83c31b556d345d9896c6aa4840af035", "AA3D73C4215BEBAFC9CF14B7B8322772",
                    new object[] { queryLicenseFactory, key, checkoutStoreFactory, configuration }, null, null);
            }
        }
    }
}
