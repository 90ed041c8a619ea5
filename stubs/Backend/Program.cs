// Stand-in for the servers the app talks to (see README: stubs/Backend).
using System;
using System.Threading;

namespace Backend
{
	public static class Program
	{
		/// <summary>dotnet run --project stubs/Backend [-- --port N]: serves until killed.</summary>
		public static int Main(string[] args)
		{
			var port = 0;
			for (var i = 0; i + 1 < args.Length; i++)
				if (args[i] == "--port")
					port = int.Parse(args[i + 1]);
			using var server = new BackendServer(port);
			server.Start();
			BackendServer.TrustCertificateAuthority();
			Console.WriteLine("Backend proxy on http://127.0.0.1:{0}/ (https certificates from the CA in {1})", server.Port, BackendServer.CertificateAuthorityFile);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
