/*
 * Probes whether the distributor host accepts TCP connections. It connects to the host and port
 * that the URI provider returns for the contract name "Namespace.I".
 */
using System;
using System.Net.Sockets;

internal class ServiceAvailability {
    private readonly ServiceUriProvider serviceUri;
    
    public ServiceAvailability(ServiceUriProvider serviceUri) {
        this.serviceUri = serviceUri;
    }
    
    public bool IsReachable() {
        string contract = "Namespace.I";
        Uri location = serviceUri.GetVendorLocation(contract);
        try {
            using (System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient(location.Host, location.Port)) {
                // The TcpClient constructor connects synchronously, so reaching this line means
                // the connection succeeded; the client is closed on leaving the block.
                return client.Connected;
            }
        }
        catch (System.Net.Sockets.SocketException error) {
            // A refused or timed-out connection counts as unreachable; any other socket error
            // reaches the caller.
            if ((error.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)) {
                return false;
            }
            if ((error.SocketErrorCode == System.Net.Sockets.SocketError.TimedOut)) {
                return false;
            }
            throw;
        }
    }
}
