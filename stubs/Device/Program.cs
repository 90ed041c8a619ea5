// The host's part (see README: stubs/Device): starts the backend and the app, passes the user's input.
using System;
using Backend;

namespace Device
{
	public static class Program
	{
		// dotnet run --project stubs/Device [-- --data DIR]: reads commands, one a line, until quit or end of input; the app's
		// own console output (its log) goes to standard error.
		public static int Main(string[] args)
		{
			var data = Array.IndexOf(args, "--data") is var i && i >= 0 && i + 1 < args.Length ? args[i + 1] : null;
			BackendServer.TrustCertificateAuthority();
			using var server = new BackendServer();
			server.Start();
			var output = Console.Out;
			Console.SetOut(Console.Error);
			var device = DeviceHost.Boot(server, data);
			output.WriteLine("SyleNia on the device; backend on {0}, data in {1}", server.ProxyUri, device.DataDirectory);
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
				output.Write(device.Run(line));
			device.Dispose();
			return 0;
		}
	}
}
