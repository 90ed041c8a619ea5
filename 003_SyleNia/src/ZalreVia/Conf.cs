/*
 * Holds the fixed strings the app shares: the configuration XML addresses per platform, the portal
 * host, the settings file names and the keys under which entries are stored in the settings file.
 * The iOS address is a format string whose single placeholder is filled twice, once in the folder
 * and once in the file name.
 */
namespace ZalreVia
{
	public static class Conf
	{
		// General settings
		public static readonly string CONFIG_FILE_URL_ANDROID = "http://www.tv-portal.example/multiplatform/android/zalrevia/configuration_android_V7.xml";

		// iOS VERSION ONLY 
		public static readonly string CONFIG_FILE_URL_IOS = "http://www.tv-portal.example/multiplatform/{0}/zalrevia/configuration_{0}_V6.xml";

		// general host
		public const string ENV_HOST = "www.tv-portal.example";

		// settings save names
		public const string SETTINGS_FILE_OLD = "settings.plist";
		public const string SETTINGS_FILE = "settings_new.plist";
		// Settings file key names
		public const string FIRST_TIME_BOOTUP_KEY = "first_time_bootup";
		public const string RECEIPT_ID_KEY = "receipt_id";
		public const string PUSH_TOKEN_KEY = "push_token_new";
		public const string CUSTOMER_NAME_KEY = "CUSTOMER_NAME";
		public const string PASSWORD_KEY = "PASSWORD";
		public const string SESSION_KEY = "SESSION";
		public const string CUSTOM_ID_KEY = "CUSTOM_ID";
		public const string COMM_MSG_KEY = "comm_msg";
		public const string COMM_MSG_ID_KEY = "comm_msg";
		public const string PUSH_DISABLED_KEY = "push_disabled";
	}
}
