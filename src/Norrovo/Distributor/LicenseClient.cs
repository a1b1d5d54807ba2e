/*
 * Licensing types that keep their collaborators in public fields and route most operations through
 * PermutedExecutionServices.ExecuteMethod. Each call passes the instance, or null for the static
 * Create, along with an identifier and the call's arguments boxed into an object array, then casts
 * the returned object to the declared type. LicenseVerifier can only be built through Create,
 * which stores the license. LicenseValidator combines the verifier's two checks, and ResourcePair
 * holds two plain objects. LicenseClient ties a validator, a request builder and a resource
 * envelope together, and its Invalidated event's add and remove go through the same dispatcher.
 */
using System;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;

namespace Norrovo.Distributor
{
    public sealed class LicenseRequestBuilder
    {
        public object Owner;
        public object Settings;
        public object Cache;
        public object Channel;
        public object Context;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseRequest CreateRequest(string productName)
        {
            // The returned object is cast to LicenseRequest, so a result of any other type throws
            // InvalidCastException here.
            return (LicenseRequest)PermutedExecutionServices.ExecuteMethod(this, "a07775dad24e46fe80abdf8defc4b4d8", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { productName }, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResourcePair CreateResources()
        {
            return (ResourcePair)PermutedExecutionServices.ExecuteMethod(this, "4c4fb74b56ea49468da9eaf537577878", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0], null, null);
        }
    }

    public sealed class LicenseVerifier
    {
        public object License;

        /// <summary>
        /// Private constructor: Create is the only way to get an instance, and it sets License from
        /// the given ProductLicense.
        /// </summary>
        private LicenseVerifier()
        {
        }

        public static LicenseVerifier Create(ProductLicense license)
        {
            return new LicenseVerifier { License = license };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VerifyFor(byte[] data, string name)
        {
            return (bool)PermutedExecutionServices.ExecuteMethod(this, "014f6814cfc1469e9938693be632cf04", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { data, name }, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VerifyIntegrity(byte[] data)
        {
            return (bool)PermutedExecutionServices.ExecuteMethod(this, "e2d2ac0466614e6e9a5181e386ca0935", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { data }, null, null);
        }
    }

    public sealed class ResourcePair
    {
        public object First;
        public object Second;
    }

    public sealed class LicenseClient
    {
        public LicenseValidator Validator;
        public LicenseRequestBuilder RequestBuilder;
        public LicenseClientResourceEnvelope ResourceEnvelope;

        /// <summary>
        /// Add and remove pass the handler itself as the sole argument; this class declares no
        /// backing delegate field.
        /// </summary>
        public event EventHandler<EventArgs> Invalidated {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add {
                PermutedExecutionServices.ExecuteMethod(this, "9ad8f68d4eb640e09e1052e2bd3d0836", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { value }, null, null);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove {
                PermutedExecutionServices.ExecuteMethod(this, "b53fc9cfb57d4e23b3505fd27c5f8bc4", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { value }, null, null);
            }
        }
    }

    public sealed class LicenseValidator
    {
        public LicenseVerifier Verifier;

        /// <summary>
        /// Verifier must be set first, or this throws NullReferenceException. The &amp;&amp;
        /// short-circuits, so VerifyIntegrity runs only when VerifyFor returns true.
        /// </summary>
        public bool IsValid(byte[] data, string name)
        {
            return Verifier.VerifyFor(data, name) && Verifier.VerifyIntegrity(data);
        }
    }

    public sealed class DistributorClient
    {
        public object Connection;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DistributorClient Create(DistributorSettings settings)
        {
            // Static factory, so null is passed in place of an instance.
            return (DistributorClient)PermutedExecutionServices.ExecuteMethod(null, "f93c3b392a8447f69dae56590b92df1d", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { settings }, null, null);
        }

        public Uri ServiceUri {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Uri)PermutedExecutionServices.ExecuteMethod(this, "dfb606a0cf234f6fa95c5e123a87d098", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0], null, null); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Renew(ProductLicense license)
        {
            return (byte[])PermutedExecutionServices.ExecuteMethod(this, "f3053a9405624041ba9631cf9b1f2ef8", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { license }, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Relinquish(ProductLicense license)
        {
            PermutedExecutionServices.ExecuteMethod(this, "f4960495d8804c4e818d1804719c1252", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { license }, null, null);
        }

        /// <summary>
        /// The features array goes into the argument array as a single element, not spread out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Acquire(ProductLicense license, string[] features)
        {
            return (byte[])PermutedExecutionServices.ExecuteMethod(this, "63b1fa8940984f3ca37c090634098573", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { license, features }, null, null);
        }
    }
}
