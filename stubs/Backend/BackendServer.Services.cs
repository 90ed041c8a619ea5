// Stand-in for the servers' dynamic services: SILK session and contact, stream tokens, stream hosts, Google Play purchases, push, geo-block, images, bandwidth files (see README: stubs/Backend).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Backend
{
	public record Purchase(string ProductId, string OrderId, string PurchaseToken, string PurchaseData);

	public partial class BackendServer
	{
		/// <summary>The subscription's product id (the configuration serves it AES-encrypted as IOSProductID).</summary>
		public const string ProductId = "ca_abo_monat";
		const string Silk = "www.tv-portal.example/SILK/services/public/";

		readonly Dictionary<string, (string Password, string Id)> customers = new Dictionary<string, (string, string)>();
		readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
		readonly List<Purchase> purchases = new List<Purchase>();
		readonly List<IReadOnlyDictionary<string, string>> contacts = new List<IReadOnlyDictionary<string, string>>();
		readonly List<string> pushTokens = new List<string>();
		readonly byte[] tokenKey = RandomNumberGenerator.GetBytes(32);
		static readonly JsonSerializerOptions Web = new JsonSerializerOptions(JsonSerializerDefaults.Web);
		static readonly byte[] EmptyZip = { 0x50, 0x4B, 5, 6, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 };

		#region test hooks
		/// <summary>Whether this machine counts as inside the licensed region (geo-block check); false by default.</summary>
		public bool LicensedRegion { get; set; }

		public void AddCustomer(string name, string password)
		{
			lock (customers) customers[name] = (password, "K" + (100001 + customers.Count));
		}

		/// <summary>Records a Google Play purchase of this device, as the billing stand-in then reports it.</summary>
		public Purchase RecordPurchase(string productId)
		{
			lock (purchases)
			{
				var order = $"GPA.3312-{RandomNumberGenerator.GetInt32(10000):D4}-{RandomNumberGenerator.GetInt32(10000):D4}-{purchases.Count + 10001}";
				var token = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(20));
				var data = JsonSerializer.Serialize(new { orderId = order, packageName = "de.sky.ca", productId, purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), purchaseState = 0, purchaseToken = token, autoRenewing = true });
				var purchase = new Purchase(productId, order, token, data);
				purchases.Add(purchase);
				return purchase;
			}
		}

		/// <summary>The contact form messages received (form fields; "message" decoded).</summary>
		public IReadOnlyList<IReadOnlyDictionary<string, string>> ContactMessages { get { lock (contacts) return contacts.ToList(); } }

		public IReadOnlyList<string> PushTokens { get { lock (pushTokens) return pushTokens.ToList(); } }
		#endregion

		Response Dynamic(Request request)
		{
			switch (request.Host + request.Path)
			{
				case Silk + "session":
					return request.Method == "DELETE" ? Logout(request) : request.Method == "POST" ? Login(request) : new Response(405);
				case Silk + "session/kill":
					return Kill(request);
				case Silk + "contact":
					return Contact(request);
				case Silk + "token":
					return Token(request);
				case "www.tv-portal.example/push/register":
					return Push(request);
				case "play.googleapis.example/androidpublisher/v3/purchases":
					lock (purchases) return Json(new { purchases });
				case "www.media-host.example/res/gb/DE_AT/geoblockDevice.zip":
					return LicensedRegion ? new Response(200, "application/zip", EmptyZip) : new Response(403);
				case "media-clips.example/system/bwcheck/bwcheck.ppt":
					return new Response(200, "application/vnd.ms-powerpoint", new byte[3275264]);
				case "media-clips.example/system/bwcheck/3gbwcheck.jpg":
					return new Response(200, "image/jpeg", new byte[633028]);
			}
			if ((request.Host == "www.streaming.example" || request.Host == "media-clips.example") && request.Path.EndsWith(".m3u8") && !Authorized(request))
				return new Response(403);
			if (request.Host == "img.tv-portal.example" && Regex.IsMatch(request.Path, @"\.(png|jpe?g)$", RegexOptions.IgnoreCase))
				return Image(request.Path);
			return null;
		}

		static Response Json(object value)
		{
			return new Response(200, "application/json; charset=utf-8", JsonSerializer.SerializeToUtf8Bytes(value, Web));
		}

		static Response Xml(string body)
		{
			return new Response(200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + body));
		}

		static Response Session(string code, string session = "", string customer = "")
		{
			return Xml($"<sessionElement><resultCode>{code}</resultCode><pellaTraSessionId>{session}</pellaTraSessionId><customerId>{customer}</customerId></sessionElement>");
		}

		Response Login(Request request)
		{
			lock (customers)
			{
				if (!customers.TryGetValue(request["customerCode"], out var customer))
					return Session("T_301");
				if (customer.Password != request["password"])
					return Session("T_302");
				var running = sessions.FirstOrDefault(s => s.Value == request["customerCode"]).Key;
				if (running != null)
					return Session("T_206", running, customer.Id);
				var session = Convert.ToHexString(RandomNumberGenerator.GetBytes(12));
				sessions[session] = request["customerCode"];
				return Session("T_100", session, customer.Id);
			}
		}

		Response Kill(Request request)
		{
			lock (customers)
			{
				if (!sessions.TryGetValue(request["pellatraSessionId"], out var name) || customers[name].Id != request["customerId"])
					return Session("T_303");
				sessions.Remove(request["pellatraSessionId"]);
				return Session("T_100");
			}
		}

		Response Logout(Request request)
		{
			lock (customers)
				return Session(sessions.Remove(request["pellatraSessionId"]) ? "T_100" : "T_303");
		}

		Response Contact(Request request)
		{
			var fields = new Dictionary<string, string>(request.Parameters);
			fields["message"] = WebUtility.UrlDecode(request["message"]);
			var code = !Regex.IsMatch(request["email"], @"^[^@\s]+@[^@\s]+\.[^@\s]+$") ? "S_201"
				: fields["message"].Trim().Length == 0 ? "S_202"
				: request["customerCode"].Trim().Length == 0 ? "S_203"
				: "S_100";
			if (code == "S_100")
				lock (contacts) contacts.Add(fields);
			return Xml($"<contactElement><resultCode>{code}</resultCode></contactElement>");
		}

		Response Push(Request request)
		{
			string device = null, app = null;
			var sandbox = false;
			try
			{
				var registration = JsonDocument.Parse(request["request"]).RootElement;
				device = registration.GetProperty("device").GetString();
				app = registration.GetProperty("app").GetString();
				sandbox = registration.TryGetProperty("sandbox", out var flag) && flag.GetBoolean();
			}
			catch (Exception) { }
			// the production service of the app CA_AND; a sandbox registration sent to it is refused
			if (string.IsNullOrEmpty(device) || app != "CA_AND" || sandbox)
				return Json(new { msg = "ERROR" });
			lock (pushTokens) pushTokens.Add(device);
			return Json(new { msg = "OK" });
		}

		// Free clips (FREE, VOD_PROSPECT) for anyone, scoped to /vod/free/; live and paid ones (LIVE, SKY, VOD) for a
		// running SILK session or a recorded purchase of ProductId, scoped to everything.
		Response Token(Request request)
		{
			var type = request["type"];
			var free = type == "FREE" || type == "VOD_PROSPECT";
			if (!free && type != "LIVE" && type != "SKY" && type != "VOD")
				return TokenAnswer("INPUT_FIELD_NON_VALID", "Unbekannter Inhaltstyp");
			if (!free && !Entitled(request))
				return TokenAnswer("COULD_NOT_AUTH", "Für diesen Inhalt ist ein Abo nötig");
			var parameters = $"exp={DateTimeOffset.UtcNow.AddHours(6).ToUnixTimeSeconds()}~acl={(free ? "/vod/free/*" : "/*")}";
			return TokenAnswer("OK", string.Empty, parameters + "~hmac=" + Sign(parameters));
		}

		static Response TokenAnswer(string code, string message, string urlParams = "")
		{
			return Json(new { resultCode = code, message, cookieName = "hdnea", urlParams });
		}

		bool Entitled(Request request)
		{
			var receipt = request["receipt"];
			lock (customers)
				if (sessions.ContainsKey(request["session"]))
					return true;
			lock (purchases)
				return receipt.Length > 0 && purchases.Any(p => p.ProductId == ProductId && (receipt == p.OrderId || receipt == p.PurchaseToken || receipt == p.PurchaseData));
		}

		bool Authorized(Request request)
		{
			var token = request["hdnea"];
			var mark = token.LastIndexOf("~hmac=", StringComparison.Ordinal);
			if (mark < 0 || Sign(token.Substring(0, mark)) != token.Substring(mark + 6))
				return false;
			var fields = token.Substring(0, mark).Split('~').Select(f => f.Split('=', 2)).ToDictionary(f => f[0], f => f[^1]);
			return long.Parse(fields["exp"]) > DateTimeOffset.UtcNow.ToUnixTimeSeconds() && request.Path.StartsWith(fields["acl"].TrimEnd('*'), StringComparison.Ordinal);
		}

		string Sign(string text)
		{
			return Convert.ToHexStringLower(HMACSHA256.HashData(tokenKey, Encoding.ASCII.GetBytes(text)));
		}

		/// <summary>AES as the app's Tools.EncryptStringAES with an empty secret: AES-256-CBC with PKCS7 padding, key = SHA-256 of
		/// the empty string, a random IV; base64 of the 16-byte IV followed by the cipher text.</summary>
		static string EncryptAes(string plainText)
		{
			using var aes = Aes.Create();
			aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(string.Empty));
			var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
			return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
		}

		static Response Image(string path)
		{
			var size = Regex.Match(Path.GetFileName(path), @"(\d+)x(\d+)");
			var width = size.Success ? Math.Clamp(int.Parse(size.Groups[1].Value), 1, 2048) : 320;
			var height = size.Success ? Math.Clamp(int.Parse(size.Groups[2].Value), 1, 2048) : 180;
			var pixels = new byte[(width * 3 + 1) * height];
			Array.Fill(pixels, (byte)0xCC);
			for (var row = 0; row < height; row++)
				pixels[row * (width * 3 + 1)] = 0;
			var compressed = new MemoryStream();
			using (var zlib = new ZLibStream(compressed, CompressionLevel.Fastest, true))
				zlib.Write(pixels);
			var header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 8;
			header[9] = 2;
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", compressed.ToArray());
			Chunk(png, "IEND", Array.Empty<byte>());
			return new Response(200, "image/png", png.ToArray());
		}

		static void Chunk(Stream png, string type, byte[] data)
		{
			var bytes = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			var number = new byte[4];
			BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
			png.Write(number);
			png.Write(bytes);
			var crc = 0xFFFFFFFFu;
			foreach (var b in bytes)
			{
				crc ^= b;
				for (var k = 0; k < 8; k++)
					crc = (crc >> 1) ^ (0xEDB88320u & (0u - (crc & 1)));
			}
			BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
			png.Write(number);
		}
	}
}
