using System;
using System.Linq;
using Jalvavel.Agent.Distributor;
using Norrovo.Distributor.Contracts.Client.Diagnostics;
using Xunit;

public class DistributorStatusTests
{
  [Fact]
  public void The_composed_export_answers_the_status_of_the_distributor()
  {
    using (var distributor = StandInDistributor.Start())
    using (var agent = new Agent(distributor.BaseUri))
    {
      var status = agent.Export<IDistributorsContext>("IDistributorsContext");

      Assert.True(status.CanConnect(distributor.BaseUri));
      Assert.Equal("Example Vendor", status.VendorName(distributor.BaseUri));
      // This is the serviceVersion default that StandInDistributor.Start writes into the settings.
      Assert.Equal("4.1.2072.29", status.ServiceVersion(distributor.BaseUri));
      Assert.True(status.IsServiceHealthy(distributor.BaseUri));
      var pools = status.PoolFeatures(distributor.BaseUri);
      var features = Assert.Single(pools, pool => pool.Key.Equals(Tuple.Create("Example Product", "1.0"))).Value;
      // The sets are joined unsorted here, so the test also expects each set's names in the order
      // pool-a lists them.
      Assert.Equal(new[] { "Basic|Export", "Basic" }, features.Select(set => string.Join("|", set)));
    }
  }

  [Fact]
  public void Nothing_listening_cannot_be_connected()
  {
    var nowhere = new Uri("http://127.0.0.1:" + StandInDistributor.FreePort() + "/");

    Assert.False(((IDistributorsContext)new DistributorsContext()).CanConnect(nowhere));
  }

  [Fact]
  public void A_distributor_without_a_version_endpoint_answers_the_version_before_it()
  {
    using (var distributor = StandInDistributor.Start(serviceVersion: null))
    {
      // The settings carry a null version, which the test name takes as no version endpoint. The
      // test expects the fixed value "3.2.1946" in return.
      Assert.Equal("3.2.1946", ((IDistributorsContext)new DistributorsContext()).ServiceVersion(distributor.BaseUri));
    }
  }

  [Fact]
  public void A_session_the_distributor_no_longer_knows_is_opened_again_once()
  {
    // This is not in a using block because the test must stop this process in the middle and start
    // another on the same port.
    var distributor = StandInDistributor.Start();
    int port = distributor.Port;
    var client = new DistributorClient(new FixedServiceUriProvider(distributor.BaseUri));
    Assert.True(client.Call<IServiceHealth, bool>(health => health.IsHealthy()));

    distributor.Dispose();
    using (StandInDistributor.Start(port: port))
    {
      // The new process knows none of the first one's sessions, so true here means the client
      // opened a session again.
      Assert.True(client.Call<IServiceHealth, bool>(health => health.IsHealthy()));
    }
  }
}
