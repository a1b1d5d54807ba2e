using System;
using System.Linq;
using System.Text;
using Xunit;

/// <summary>
/// Checks that the registration message of a licence context holds 13 values. Each value is masked
/// with its first byte, and five of them unmask to the product, version, agent information, user
/// name and "False".
/// </summary>
public class LicenceContextTests
{
  [Fact]
  public void Each_request_carries_the_licence_context_with_every_value_masked()
  {
    var license = LicenseContext.Create(Tuple.Create("Example Vendor", "Example Product", "1.0"), "Example Vendor", new DistributorContext("agent information"));

    var context = license.ToRegistrationMessage();

    Assert.Equal(13, context.Count);
    // A zero first byte would leave the value unmasked, so every first byte must be non-zero.
    Assert.All(context.Values, value => Assert.NotEqual(0, value[0]));
    Assert.Equal("Example Product", Unmask(context["8e734fcdcf5940e0adc50c993f397af5"]));
    Assert.Equal("1.0", Unmask(context["55339e37d96c4e64b8a5e56b9b88d93b"]));
    Assert.Equal("agent information", Unmask(context["e9678e9483f04db987d66967c7adbc94"]));
    Assert.Equal(Environment.UserName, Unmask(context["65a9f3f74d9c4413acffa15dc16157b3"]));
    Assert.Equal("False", Unmask(context["ef2c3ffa76cb457784101f0530a60e4c"]));
    Assert.Equal(33, context["35a5f1d7b06d42efbad339ac16844c32"].Length);
  }

  private static string Unmask(byte[] value)
  {
    // The first byte is the key and each later byte is XORed with it. For example, {0x20, 0x11}
    // gives 0x31, which is "1".
    return Encoding.UTF8.GetString(value.Skip(1).Select(b => (byte)(b ^ value[0])).ToArray());
  }
}
