using System.Net.Sockets;

internal class Ho2080_fensadex
{
    private readonly Hi2080_fensadex cgo;

    public Ho2080_fensadex(Hi2080_fensadex bi)
    {
        this.cgo = bi;
    }

    public bool evk()
    {
        var tcpEndPoint = "Namespace.I";
        var tcpEndpointUri = cgo.tun(tcpEndPoint);
        try
        {
            using (var tcpClient = new TcpClient(tcpEndpointUri.Host, tcpEndpointUri.Port))
            {
                return tcpClient.Connected;
            }
        }
        catch (SocketException e)
        {
            if (e.SocketErrorCode == SocketError.ConnectionRefused ||
                e.SocketErrorCode == SocketError.TimedOut)
            {
                return false;
            }
            throw;
        }
    }
}
