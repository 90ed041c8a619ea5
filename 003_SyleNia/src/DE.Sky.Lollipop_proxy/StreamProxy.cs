using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace DE.Sky.Lollipop_proxy
{
	/// <summary>
	/// Local HTTP proxy for the player: GET/HEAD http://127.0.0.1:{Port}/&lt;url&gt; is fetched from &lt;url&gt;
	/// (through the default proxy) and answered with its status and body.
	/// </summary>
	public class StreamProxy
	{
		static StreamProxy instance;

		readonly HttpClient client = new HttpClient();
		TcpListener listener;

		public static StreamProxy Instance { get { return instance ?? (instance = new StreamProxy()); } }

		public int Port { get; private set; }

		// true when the proxy was set up now and still has to be started
		public bool Init()
		{
			if (listener != null)
				return false;
			listener = new TcpListener(IPAddress.Loopback, 0);
			return true;
		}

		public void Start()
		{
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Task.Run(async () => {
				while (true)
					Serve(await listener.AcceptTcpClientAsync());
			});
		}

		async Task Serve(TcpClient connection)
		{
			using (connection)
			{
				var stream = connection.GetStream();
				var reader = new StreamReader(stream, Encoding.ASCII);
				var start = (await reader.ReadLineAsync() ?? string.Empty).Split(' ');
				while (!string.IsNullOrEmpty(await reader.ReadLineAsync()))
				{
				}
				var head = start[0] == "HEAD";
				var self = string.Format("http://127.0.0.1:{0}/", Port);
				var url = start.Length > 1 ? start[1].Substring(1) : string.Empty;
				while (url.StartsWith(self, StringComparison.Ordinal))
					url = url.Substring(self.Length);
				var answer = "HTTP/1.1 405 Method Not Allowed\r\n";
				var body = new byte[0];
				long? length = null;
				if (head || start[0] == "GET")
				{
					try
					{
						using (var response = await client.SendAsync(new HttpRequestMessage(head ? HttpMethod.Head : HttpMethod.Get, url)))
						{
							body = await response.Content.ReadAsByteArrayAsync();
							length = head ? response.Content.Headers.ContentLength : body.Length;
							answer = string.Format("HTTP/1.1 {0} {1}\r\n", (int)response.StatusCode, response.ReasonPhrase);
							if (response.Content.Headers.ContentType != null)
								answer += "Content-Type: " + response.Content.Headers.ContentType + "\r\n";
						}
					}
					catch (Exception)
					{
						answer = "HTTP/1.1 502 Bad Gateway\r\n";
					}
				}
				answer += string.Format("Content-Length: {0}\r\nConnection: close\r\n\r\n", length ?? body.Length);
				var header = Encoding.ASCII.GetBytes(answer);
				await stream.WriteAsync(header, 0, header.Length);
				if (!head)
					await stream.WriteAsync(body, 0, body.Length);
			}
		}
	}
}
