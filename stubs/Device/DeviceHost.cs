// The host's part (see README: stubs/Device): boots the app in a fresh load context, points it at the backend and passes it commands.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading;
using Backend;

namespace Device
{
	public sealed class DeviceHost : IDisposable
	{
		static readonly string[] loaded = { "Mono.Android", "ThirdParty", "Fennonia", "BelneLor", "SyleNia", "Newtonsoft.Json", "Device" };
		static readonly string folder = Path.GetDirectoryName(typeof(DeviceHost).Assembly.Location);
		readonly AssemblyLoadContext context;
		readonly Func<string, string> run;
		readonly string home;
		readonly bool temporary;

		DeviceHost(AssemblyLoadContext context, Func<string, string> run, string dataDirectory, string home, bool temporary)
		{
			this.context = context;
			this.run = run;
			DataDirectory = dataDirectory;
			this.home = home;
			this.temporary = temporary;
		}

		// The app's data folder: $HOME, with the app's Documents in $HOME/Documents.
		public string DataDirectory { get; }

		// Starts the app on the backend with dataDir as its data folder (a new temporary one when null), with the
		// device's network switched off from the start when online is false.
		public static DeviceHost Boot(BackendServer server, string dataDir = null, bool online = true)
		{
			BackendServer.TrustCertificateAuthority();
			HttpClient.DefaultProxy = WebRequest.DefaultWebProxy = new WebProxy(server.ProxyUri) { BypassProxyOnLocal = true };
			var temporary = dataDir == null;
			dataDir = Path.GetFullPath(dataDir ?? Directory.CreateTempSubdirectory("sylenia-").FullName);
			Directory.CreateDirectory(Path.Combine(dataDir, "Documents"));
			var home = Environment.GetEnvironmentVariable("HOME");
			Environment.SetEnvironmentVariable("HOME", dataDir);
			var context = new AppLoadContext();
			var phone = context.LoadFromAssemblyName(new AssemblyName("Device")).GetType("Device.Phone");
			var start = phone.GetMethod("Start", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			var run = (Func<string, string>)start.Invoke(null, new object[] { folder, online });
			return new DeviceHost(context, run, dataDir, home, temporary);
		}

		// Runs one command line and returns what it prints.
		public string Run(string command) { return run(command); }

		// Reads the screen until it contains text; returns that screen, or throws with the last screen.
		public string WaitFor(string text, int timeoutMs)
		{
			var end = Environment.TickCount64 + timeoutMs;
			while (true)
			{
				var screen = run("screen");
				if (screen.Contains(text))
					return screen;
				if (Environment.TickCount64 > end)
					throw new TimeoutException("\"" + text + "\" not shown within " + timeoutMs + " ms; the screen:\n" + screen);
				Thread.Sleep(100);
			}
		}

		public void Dispose()
		{
			run("quit");
			context.Unload();
			Environment.SetEnvironmentVariable("HOME", home);
			if (temporary)
				try { Directory.Delete(DataDirectory, true); } catch (IOException) { }
		}

		sealed class AppLoadContext : AssemblyLoadContext
		{
			public AppLoadContext() : base("SyleNia", true) { }

			protected override Assembly Load(AssemblyName name)
			{
				return loaded.Contains(name.Name) ? LoadFromAssemblyPath(Path.Combine(folder, name.Name + ".dll")) : null;
			}
		}
	}
}
