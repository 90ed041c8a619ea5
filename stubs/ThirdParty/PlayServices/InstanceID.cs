// Stand-in for Google Play services' GCM registration (Xamarin.GooglePlayServices.Gcm: InstanceID, GoogleCloudMessaging)
// (see README: stubs/ThirdParty): hands out the device's registration token, derived from its Android id; DeleteToken revokes
// it, and the next GetToken hands out a new one (the instance's generation is kept in the app's data folder).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Android.Content;
using Android.Provider;

namespace Android.Gms.Gcm
{
	public class GoogleCloudMessaging : Java.Lang.Object
	{
		public const string InstanceIdScope = "GCM";
	}
}

namespace Android.Gms.Gcm.Iid
{
	public class InstanceID : Java.Lang.Object
	{
		readonly Context context;

		InstanceID(Context context) { this.context = context; }

		public static InstanceID GetInstance(Context context) { return new InstanceID(context); }

		public string GetToken(string authorizedEntity, string scope)
		{
			var androidId = Settings.Secure.GetString(context.ContentResolver, Settings.Secure.AndroidId);
			var generation = File.Exists(Generation) ? "/" + File.ReadAllText(Generation) : "";
			return "APA91b" + Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(androidId + "/" + authorizedEntity + "/" + scope + generation)));
		}

		public void DeleteToken(string authorizedEntity, string scope)
		{
			File.WriteAllText(Generation, (File.Exists(Generation) ? int.Parse(File.ReadAllText(Generation)) + 1 : 1).ToString());
		}

		static string Generation { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "gcm_instance"); } }
	}
}
