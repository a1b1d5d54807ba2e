using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Distributor.Internal.Core;
using Xunit;

/// <summary>
/// Tests the composed context: the selector passed to Acquire sees the feature sets on offer, the
/// distributor's refusal reaches the caller, and the ICustomStore export lists no licences while
/// the distributor refuses.
/// </summary>
public class FeatureTests
{
  [Fact]
  public void The_selector_gets_the_feature_sets_on_offer_and_the_distributor_refuses_what_it_picks()
  {
    using (var distributor = StandInDistributor.Start())
    using (var agent = new Agent(distributor.BaseUri))
    {
      var context = agent.Export<IContextFactory>("IContextFactory").Create(new ExampleProduct(), Agent.Vendor);
      ISet<string>[] offered = null;
      // The handler does nothing. Adding and removing it only checks that subscribing works around
      // a failed acquire.
      EventHandler<EventArgs> updated = (sender, e) => { };
      context.FeaturesUpdated += updated;

      Assert.Empty(context.Features);
      var refusal = Assert.Throws<DistributorRequestException>(() => context.Acquire(sets =>
      {
        offered = sets;
        return sets[0];
      }));

      // The sets are sorted before joining because an ISet gives no fixed order.
      Assert.Equal(new[] { "Basic|Export", "Basic" }, offered.Select(set => string.Join("|", set.OrderBy(name => name))));
      Assert.Equal(distributor.BaseUri, refusal.Address);
      // Features must stay empty after the refusal.
      Assert.Empty(context.Features);
      context.FeaturesUpdated -= updated;
    }
  }

  [Fact]
  public void The_store_holds_no_licence_while_the_distributor_refuses()
  {
    using (var distributor = StandInDistributor.Start())
    using (var agent = new Agent(distributor.BaseUri))
    {
      var product = new ExampleProduct();
      var store = agent.Export<Ii2072_fensadex>("ICustomStore");

      Assert.Empty(store.EnumerateLicenses(product, () => product.Store, "Basic"));
    }
  }
}
