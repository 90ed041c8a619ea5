/*
 * Reads a customer message from the app's global string configuration and decides whether it
 * should be shown. Parse resets the dates and release limit, copies each non-empty configured
 * string over its property, parses the time window and then sets IsActive from a version test and
 * a time test. CheckForMessage runs Parse again on every call, so the properties reflect the
 * configuration at that moment.
 */
using System;
using System.IO;
using Path = System.IO.Path;
using System.Text;
using ZalreVia.Connection;
using Android.Graphics;
using System.Security.Cryptography.X509Certificates;
using System.Globalization;
using Android.Content;
using Android.Provider;
using Newtonsoft.Json;
using Android.Webkit;
using Android.Content.Res;

namespace ZalreVia.Control
{
	public class CustomerCommunications
	{

		private const String ACTION_LABEL_LOCAL_PATTERN		= "buttonActionURL_{0}";
		private String ACTION_LABEL_LOCAL					= null;

		public CustomerCommunications (String langCode)
		{
			// The language code is upper-cased into the key suffix, so "en" gives
			// "buttonActionURL_EN" as the configuration key that Link is read from.
			ACTION_LABEL_LOCAL	= String.Format(ACTION_LABEL_LOCAL_PATTERN, langCode.ToUpper());
			// Text properties start as empty strings so that keys missing from the configuration
			// leave them empty rather than null; UpperRelease is not set here and stays null until
			// Parse runs.
			Link				= Title = Message = ActionButton_1 = ActionButton_2 = ActionButton_2_Settings = string.Empty;
		}

		public bool IsActive {
			get;
			private set;
		}
		public String Title {
			get;
			private set;
		}
		public String Message {
			get;
			private set;
		}
		public String ActionButton_1 {
			get;
			private set;
		}
		public String ActionButton_2 {
			get;
			private set;
		}
		public String ActionButton_2_Settings {
			get;
			private set;
		}
		public String Link {
			get;
			private set;
		}
		public DateTime EndTime {
			get;
			private set;
		}
		public DateTime StartTime {
			get;
			private set;
		}
		public String UpperRelease {
			get;
			private set;
		}
		public REPEAT Repeat {
			get;
			private set;
		}

		public String GetCachedFilePath()
		{
			return Path.Combine(AppLogic.PathToMyDocuments(), "customerMessage.xml");
		}

		public bool CheckForMessage()
		{
			Parse();
			return IsActive;
		}

		public override int GetHashCode()
		{
			// Title and message are hashed through MD5 instead of string.GetHashCode, which is not
			// guaranteed to be stable between runs, so the result stays the same across app starts
			// for the same content.
			return StableHash(Title) ^ StableHash(Message) ^ StartTime.GetHashCode() ^ EndTime.GetHashCode();
		}

		static int StableHash(string text)
		{
			// Uses the first four bytes of the MD5 digest of the UTF-8 text as an int, and hashes
			// null as an empty string.
			using (var md5 = System.Security.Cryptography.MD5.Create())
				return BitConverter.ToInt32(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)), 0);
		}

		void Parse()
		{
			var ci		= CultureInfo.CreateSpecificCulture("de-DE");
			var format	= "yyyy/MM/dd HH:mm";
			this.IsActive	= true;

			// default values
			this.StartTime	= DateTime.MaxValue;
			// With start at MaxValue and end at MinValue, a message that lacks either time can
			// never pass the window test at the end.
			this.EndTime	= DateTime.MinValue;

			this.UpperRelease	= "9999999.9.9";

			var labelValue		= AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelCustomerCommunicationTitle");
			if(labelValue != null && labelValue.Length > 0)
			{
				this.Title		= labelValue;
			}

			labelValue			= AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelCustomerCommunicationMessage");
			if(labelValue != null && labelValue.Length > 0)
			{
				this.Message	= labelValue;
			}

			labelValue			= AppLogic.Instance.GlobalConfig.GetStrings().GetString("buttonActionButton1");
			if(labelValue != null && labelValue.Length > 0)
			{
				this.ActionButton_1	= labelValue;
			}

			labelValue			= AppLogic.Instance.GlobalConfig.GetStrings().GetString("buttonActionButton2");
			if(labelValue != null && labelValue.Length > 0)
			{
				this.ActionButton_2	= labelValue;
			}

			labelValue			= AppLogic.Instance.GlobalConfig.GetStrings().GetString("buttonActionButton_2_Settings");
			if(labelValue != null && labelValue.Length > 0)
			{
				this.ActionButton_2_Settings	= labelValue;
			}

			labelValue			= AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelUpperRelease");
			if(labelValue != null && labelValue.Length > 0)
			{
				this.UpperRelease	= labelValue;
			}

			labelValue			= AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelRepeat");
			if(labelValue != null && labelValue.Length > 0)
			{
				// Only "Yes" and "Daily" are recognised, and the match is case-sensitive; any
				// other non-empty value means NO. A missing key leaves Repeat unchanged, and it
				// starts as DAILY because that is the enum's first member.
				this.Repeat	= labelValue.Equals("Yes") ? REPEAT.ALLWAYS : ( labelValue.Equals("Daily") ? REPEAT.DAILY : REPEAT.NO );
			}

			labelValue			= AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelStartTime");
			if(labelValue != null && labelValue.Length > 0)
			{
				// The "/" in the format stands for the culture's date separator, which is a dot
				// for de-DE, so values must use dots and 24-hour time; a mismatch makes ParseExact
				// throw FormatException.
				this.StartTime	= DateTime.ParseExact(labelValue, format, ci);
			}

			labelValue			= AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelEndTime");
			if(labelValue != null && labelValue.Length > 0)
			{
				this.EndTime	= DateTime.ParseExact(labelValue, format, ci);
			}

			labelValue			= AppLogic.Instance.GlobalConfig.GetStrings().GetString(ACTION_LABEL_LOCAL);
			if(labelValue != null && labelValue.Length > 0)
			{
				this.Link		= labelValue;
			}


			var minRelease		= this.UpperRelease;
			Version appVersion	= Version.Parse(AppLogic.Instance.GlobalConfig.AppVersion);
			Version minVersion	= Version.Parse(minRelease);
			int versionCheck	= appVersion.CompareTo(minVersion);
			var now				= DateTime.Now;
			// The message is active only for app versions strictly below UpperRelease and while
			// local time is inside the inclusive window. For example, app version 2.3.1 against
			// 3.0 compares as -1, so the version test passes.
			this.IsActive		= versionCheck < 0 && this.StartTime <= now && this.EndTime >= now;
		}

		public enum REPEAT {
			DAILY, ALLWAYS, NO
		}

	}
}
