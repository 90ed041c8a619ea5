// The host's part (see README: stubs/Device): starts the backend and the app, passes the user's input.
using System;
using Backend;

namespace Device
{
	public static class Program
	{
		// dotnet run --project stubs/Device [-- --data DIR]: reads commands, one a line, until quit or end of input.
		public static int Main(string[] args)
		{
			var data = Array.IndexOf(args, "--data") is var i && i >= 0 && i + 1 < args.Length ? args[i + 1] : null;
			BackendServer.TrustCertificateAuthority();
			using var server = new BackendServer();
			server.Start();
			var device = DeviceHost.Boot(server, data);
			Console.WriteLine("SyleNia on the device; backend on {0}, data in {1}", server.ProxyUri, device.DataDirectory);
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
				Console.Write(device.Run(line));
			device.Dispose();
			return 0;
		}
	}
}
