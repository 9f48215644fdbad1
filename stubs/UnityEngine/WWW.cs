// Stand-in for UnityEngine.WWW: a real HTTP GET through the proxy that http_proxy names.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Requests time out after 10 seconds, and the exception message then becomes error; Unity's
	/// WWW has no such fixed limit.
	/// </summary>
	public class WWW : YieldInstruction
	{
		private volatile bool done;
		public bool isDone { get { return done; } }
		public string error { get; private set; }
		public string data { get; private set; } = "";
		internal override bool keepWaiting => !isDone;

		public WWW(string url)
		{
			// Read at construction, so a change of the variable applies to the next request.
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			if (string.IsNullOrEmpty(proxy)) proxy = Environment.GetEnvironmentVariable("HTTP_PROXY");
			Task.Run(() => Get(url, proxy));
		}

		private async Task Get(string url, string proxy)
		{
			try
			{
				var handler = new HttpClientHandler();
				if (string.IsNullOrEmpty(proxy)) handler.UseProxy = false;
				else { handler.Proxy = new WebProxy(proxy); handler.UseProxy = true; }
				using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
				using (var response = await client.GetAsync(url))
				{
					string body = await response.Content.ReadAsStringAsync();
					if (response.IsSuccessStatusCode) data = body;
					else error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { error = string.IsNullOrEmpty(e.Message) ? e.GetType().Name : e.Message; data = ""; }
			finally { done = true; }
		}
	}
}
