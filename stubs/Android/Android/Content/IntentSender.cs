// Stand-in for Mono.Android's Android.Content.IntentSender and Activity.StartIntentSenderForResult (see README: stubs/Android).
namespace Android.Content
{
	public sealed class IntentSender : Java.Lang.Object
	{
		internal IntentSender(Intent intent) { Intent = intent; }

		internal Intent Intent { get; }
	}
}

namespace Android.App
{
	public partial class Activity
	{
		public void StartIntentSenderForResult(Android.Content.IntentSender intent, int requestCode, Android.Content.Intent fillInIntent, Android.Content.ActivityFlags flagsMask, Android.Content.ActivityFlags flagsValues, int extraFlags)
		{
			StartActivityForResult(intent.Intent, requestCode);
		}
	}
}
