/*
 * Talks to the distributor's batch checkout service through one DistributorEndpoint, which is kept
 * as an object in _channel. Create fills _channel, and every other member reads it back through
 * Endpoint, so instances must come from Create rather than the empty constructor. Each public
 * member boxes its arguments and passes them with an identifier to
 * PermutedExecutionServices.ExecuteMethod, then casts the result back. The private method tagged
 * with the same identifier holds the work. Checkout returns the bytes the service replies with,
 * and Checkin returns nothing.
 */
using System;
using System.Runtime.CompilerServices;
using Norrovo.Distributor.Contracts;
using Norrovo.Distributor.Contracts.Client.Allocation.Checkout;
using Jalvavel.Agent.Core.Execution;

#pragma warning disable SA1649 // ignore file does not match name warning
namespace Jalvavel.Agent.Distributor
#pragma warning restore SA1649
{
  internal sealed class BatchCheckout
  {
    private object _channel;

    public BatchCheckout()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static BatchCheckout Create(DistributorEndpoint endpoint)
    {
      var args = new object[] { endpoint };
      return (BatchCheckout)PermutedExecutionServices.ExecuteMethod(null, "1b57302c85b74bfeb1941e41b2680ad2", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    [PermutedMethod("1b57302c85b74bfeb1941e41b2680ad2")]
    private static BatchCheckout CreateBody(DistributorEndpoint endpoint)
    {
      // Endpoint's cast is the only typed access to this field, so any value other than an
      // endpoint would fail at that cast.
      return new BatchCheckout { _channel = endpoint };
    }

    private DistributorEndpoint Endpoint => (DistributorEndpoint)_channel;

    public Uri Address
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        var args = new object[] { };
        return (Uri)PermutedExecutionServices.ExecuteMethod(this, "f8f2f253022443ecb6539d0a547f6f5c", "5B993C33CA134E8407C89831BB654F08", args, null, null);
      }
    }

    [PermutedMethod("f8f2f253022443ecb6539d0a547f6f5c")]
    private Uri GetAddressBody()
    {
      return Endpoint.Uri;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public byte[] Checkout(LicenseContext license, PoolId id, DateTime validFrom, TimeSpan forTimeSpan)
    {
      var args = new object[] { license, id, validFrom, forTimeSpan };
      return (byte[])PermutedExecutionServices.ExecuteMethod(this, "8649527d8af8477bb92df68785e7ee51", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    [PermutedMethod("8649527d8af8477bb92df68785e7ee51")]
    private byte[] CheckoutBody(LicenseContext license, PoolId id, DateTime validFrom, TimeSpan forTimeSpan)
    {
      // The licence travels as its registration message, and validFrom with forTimeSpan gives the
      // requested span. Call hands back the service's reply bytes unchanged.
      return Endpoint.Service<IBatchCheckout>().Call(service => service.Checkout(license.ToRegistrationMessage(), id, validFrom, forTimeSpan));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Checkin(LicenseContext license)
    {
      var args = new object[] { license };
      PermutedExecutionServices.ExecuteMethod(this, "c44505ca914a4c7588f7a790ae3bbb0c", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    [PermutedMethod("c44505ca914a4c7588f7a790ae3bbb0c")]
    private void CheckinBody(LicenseContext license)
    {
      // Run takes a call that has no result, because checkin yields nothing to return.
      Endpoint.Service<IBatchCheckout>().Run(service => service.Checkin(license.ToRegistrationMessage()));
    }
  }
}
