/*
 * Types for license-server notifications and reattempt state. LicenseClientResource is an
 * IObservable whose Subscribe goes through PermutedExecutionServices.ExecuteMethod and returns the
 * IDisposable that call yields; it also exposes a public concurrent dictionary of observers used
 * as a set. LicenseClientResourceEnvelope groups a connection, a CountdownEvent, a Timer, an
 * offline allowance and the resource, and routes its two handlers and its event accessors through
 * the same dispatcher. AsProductId maps a ProductLicense identity tuple to a ProductId.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading;
using Jalvavel.Agent.Core.Execution;

namespace Norrovo.Distributor
{
    /// <summary>
    /// An observable source of the license client's resource notifications.
    /// </summary>
    public sealed class LicenseClientResource : IObservable<object>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDisposable Subscribe(IObserver<object> observer)
        {
            return (IDisposable)PermutedExecutionServices.ExecuteMethod(this, "ca8c2991a6704eb5bcba6064448ec91e", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { observer }, null, null);
        }

        /// <summary>
        /// The observers are the keys and the byte value carries nothing; ConcurrentDictionary lets
        /// threads add and remove entries without an outer lock.
        /// </summary>
        public readonly ConcurrentDictionary<IObserver<object>, byte> Observers = new ConcurrentDictionary<IObserver<object>, byte>();
    }


    /// <summary>
    /// Holds the state used to reattempt contact with the license server.
    /// </summary>
    public sealed class LicenseClientResourceEnvelope
    {
        public LicenseServerConnection Connection;
        public CountdownEvent ReattemptLocks;
        public Timer ReattemptUnlockTimer;
        public OfflineAllowance Allowance;
        public LicenseClientResource ClientResource;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnMaximumOfflineDaysCheckBarrier(object sender, EventArgs e)
        {
            PermutedExecutionServices.ExecuteMethod(this, "f4247b1146f34634988fdf4cf56253b1", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { sender, e }, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnReattemptUnlock(object state)
        {
            PermutedExecutionServices.ExecuteMethod(this, "380d4d9da4884602bada739acfd8ff50", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { state }, null, null);
        }

        public event EventHandler<EventArgs> MaximumOfflineDaysCheckBarrier {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add {
                PermutedExecutionServices.ExecuteMethod(this, "5f8c89ca637340618ff1dc3a963cbd3b", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { value }, null, null);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove {
                PermutedExecutionServices.ExecuteMethod(this, "175077da4fbb47a8a183b3dc540e9f4d", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { value }, null, null);
            }
        }
    }


    internal static class SecurityExtensionsNS2Remote
    {
        internal static Contracts.ProductId AsProductId(this ProductLicense that)
        {
            // Item1 of the identity is not used; Item2 becomes the product name and Item3 the
            // version. A null ProductIdentity throws NullReferenceException.
            Tuple<string, string, string> identity = that.ProductIdentity;
            return new Contracts.ProductId {
                                               Name = identity.Item2,
                                               Version = identity.Item3
                                           };
        }
    }
}
