using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;

/// <summary>
/// Starts the stand-in distributor of stubs/Distributor on a free loopback port with settings that
/// the test gives, and stops it on Dispose.
/// </summary>
public sealed class StandInDistributor : IDisposable
{
  /// <summary>
  /// AvailableTimeSpan is in TimeSpan's "d.hh:mm:ss" form: 7 days for pool-a and 3,650,000 days for
  /// pool-b.
  /// </summary>
  public static readonly object[] TwoPools =
  {
    new { Id = "pool-a", Product = "Example Product", Version = "1.0", Features = new[] { "Basic", "Export" }, AvailableTimeSpan = "7.00:00:00" },
    new { Id = "pool-b", Product = "Example Product", Version = "1.0", Features = new[] { "Basic" }, AvailableTimeSpan = "3650000.00:00:00" },
  };

  private readonly Process process;

  private StandInDistributor(Process process, int port)
  {
    this.process = process;
    Port = port;
  }

  public int Port { get; }

  public Uri BaseUri => new Uri("http://127.0.0.1:" + Port + "/");

  public static StandInDistributor Start(string serviceVersion = "4.1.2072.29", int port = 0)
  {
    string settings = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
    File.WriteAllText(settings, JsonSerializer.Serialize(new { VendorName = "Example Vendor", ServiceVersion = serviceVersion, Healthy = true, Pools = TwoPools }));
    // A port of 0 means any free port. A non-zero port lets a test start a new process where an
    // earlier one listened.
    port = port == 0 ? FreePort() : port;
    // The base directory ends in a separator, so for tests/bin/Debug/net10.0/ the parent is
    // "Debug", the build configuration.
    string configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
    // Four ".." steps go up from tests/bin/Debug/net10.0/ to the folder that holds both tests and
    // stubs.
    string server = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "stubs", "Distributor", "bin", configuration, "net10.0", "Jalvavel.Agent.Distributor.Server.dll");
    var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
    start.ArgumentList.Add(server);
    start.ArgumentList.Add(port.ToString());
    start.ArgumentList.Add(settings);
    Process process = Process.Start(start);
    // This blocks until the server writes its first line, so the method returns only after the
    // port is open.
    string line = process.StandardOutput.ReadLine();
    if (line == null || !line.StartsWith("listening on"))
    {
      // The process is killed so that a failed start leaves no server behind.
      process.Kill();
      throw new InvalidOperationException("The stand-in distributor did not start: " + line);
    }

    return new StandInDistributor(process, port);
  }

  public static int FreePort()
  {
    // Binding port 0 makes the system pick an unused loopback port, which is read back and
    // released for the caller.
    var listener = new TcpListener(IPAddress.Loopback, 0);
    listener.Start();
    int port = ((IPEndPoint)listener.LocalEndpoint).Port;
    listener.Stop();
    return port;
  }

  public void Dispose()
  {
    process.Kill();
    // Waiting for exit lets the port be free again before a later Start reuses it.
    process.WaitForExit();
    process.Dispose();
  }
}
