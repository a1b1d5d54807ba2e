using System;

namespace Jalvavel.Agent.Distributor
{
  /// <summary>
  /// A request to the distributor at Address failed; the cause is the inner exception.
  /// </summary>
  public class DistributorRequestException : Exception
  {
    public DistributorRequestException(Exception innerException, Uri address)
      : base("The request to the distributor at " + address + " failed: " + innerException.Message, innerException)
    {
      Address = address;
    }

    public Uri Address { get; }
  }

  /// <summary>
  /// The distributor at Address answered with data that does not hold together.
  /// </summary>
  public class DistributorIntegrityException : Exception
  {
    public DistributorIntegrityException(Uri address)
      : base("The distributor at " + address + " answered with data that failed verification.")
    {
      Address = address;
    }

    public Uri Address { get; }
  }

  /// <summary>
  /// The checkout files could not be read or written; the cause is the inner exception.
  /// </summary>
  public class CheckoutStorageAccessException : Exception
  {
    public CheckoutStorageAccessException(Exception innerException)
      : base("The checkout storage could not be accessed: " + innerException.Message, innerException)
    {
    }
  }
}
