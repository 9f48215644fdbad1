// Stands in for the game's web site: the version check (/checkversion.asp) and the download page (/tw_mp.aspx).
// A tiny HTTP/1.1 server on a loopback address; it also takes absolute-form request targets, as a proxy
// receives them, so the game can be pointed at it with http_proxy=http://127.0.0.1:PORT.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GameSite
{
	public static class Site
	{
		/// <summary>Starts listening and answering in the background; Stop() on the listener ends it.</summary>
		public static TcpListener Start(string address, int port, string latestBuild)
		{
			IPAddress ip = IPAddress.Parse(address);
			if (!IPAddress.IsLoopback(ip)) throw new ArgumentException("not a loopback address: " + address);
			TcpListener listener = new TcpListener(ip, port);
			listener.Start();
			Task.Run(async () =>
			{
				while (true)
				{
					TcpClient client;
					try { client = await listener.AcceptTcpClientAsync(); }
					catch (Exception) { return; }
					_ = Task.Run(() => Serve(client, latestBuild));
				}
			});
			return listener;
		}

		static void Serve(TcpClient client, string latestBuild)
		{
			using (client)
			{
				try
				{
					NetworkStream stream = client.GetStream();
					StreamReader reader = new StreamReader(stream, Encoding.ASCII);
					string[] request = (reader.ReadLine() ?? "").Split(' ');
					while (!string.IsNullOrEmpty(reader.ReadLine())) { }
					string target = request.Length > 1 ? request[1] : "/";
					Uri uri;
					string path = Uri.TryCreate(target, UriKind.Absolute, out uri) && !target.StartsWith("/") ? uri.AbsolutePath : target.Split('?')[0];
					string status = "200 OK", type = "text/plain", body = latestBuild;
					if (path == "/tw_mp.aspx") { type = "text/html"; body = "<html><body><h1>Download</h1><p>The latest demo build is " + latestBuild + ".</p></body></html>"; }
					else if (path != "/checkversion.asp") { status = "404 Not Found"; body = "Not Found"; }
					byte[] content = Encoding.UTF8.GetBytes(body);
					byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
					stream.Write(head, 0, head.Length);
					stream.Write(content, 0, content.Length);
				}
				catch (IOException) { }
			}
		}
	}

	public static class Program
	{
		/// <summary>Arguments: loopback address, port, latest build number.</summary>
		public static int Main(string[] args)
		{
			string address = args.Length > 0 ? args[0] : "127.0.0.1";
			int port = args.Length > 1 ? int.Parse(args[1]) : 8080;
			string latestBuild = args.Length > 2 ? args[2] : "2";
			IPAddress ip;
			if (!IPAddress.TryParse(address, out ip) || !IPAddress.IsLoopback(ip))
			{
				Console.Error.WriteLine("GameSite: only a loopback address is allowed, not " + address);
				return 1;
			}
			TcpListener listener = Site.Start(address, port, latestBuild);
			Console.WriteLine("GameSite listening on http://" + listener.LocalEndpoint + "/ (latest build " + latestBuild + ")");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
