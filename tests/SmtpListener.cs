using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

/// <summary>
/// A tiny SMTP server on 127.0.0.1 for the tests: accepts one SMTP session and hands back
/// everything the client sent.
/// </summary>
internal sealed class SmtpSink : IDisposable
{
	readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

	public readonly Task<string> Message;

	public SmtpSink()
	{
		listener.Start();
		Message = Task.Run(() => Receive());
	}

	public int Port
	{
		get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
	}

	string Receive()
	{
		using (TcpClient client = listener.AcceptTcpClient())
		{
			NetworkStream stream = client.GetStream();
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
			StringBuilder text = new StringBuilder();
			writer.WriteLine("220 sink");
			for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
			{
				text.AppendLine(line);
				string verb = line.Split(' ')[0].ToUpperInvariant();
				if (verb == "QUIT")
				{
					writer.WriteLine("221 bye");
					break;
				}
				if (verb != "DATA")
				{
					writer.WriteLine("250 ok");
					continue;
				}
				writer.WriteLine("354 go on");
				for (line = reader.ReadLine(); line != null && line != "."; line = reader.ReadLine())
				{
					text.AppendLine(line);
				}
				writer.WriteLine("250 queued");
			}
			return text.ToString();
		}
	}

	public void Dispose()
	{
		listener.Stop();
	}
}
