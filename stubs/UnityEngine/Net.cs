// Stand-in for the Unity engine's WWW and Ping. WWW makes a real HTTP GET, through the proxy in the
// setting WWW_PROXY when it is set. Ping sends a real ICMP echo, only to the address in the setting
// PING_ADDRESS, never to the address the code names; without the setting it never completes.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }

		public WWW(string url)
		{
			EngineLoop.pending.Add(Get(url));
		}

		private static HttpClient CreateClient()
		{
			string proxy = Environment.GetEnvironmentVariable("WWW_PROXY");
			HttpClientHandler handler = new HttpClientHandler();
			if (!string.IsNullOrEmpty(proxy))
			{
				handler.Proxy = new WebProxy(proxy);
				handler.UseProxy = true;
			}
			return new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(5) };
		}

		private async Task Get(string url)
		{
			try
			{
				using (HttpClient client = CreateClient())
				using (HttpResponseMessage response = await client.GetAsync(url))
				{
					text = await response.Content.ReadAsStringAsync();
					if (!response.IsSuccessStatusCode)
					{
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				text = string.Empty;
				error = e.Message;
			}
			isDone = true;
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}

	public class Ping
	{
		public bool isDone { get; private set; }

		public Ping(string address)
		{
			string target = Environment.GetEnvironmentVariable("PING_ADDRESS");
			if (!string.IsNullOrEmpty(target))
			{
				EngineLoop.pending.Add(Send(target));
			}
		}

		private async Task Send(string target)
		{
			try
			{
				using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
				{
					isDone = (await ping.SendPingAsync(target, 1000)).Status == System.Net.NetworkInformation.IPStatus.Success;
				}
			}
			catch (Exception)
			{
				// No answer: the ping stays not done, as on a machine with no network.
			}
		}
	}
}
