/*
 * Sends one UDP datagram from a given local port to a remote endpoint, optionally waits for a
 * single reply, and returns it or null.
 */
using System.Net;
using System.Net.Sockets;

namespace UDPTransfer
{
    public static class udpTransfer
    {
        public static byte[] runClient(byte[] buf_out, int TimeOut,
            bool Receive, int serverPort, IPAddress ipAddress, int port)
        {
            UdpClient _cliente = new UdpClient(serverPort);
            byte[] buf_in = null;
            IPEndPoint _remoteIPEndPoint = null;
            try
            {
                _cliente.Connect(ipAddress, port);
                _cliente.Send(buf_out, buf_out.Length);
                if (Receive)
                {
                    // Timeout is in milliseconds; 0 or -1 waits indefinitely, and expiry raises a
                    // SocketException passed to the caller.
                    _cliente.Client.ReceiveTimeout = TimeOut;
                    buf_in = _cliente.Receive(ref _remoteIPEndPoint);
                }
            }
            catch (SocketException es)
            {
                throw es;
            }
            finally { _cliente.Close(); }
            // Stays null when Receive is false.
            return buf_in;
        }
    }
}
