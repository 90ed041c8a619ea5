using System.Collections.Generic;

namespace ZalreVia.Control
{
	/// <summary>
	/// The label and message tables (globalText, textMessages) merged into one.
	/// </summary>
	public class StringsSettings
	{
		// keys of the served error-message plist (AppLogic.ErrorMessager)
		public const string ERROR_KEY_UNKNOWN_ERROR = "unknownError";
		public const string ERROR_KEY_NO_INTERNET_CONNECTION = "noInternetConnection";
		public const string ERROR_KEY_LICENCE_ERROR = "licenceError";

		readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public void UpdateStrings(Dictionary<string, string> newStrings)
		{
			foreach (var pair in newStrings)
				strings[pair.Key] = pair.Value;
		}

		public string GetString(string key)
		{
			string value;
			return strings.TryGetValue(key, out value) ? value : string.Empty;
		}
	}
}
