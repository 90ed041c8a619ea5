// Stand-in for the servers the app talks to: an HTTP(S) proxy on loopback serving www/<host>/<path> (see README: stubs/Backend).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Backend
{
	public record SeenRequest(string Host, string Path, string Method, string Query);

	public partial class BackendServer : IDisposable
	{
		readonly TcpListener listener;
		readonly string root = Path.Combine(AppContext.BaseDirectory, "www");
		readonly HashSet<TcpClient> clients = new HashSet<TcpClient>();
		readonly List<SeenRequest> seen = new List<SeenRequest>();
		readonly Dictionary<string, string> files = new Dictionary<string, string>();
		readonly Dictionary<string, int> statuses = new Dictionary<string, int>();
		readonly Dictionary<string, int> delays = new Dictionary<string, int>();

		public BackendServer(int port = 0)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

		public Uri ProxyUri { get { return new Uri("http://127.0.0.1:" + Port); } }

		/// <summary>PEM file of the CA that issues the https certificates.</summary>
		public static string CertificateAuthorityFile { get { return CertificateAuthority.PemFile; } }

		/// <summary>Makes this process trust the backend's CA (SSL_CERT_FILE); call before the process's first TLS use.</summary>
		public static void TrustCertificateAuthority()
		{
			CertificateAuthority.Trust();
		}

		public void Start()
		{
			// the servers stand apart from the phone: the app's blocking requests must not starve this in-process backend of pool threads
			ThreadPool.GetMinThreads(out var workers, out var completions);
			ThreadPool.SetMinThreads(Math.Max(workers, 64), completions);
			listener.Start();
			_ = AcceptAll();
		}

		public void Stop()
		{
			listener.Stop();
			lock (clients)
			{
				foreach (var client in clients)
					client.Dispose();
				clients.Clear();
			}
		}

		public void Dispose()
		{
			Stop();
		}

		#region test hooks
		public IReadOnlyList<SeenRequest> Requests { get { lock (seen) return seen.ToList(); } }

		/// <summary>Serves <paramref name="content"/> (a template like the files under www/) at the URL; scheme and query are ignored.</summary>
		public void SetFile(string url, string content)
		{
			lock (files) files[KeyOf(url)] = content;
		}

		/// <summary>The template served at the URL (before placeholders are expanded), or null.</summary>
		public string GetFile(string url)
		{
			var key = KeyOf(url);
			lock (files)
				if (files.TryGetValue(key, out var content))
					return content;
			var file = FileOf(key);
			return file == null ? null : File.ReadAllText(file);
		}

		/// <summary>The URL answers this status with no body; 0 serves it normally again.</summary>
		public void SetStatus(string url, int status)
		{
			lock (statuses)
			{
				if (status == 0)
					statuses.Remove(KeyOf(url));
				else
					statuses[KeyOf(url)] = status;
			}
		}

		/// <summary>The URL's body follows its head only after this many milliseconds (a slow line); 0 sends it at once again.</summary>
		public void SetDelay(string url, int milliseconds)
		{
			lock (delays)
			{
				if (milliseconds == 0)
					delays.Remove(KeyOf(url));
				else
					delays[KeyOf(url)] = milliseconds;
			}
		}
		#endregion

		static string KeyOf(string url)
		{
			var rest = url.Substring(url.IndexOf("://", StringComparison.Ordinal) + 3).Split('?')[0];
			var slash = rest.IndexOf('/');
			var host = slash < 0 ? rest : rest.Substring(0, slash);
			var path = slash < 0 ? "/" : rest.Substring(slash);
			return host.Split(':')[0].ToLowerInvariant() + (path.EndsWith("/") ? path + "index.html" : path);
		}

		string FileOf(string key)
		{
			var file = Path.Combine(root, key);
			return key.Contains("..") || !File.Exists(file) ? null : file;
		}

		async Task AcceptAll()
		{
			while (true)
			{
				TcpClient client;
				try { client = await listener.AcceptTcpClientAsync(); }
				catch (Exception) { return; }
				lock (clients) clients.Add(client);
				_ = Serve(client);
			}
		}

		async Task Serve(TcpClient client)
		{
			Stream stream = client.GetStream();
			string tunnelHost = null;
			try
			{
				while (true)
				{
					var lines = await ReadHead(stream);
					if (lines == null)
						return;
					var start = lines[0].Split(' ');
					var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					foreach (var line in lines.Skip(1))
					{
						var colon = line.IndexOf(':');
						if (colon > 0)
							headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
					}
					if (start[0] == "CONNECT")
					{
						tunnelHost = start[1].Split(':')[0].ToLowerInvariant();
						await Send(stream, "HTTP/1.1 200 Connection established\r\n\r\n");
						var tls = new SslStream(stream);
						await tls.AuthenticateAsServerAsync(new SslServerAuthenticationOptions { ServerCertificate = CertificateAuthority.For(tunnelHost) });
						stream = tls;
						continue;
					}
					if (headers.TryGetValue("Expect", out var expect) && expect.Contains("100-continue"))
						await Send(stream, "HTTP/1.1 100 Continue\r\n\r\n");
					var body = new byte[headers.TryGetValue("Content-Length", out var length) ? int.Parse(length) : 0];
					await stream.ReadExactlyAsync(body);
					var request = new Request(start[0], start[1], tunnelHost, headers, body);
					int delay;
					lock (delays) delays.TryGetValue(KeyOf("http://" + request.Host + request.Path), out delay);
					await Handle(request).WriteTo(stream, request.Method == "HEAD", delay);
					if (headers.TryGetValue("Connection", out var connection) && connection.Equals("close", StringComparison.OrdinalIgnoreCase))
						return;
				}
			}
			catch (Exception)
			{
				// the client went away or refused the TLS handshake
			}
			finally
			{
				lock (clients) clients.Remove(client);
				client.Dispose();
			}
		}

		static async Task<string[]> ReadHead(Stream stream)
		{
			var head = new List<byte>();
			var one = new byte[1];
			while (head.Count < 4 || head[^1] != '\n' || head[^2] != '\r' || head[^3] != '\n' || head[^4] != '\r')
			{
				if (await stream.ReadAsync(one) == 0)
					return null;
				head.Add(one[0]);
			}
			return Encoding.ASCII.GetString(head.ToArray()).Split("\r\n", StringSplitOptions.RemoveEmptyEntries);
		}

		static Task Send(Stream stream, string text)
		{
			return stream.WriteAsync(Encoding.ASCII.GetBytes(text)).AsTask();
		}

		Response Handle(Request request)
		{
			lock (seen) seen.Add(new SeenRequest(request.Host, request.Path, request.Method, request.Query));
			lock (statuses)
				if (statuses.TryGetValue(KeyOf("http://" + request.Host + request.Path), out var status))
					return new Response(status);
			try
			{
				return Dynamic(request) ?? Static(request) ?? new Response(404);
			}
			catch (Exception e)
			{
				return new Response(500, "text/plain", Encoding.UTF8.GetBytes(e.ToString()));
			}
		}

		Response Static(Request request)
		{
			var key = KeyOf("http://" + request.Host + request.Path);
			string text;
			bool overridden;
			lock (files) overridden = files.TryGetValue(key, out text);
			var file = overridden ? null : FileOf(key);
			if (text == null && file == null)
				return null;
			var extension = Path.GetExtension(key).ToLowerInvariant();
			var type = ContentTypes.TryGetValue(extension, out var t) ? t : "application/octet-stream";
			if (text == null && !type.Contains("charset"))
				return new Response(200, type, File.ReadAllBytes(file));
			return new Response(200, type, Encoding.UTF8.GetBytes(Expand(text ?? File.ReadAllText(file))));
		}

		static readonly Dictionary<string, string> ContentTypes = new Dictionary<string, string> {
			{ ".xml", "text/xml; charset=utf-8" }, { ".plist", "application/xml; charset=utf-8" },
			{ ".json", "application/json; charset=utf-8" }, { ".html", "text/html; charset=utf-8" },
			{ ".m3u8", "application/vnd.apple.mpegurl; charset=utf-8" }, { ".css", "text/css; charset=utf-8" },
			{ ".txt", "text/plain; charset=utf-8" }, { ".png", "image/png" }, { ".jpg", "image/jpeg" },
			{ ".zip", "application/zip" }
		};

		static readonly Regex Placeholder = new Regex(@"\{\{(\w+)((?:[+-]\d+[dhm])*) ([^}]+)\}\}");
		static readonly Regex Offset = new Regex(@"([+-]\d+)([dhm])");
		static readonly Dictionary<string, string> DateFormats = new Dictionary<string, string> {
			{ "d", "yyyy/MM/dd" }, { "t", "HH:mm" }, { "dt", "yyyy/MM/dd HH:mm" }, { "dmy", "dd/MM/yyyy" }, { "iso", "yyyy-MM-dd'T'HH:mm:ss" }
		};

		/// <summary>Expands {{aes TEXT}} and dates {{BASE[+-N(d|h|m)]... FORMAT}}; BASE: now, today, tonight
		/// (halfway from now to midnight), week (a day between tomorrow and next Monday), monday (next Monday).</summary>
		static string Expand(string text)
		{
			var now = DateTime.Now;
			var tomorrow = now.Date.AddDays(1);
			var monday = now.Date.AddDays(7 - ((int)now.DayOfWeek + 6) % 7);
			return Placeholder.Replace(text, m => {
				var argument = m.Groups[3].Value;
				if (m.Groups[1].Value == "aes")
					return EncryptAes(argument);
				var time = m.Groups[1].Value switch {
					"now" => now,
					"today" => now.Date,
					"tonight" => now + (tomorrow - now) / 2,
					"week" => tomorrow.AddDays((monday - tomorrow).Days / 2),
					"monday" => monday,
					_ => throw new FormatException("unknown placeholder " + m.Value)
				};
				foreach (Match offset in Offset.Matches(m.Groups[2].Value))
				{
					var n = int.Parse(offset.Groups[1].Value);
					time = offset.Groups[2].Value == "d" ? time.AddDays(n) : offset.Groups[2].Value == "h" ? time.AddHours(n) : time.AddMinutes(n);
				}
				return time.ToString(DateFormats.TryGetValue(argument, out var format) ? format : argument, CultureInfo.InvariantCulture);
			});
		}

		sealed class Request
		{
			public readonly string Method, Host, Path, Query;
			public readonly Dictionary<string, string> Parameters = new Dictionary<string, string>();

			public Request(string method, string target, string tunnelHost, Dictionary<string, string> headers, byte[] body)
			{
				Method = method;
				if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
				{
					var slash = target.IndexOf('/', 7);
					Host = slash < 0 ? target.Substring(7) : target.Substring(7, slash - 7);
					target = slash < 0 ? "/" : target.Substring(slash);
				}
				else
					Host = tunnelHost ?? (headers.TryGetValue("Host", out var host) ? host : string.Empty);
				Host = Host.Split(':')[0].ToLowerInvariant();
				var question = target.IndexOf('?');
				Path = question < 0 ? target : target.Substring(0, question);
				Query = question < 0 ? string.Empty : target.Substring(question + 1);
				AddParameters(Query);
				if (headers.TryGetValue("Content-Type", out var type) && type.StartsWith("application/x-www-form-urlencoded"))
					AddParameters(Encoding.UTF8.GetString(body));
			}

			void AddParameters(string text)
			{
				foreach (var pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
				{
					var parts = pair.Split('=', 2);
					Parameters[WebUtility.UrlDecode(parts[0])] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : string.Empty;
				}
			}

			public string this[string name] { get { return Parameters.TryGetValue(name, out var value) ? value : string.Empty; } }
		}

		sealed class Response
		{
			readonly int status;
			readonly string type;
			readonly byte[] body;

			public Response(int status, string type = null, byte[] body = null)
			{
				this.status = status;
				this.type = type;
				this.body = body ?? Array.Empty<byte>();
			}

			public async Task WriteTo(Stream stream, bool headOnly, int delay)
			{
				var head = $"HTTP/1.1 {status} {(HttpStatusCode)status}\r\nContent-Length: {body.Length}\r\n";
				await Send(stream, head + (type == null ? string.Empty : "Content-Type: " + type + "\r\n") + "\r\n");
				if (delay > 0)
					await Task.Delay(delay);
				if (!headOnly)
					await stream.WriteAsync(body);
			}
		}
	}
}
