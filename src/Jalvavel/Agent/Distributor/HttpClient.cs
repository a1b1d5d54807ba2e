/*
 * Talks to the distributor's feature allocation and product configuration services through one
 * DistributorEndpoint, which Create stores in _channel. FetchConfiguration sends the licence's
 * ProductId, while Acquire and Relinquish send the licence's registration message to the feature
 * allocation service. Each public member boxes its arguments and hands them with an identifier to
 * PermutedExecutionServices.ExecuteMethod. The private body tagged with the same identifier holds
 * the call. The public constructor leaves no endpoint, so instances are meant to come from Create.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Norrovo.Distributor.Contracts.Client.Allocation;
using Norrovo.Distributor.Contracts.Client.LicenseEnumeration;
using Jalvavel.Agent.Core.Execution;

#pragma warning disable SA1649 // ignore file does not match name warning
namespace Jalvavel.Agent.Distributor
#pragma warning restore SA1649
{
  internal sealed class HttpClient
  {
    private object _channel;

    public HttpClient()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static HttpClient Create(DistributorEndpoint endpoint)
    {
      var args = new object[] { endpoint };
      return (HttpClient)PermutedExecutionServices.ExecuteMethod(null, "d3c61ef27573495e9737f0a5e983ad40", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    [PermutedMethod("d3c61ef27573495e9737f0a5e983ad40")]
    private static HttpClient CreateBody(DistributorEndpoint endpoint)
    {
      return new HttpClient { _channel = endpoint };
    }

    /// <summary>
    /// The stored object is cast back here, and it stays null until Create has set it.
    /// </summary>
    private DistributorEndpoint Endpoint => (DistributorEndpoint)_channel;

    public Uri Uri
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        var args = new object[] { };
        return (Uri)PermutedExecutionServices.ExecuteMethod(this, "acf8e5d38760476da54cf3c2ec4153bc", "5B993C33CA134E8407C89831BB654F08", args, null, null);
      }
    }

    [PermutedMethod("acf8e5d38760476da54cf3c2ec4153bc")]
    private Uri GetUriBody()
    {
      return Endpoint.Uri;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public byte[] FetchConfiguration(LicenseContext license)
    {
      var args = new object[] { license };
      return (byte[])PermutedExecutionServices.ExecuteMethod(this, "27ff74a6606b4750ae26efe344c10833", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    [PermutedMethod("27ff74a6606b4750ae26efe344c10833")]
    private byte[] FetchConfigurationBody(LicenseContext license)
    {
      // Only the product id is sent, so the reply depends on the product name and version alone,
      // not on the registration.
      return Endpoint.Service<IBatchProductConfiguration>().Call(service => service.FetchProductConfiguration(license.ToProductId()));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Relinquish(LicenseContext license)
    {
      var args = new object[] { license };
      PermutedExecutionServices.ExecuteMethod(this, "6b81830a098c4ed8af39bf278c8dfb0d", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    [PermutedMethod("6b81830a098c4ed8af39bf278c8dfb0d")]
    private void RelinquishBody(LicenseContext license)
    {
      // Only the registration message is sent, with no feature list, and Run returns nothing.
      Endpoint.Service<IFeatureAllocation>().Run(service => service.Relinquish(license.ToRegistrationMessage()));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public byte[] Acquire(LicenseContext license, string[] features)
    {
      var args = new object[] { license, features };
      return (byte[])PermutedExecutionServices.ExecuteMethod(this, "6c926dd7eb004306ae672f33919b4e90", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    [PermutedMethod("6c926dd7eb004306ae672f33919b4e90")]
    private byte[] AcquireBody(LicenseContext license, string[] features)
    {
      // Each feature name becomes a feature id through FeatureIds.Create before sending, and the
      // reply bytes come back as they are. A null features array makes Select throw
      // ArgumentNullException.
      return Endpoint.Service<IFeatureAllocation>().Call(service => service.Acquire(license.ToRegistrationMessage(), features.Select(FeatureIds.Create).ToArray()));
    }
  }
}
