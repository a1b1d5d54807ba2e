using System;
using System.Linq;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Distributor.Internal.Core;
using Xunit;

public class CheckoutTests
{
  [Fact]
  public void Checkouts_on_offer_are_listed_and_acquiring_one_ends_in_the_refusal()
  {
    using (var distributor = StandInDistributor.Start())
    using (var agent = new Agent(distributor.BaseUri))
    {
      // The time is taken before the offers are fetched, so the 7-day window below has a lower
      // bound that cannot be later than the real one.
      var before = DateTime.UtcNow;
      var checkouts = agent.Export<IContextFactory>("IContextFactory").Create(new ExampleProduct(), Agent.Vendor).Checkout;

      var offers = checkouts.AvailableNow();

      Assert.Equal(new[] { "pool-a", "pool-b" }, offers.Select(offer => offer.Id));
      // pool-a has an AvailableTimeSpan of 7 days, so its end must fall between before+7 days and
      // now+7 days.
      Assert.InRange(offers[0].AvailableUntil, before.AddDays(7), DateTime.UtcNow.AddDays(7));
      // pool-b's span of 3,650,000 days, roughly 10,000 years, lies past DateTime.MaxValue, so the
      // test expects the end clamped to MaxValue.
      Assert.Equal(DateTime.MaxValue, offers[1].AvailableUntil);
      var refusal = Assert.Throws<DistributorRequestException>(() => offers[0].Acquire(before.AddDays(1)));
      Assert.Equal(distributor.BaseUri, refusal.Address);
      Assert.False(checkouts.TryGetCurrent(out ICheckout current));
      Assert.Null(current);
    }
  }

  [Fact]
  public void Offers_from_a_distributor_that_is_not_there_fail_with_its_address()
  {
    // FreePort releases the port it finds, so nothing listens on this address and the request must
    // fail.
    var nowhere = new Uri("http://127.0.0.1:" + StandInDistributor.FreePort() + "/");
    using (var agent = new Agent(nowhere))
    {
      var checkouts = agent.Export<IContextFactory>("IContextFactory").Create(new ExampleProduct(), Agent.Vendor).Checkout;

      var failure = Assert.Throws<DistributorRequestException>(() => checkouts.AvailableNow());

      Assert.Equal(nowhere, failure.Address);
    }
  }

  [Fact]
  public void A_stored_checkout_whose_lease_does_not_verify_is_not_held()
  {
    var product = new ExampleProduct();
    using (var agent = new Agent(new Uri("http://127.0.0.1:" + StandInDistributor.FreePort() + "/")))
    {
      var checkouts = agent.Export<IContextFactory>("IContextFactory").Create(product, Agent.Vendor).Checkout;
      // A second storage over the product's own folder store puts two items where the checkout
      // export looks for them.
      var files = new CheckoutStorageFactory(null).Create(() => product.Store).storage;
      files.Save("1", new byte[256]);
      files.Save("2", new byte[] { 0x0a, 0x09, 0x0a, 0x05, 0x42, 0x61, 0x73, 0x69, 0x63, 0x10, 0x01 });

      Assert.False(checkouts.TryGetCurrent(out _));
    }
  }
}
