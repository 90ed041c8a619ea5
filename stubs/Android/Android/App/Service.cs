// Stand-in for Mono.Android's Android.App.Service, ServiceAttribute, IntentFilterAttribute and Context.BindService
// (see README: stubs/Android): the bindable services of the device are the [Service] classes of the other apps'
// stand-ins (assembly ThirdParty), found by the actions of their [IntentFilter].
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
	public abstract class Service : ContextWrapper
	{
		static readonly Lazy<Dictionary<string, Type>> installed = new Lazy<Dictionary<string, Type>>(() => Assembly.Load("ThirdParty").GetTypes()
			.Where(type => type.IsSubclassOf(typeof(Service)) && type.IsDefined(typeof(ServiceAttribute), false))
			.SelectMany(type => type.GetCustomAttributes<IntentFilterAttribute>().SelectMany(filter => filter.Actions).Select(action => (action, type)))
			.ToDictionary(service => service.action, service => service.type));
		static readonly HashSet<IServiceConnection> bound = new HashSet<IServiceConnection>();

		public abstract IBinder OnBind(Intent intent);

		static Type Find(Intent intent)
		{
			return intent.Action != null && installed.Value.TryGetValue(intent.Action, out var type) ? type : null;
		}

		// What PackageManager.QueryIntentServices answers.
		internal static IList<ResolveInfo> Query(Intent intent)
		{
			return Find(intent) == null ? new List<ResolveInfo>() : new List<ResolveInfo> { new ResolveInfo() };
		}

		// Like Android, connects on the main thread, and not at all when unbound before.
		internal static bool Bind(Intent intent, IServiceConnection connection)
		{
			var type = Find(intent);
			if (type == null)
				return false;
			bound.Add(connection);
			Application.SynchronizationContext.Post(_ => {
				if (bound.Contains(connection))
					connection.OnServiceConnected(new ComponentName(type.Namespace, type.FullName), ((Service)Activator.CreateInstance(type)).OnBind(intent));
			}, null);
			return true;
		}

		internal static void Unbind(IServiceConnection connection)
		{
			bound.Remove(connection);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions) { Actions = actions; }

		public string[] Actions { get; }
	}
}

namespace Android.Content
{
	public partial class ContextWrapper
	{
		public override bool BindService(Intent service, IServiceConnection conn, Bind flags) { return Android.App.Service.Bind(service, conn); }

		public override void UnbindService(IServiceConnection conn) { Android.App.Service.Unbind(conn); }
	}
}
