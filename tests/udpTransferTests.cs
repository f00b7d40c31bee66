/*
 * Tests runClient against a loopback UdpClient acting as the device: waiting returns the device's
 * reply, not waiting returns null after sending, and an unanswered wait throws a timed-out
 * SocketException.
 */
using System.Net;
using System.Net.Sockets;
using UDPTransfer;
using Xunit;

public class udpTransferTests
{
    [Fact]
    public void ReturnsDeviceReply()
    {
        using var device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 9101));
        IPEndPoint from = null;
        // Echoes the first received byte plus one to its sender, so 41 sent should come back as
        // 42.
        System.Threading.Tasks.Task.Run(() => device.Send(new[] { (byte)(device.Receive(ref from)[0] + 1) }, 1, from));
        Assert.Equal(new byte[] { 42 },
            udpTransfer.runClient(new byte[] { 41 }, 2000, true, 9102, IPAddress.Loopback, 9101));
    }

    [Fact]
    public void SendsWithoutWaiting()
    {
        using var device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 9103));
        // Bounds the device's own receive so a lost datagram fails rather than hangs.
        device.Client.ReceiveTimeout = 2000;
        Assert.Null(udpTransfer.runClient(new byte[] { 1, 2 }, 0, false, 9104, IPAddress.Loopback, 9103));
        IPEndPoint from = null;
        Assert.Equal(new byte[] { 1, 2 }, device.Receive(ref from));
    }

    [Fact]
    public void SilentDeviceTimesOut()
    {
        using var device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 9105));
        Assert.Equal(SocketError.TimedOut, Assert.Throws<SocketException>(() =>
            udpTransfer.runClient(new byte[] { 1 }, 300, true, 9106, IPAddress.Loopback, 9105)).SocketErrorCode);
    }
}
