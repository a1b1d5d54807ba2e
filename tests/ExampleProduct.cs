using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Agent;
using Jalvavel.Agent.Storage.Internal;

/// <summary>
/// A product as the host describes it, with a new folder as its configuration store.
/// </summary>
public sealed class ExampleProduct : IProductContext
{
  public ExampleProduct()
  {
    Store = new FolderConfigurationStore(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
  }

  public FolderConfigurationStore Store { get; }

  public string Vendor => Agent.Vendor;

  public string Product => "Example Product";

  public string Version => "1.0";

  public IEnumerable<object> Stores => new object[] { Store };
}
