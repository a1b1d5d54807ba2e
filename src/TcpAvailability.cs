/*
 * Reports whether a TCP connection can be opened to the host and port of the vendor location
 * looked up for a fixed key.
 */
using System.Net.Sockets;

internal class TcpAvailability
{
    private readonly ServiceAddressProvider addresses;

    public TcpAvailability(ServiceAddressProvider addresses)
    {
        this.addresses = addresses;
    }

    public bool IsReachable()
    {
        var tcpEndPoint = "Namespace.I";
        var tcpEndpointUri = addresses.GetVendorLocation(tcpEndPoint);
        try
        {
            using (var tcpClient = new TcpClient(tcpEndpointUri.Host, tcpEndpointUri.Port))
            {
                // The TcpClient constructor connects synchronously and throws if it fails, so the
                // client is open here and is closed as soon as Connected has been read.
                return tcpClient.Connected;
            }
        }
        catch (SocketException e)
        {
            // Only refused and timed-out connections count as unreachable. Any other socket error,
            // such as an unknown host, is rethrown to the caller.
            if (e.SocketErrorCode == SocketError.ConnectionRefused ||
                e.SocketErrorCode == SocketError.TimedOut)
            {
                return false;
            }
            throw;
        }
    }
}
