// Stand-in for Mono.Android's Android.Resource constants (see README: stubs/Android).
namespace Android
{
	public sealed class Resource
	{
		public sealed class Attribute
		{
			public const int StatePressed = 16842919;
		}

		public sealed class Drawable
		{
			public const int IcMediaPause = 17301539;
			public const int IcMediaPlay = 17301540;
		}

		public sealed class Id
		{
			public const int Content = 16908290;
			public const int TabContent = 16908305;
			public const int TabHost = 16908306;
			public const int Tabs = 16908307;
		}
	}
}
