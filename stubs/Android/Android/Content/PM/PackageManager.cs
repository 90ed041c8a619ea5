// Stand-in for Mono.Android's Android.Content.PM.PackageManager, PackageInfo, ResolveInfo and PackageInfoFlags (see README: stubs/Android).
using System;
using System.Collections.Generic;

namespace Android.Content.PM
{
	public abstract class PackageManager : Java.Lang.Object
	{
		public abstract Intent GetLaunchIntentForPackage(string packageName);

		public abstract PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags);

		public abstract IList<ResolveInfo> QueryIntentServices(Intent intent, PackageInfoFlags flags);

		public class NameNotFoundException : Exception
		{
			public NameNotFoundException(string name) : base(name) { }
		}
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName;
		public string VersionName;
	}

	public class ResolveInfo : Java.Lang.Object
	{
	}

	[Flags]
	public enum PackageInfoFlags
	{
		Activities = 1,
	}
}
