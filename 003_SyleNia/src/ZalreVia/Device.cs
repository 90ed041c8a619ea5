/*
 * Supplies static device facts: the current UI language, the Android secure identifier and a fixed
 * device-type string.
 */
using System;
using Android.Content;
using Android.Provider;
using Android.Telephony;
using ZalreVia.Control;

namespace ZalreVia
{
	public class Device
	{
		public Device ()
		{
		}

		public static string GetCurrentLocale()
		{
			// Returns only the language part of the current culture, for example "de" for German.
			return global::System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
		}

		/// <summary>
		/// Gets the UUID [secured/serial] of the android phone
		/// </summary>
		/// <value>The UUI.</value>
		public static string UUID
		{
			get {
				// Nothing is cached, so each read queries the content resolver again.
				var strUUID = Settings.Secure.GetString(AppLogic.Context.ContentResolver, Settings.Secure.AndroidId);
				return strUUID;
			}
		}

		public static string GetDeviceType() {
			return "iphone";
		}
	}
}
