using System.Net;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// Sends the panel's commands to the simulator over UDP. The data link uses the port after this
/// one.
/// </summary>
public sealed class ControlLink
{
	private static UdpClient udpClient = new UdpClient();

	public static IPAddress Address = IPAddress.Loopback;

	public static int Port = 50201;

	public static IPEndPoint EndPoint = new IPEndPoint(ControlLink.Address, ControlLink.Port);

	/// <summary>
	/// Sends the text as ASCII and gives the number of bytes sent, zero when the send failed.
	/// </summary>
	public static int SendMessage(string message)
	{
		int sent = 0;
		byte[] data = Encoding.ASCII.GetBytes(message);
		try
		{
			sent = ControlLink.udpClient.Send(data, data.Length, ControlLink.EndPoint);
		}
		catch
		{
		}
		return sent;
	}
}
