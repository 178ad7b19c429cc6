/*
 * Sends ASCII-encoded text as UDP datagrams to one fixed endpoint, port 50202 at a configured
 * address, through a single static client shared by every caller.
 */
using PerpetuumSoft.Instrumentation;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

public sealed class DataLink
{
	private static UdpClient udpClient = new UdpClient();

	public static int Port = 50202;

	public static IPAddress Address = IPAddress.Parse(ResourceStrings.ak(1580265133));

	/// <summary>
	/// Built once when the type is initialized, so assigning Address or Port afterwards does not
	/// change where messages go.
	/// </summary>
	public static IPEndPoint EndPoint = new IPEndPoint(DataLink.Address, DataLink.Port);

	public static int SendMessage(string message)
	{
		int sent = 0;
		byte[] data = Encoding.ASCII.GetBytes(message);
		// Any exception from Send is caught here, so a failed send returns 0 instead of throwing.
		try
		{
			sent = DataLink.udpClient.Send(data, data.Length, DataLink.EndPoint);
		}
		catch
		{
		}
		return sent;
	}
}
