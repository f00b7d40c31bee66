/*
 * Sends the third argument to the given address and port, then prints the reply.
 */
#:project ../src/UDPTransfer.csproj
using System.Net;
using System.Text;
using UDPTransfer;

Console.WriteLine(Encoding.ASCII.GetString(udpTransfer.runClient(Encoding.ASCII.GetBytes(args[2]),
    2000, true, 0, IPAddress.Parse(args[0]), int.Parse(args[1]))));
