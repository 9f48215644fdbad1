// Stands in for the game's web site: the version check (/checkversion.asp) and the download page (/tw_mp.aspx).
// A tiny HTTP/1.1 server on a loopback address; it also accepts absolute-form request targets, as a proxy
// receives them, so the game can be pointed at it with http_proxy=http://127.0.0.1:PORT.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GameSite
{
	public static class Site
	{
		private const string DownloadPage =
			"<html><head><title>Turret Wars - Download</title></head><body>\n" +
			"<h1>Turret Wars Demo</h1>\n<p>The latest version of the demo can be downloaded here.</p>\n" +
			"</body></html>\n";

		// Starts listening and accepting in the background; Stop() on the returned listener ends it.
		public static TcpListener Start(string address, int port, string latestBuild)
		{
			IPAddress ip = IPAddress.Parse(address);
			if (!IPAddress.IsLoopback(ip)) throw new ArgumentException("not a loopback address: " + address);
			var listener = new TcpListener(ip, port);
			listener.Start();
			Task.Run(() => AcceptLoop(listener, latestBuild ?? ""));
			return listener;
		}

		private static async Task AcceptLoop(TcpListener listener, string latestBuild)
		{
			while (true)
			{
				TcpClient client;
				try { client = await listener.AcceptTcpClientAsync(); }
				catch (Exception) { return; } // the listener was stopped
				_ = Task.Run(() => Serve(client, latestBuild));
			}
		}

		private static async Task Serve(TcpClient client, string latestBuild)
		{
			try
			{
				using (client)
				using (var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10)))
				{
					NetworkStream stream = client.GetStream();
					string head = await ReadHead(stream, timeout.Token);
					if (head == null) return;
					string requestLine = head.Split('\n')[0].TrimEnd('\r');
					string[] parts = requestLine.Split(' ');
					int status; string type; string body;
					if (parts.Length != 3 || !parts[2].StartsWith("HTTP/"))
					{ status = 400; type = "text/plain"; body = "Bad Request"; }
					else if (parts[0] != "GET")
					{ status = 405; type = "text/plain"; body = "Method Not Allowed"; }
					else
					{
						string path = PathOf(parts[1]);
						if (path == "/checkversion.asp") { status = 200; type = "text/plain"; body = latestBuild; }
						else if (path == "/tw_mp.aspx") { status = 200; type = "text/html; charset=utf-8"; body = DownloadPage; }
						else { status = 404; type = "text/plain"; body = "Not Found"; }
					}
					byte[] content = Encoding.UTF8.GetBytes(body);
					string reason = status == 200 ? "OK" : status == 404 ? "Not Found" : status == 405 ? "Method Not Allowed" : "Bad Request";
					string header = "HTTP/1.1 " + status + " " + reason + "\r\n" +
						"Content-Type: " + type + "\r\n" +
						"Content-Length: " + content.Length + "\r\n" +
						(status == 405 ? "Allow: GET\r\n" : "") +
						"Connection: close\r\n\r\n";
					byte[] headerBytes = Encoding.ASCII.GetBytes(header);
					await stream.WriteAsync(headerBytes, 0, headerBytes.Length, timeout.Token);
					await stream.WriteAsync(content, 0, content.Length, timeout.Token);
					await stream.FlushAsync(timeout.Token);
					client.Client.Shutdown(SocketShutdown.Send);
				}
			}
			catch (Exception) { } // a client that vanished or timed out: just drop the connection
		}

		// Reads the request line and headers up to the blank line; null if the client closed early or sent too much.
		private static async Task<string> ReadHead(NetworkStream stream, CancellationToken token)
		{
			var received = new StringBuilder();
			byte[] buffer = new byte[1024];
			while (received.Length < 16384)
			{
				int n = await stream.ReadAsync(buffer, 0, buffer.Length, token);
				if (n == 0) return null;
				received.Append(Encoding.ASCII.GetString(buffer, 0, n)); // latin text is enough for GET heads
				string text = received.ToString();
				int end = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
				if (end < 0) end = text.IndexOf("\n\n", StringComparison.Ordinal);
				if (end >= 0) return text.Substring(0, end);
			}
			return null;
		}

		// The path of an origin-form ("/a?b") or absolute-form ("http://host/a?b") request target, without the query.
		private static string PathOf(string target)
		{
			if (!target.StartsWith("/") && Uri.TryCreate(target, UriKind.Absolute, out Uri uri)) return uri.AbsolutePath;
			int cut = target.IndexOfAny(new[] { '?', '#' });
			return cut < 0 ? target : target.Substring(0, cut);
		}
	}

	public static class Program
	{
		public static int Main(string[] args)
		{
			string address = args.Length > 0 ? args[0] : "127.0.0.1";
			string portText = args.Length > 1 ? args[1] : "8080";
			string latestBuild = args.Length > 2 ? args[2] : "2";
			if (!IPAddress.TryParse(address, out IPAddress ip) || !IPAddress.IsLoopback(ip))
			{
				Console.Error.WriteLine("GameSite: refusing to listen on " + address + ": only a loopback address is allowed.");
				return 1;
			}
			if (!int.TryParse(portText, out int port) || port < 0 || port > 65535)
			{
				Console.Error.WriteLine("GameSite: not a port number: " + portText);
				return 1;
			}
			TcpListener listener;
			try { listener = Site.Start(address, port, latestBuild); }
			catch (SocketException e)
			{
				Console.Error.WriteLine("GameSite: cannot listen on " + address + ":" + port + ": " + e.Message);
				return 1;
			}
			var end = (IPEndPoint)listener.LocalEndpoint;
			string host = end.Address.AddressFamily == AddressFamily.InterNetworkV6 ? "[" + end.Address + "]" : end.Address.ToString();
			Console.WriteLine("GameSite listening on http://" + host + ":" + end.Port + "/ (latest build " + latestBuild + ")");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
