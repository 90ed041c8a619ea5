using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ZalreVia.Control
{
	/// <summary>
	/// An Apple XML property list (&lt;plist&gt;&lt;dict&gt;): string, integer (int, long when too big), real (double),
	/// true/false (bool), date (local DateTime), dict (PlistParser), array (List&lt;object&gt;).
	/// </summary>
	public class PlistParser : Dictionary<string, object>
	{
		public PlistParser()
		{
		}

		public PlistParser(string xml)
		{
			var dict = XDocument.Parse(xml).Element("plist")?.Element("dict");
			if (dict == null)
				throw new FormatException("No <plist><dict> document");
			Read(dict);
		}

		public static PlistParser LoadFromFile(string fileName)
		{
			var path = Path.Combine(AppLogic.PathToMyDocuments(), fileName);
			return File.Exists(path) ? new PlistParser(File.ReadAllText(path)) : new PlistParser();
		}

		public void Save(string fileName)
		{
			new XDocument(
				new XDocumentType("plist", "-//Apple//DTD PLIST 1.0//EN", "http://www.apple.com/DTDs/PropertyList-1.0.dtd", null),
				new XElement("plist", new XAttribute("version", "1.0"), Write(this)))
				.Save(Path.Combine(AppLogic.PathToMyDocuments(), fileName));
		}

		public string GetString(string key)
		{
			object value;
			return TryGetValue(key, out value) ? Convert.ToString(value, CultureInfo.InvariantCulture) : string.Empty;
		}

		public PlistParser GetDict(string key)
		{
			object value;
			TryGetValue(key, out value);
			var dict = value as PlistParser;
			return dict != null ? dict : new PlistParser();
		}

		public int GetInt(string key)
		{
			object value;
			return TryGetValue(key, out value) ? Convert.ToInt32(value, CultureInfo.InvariantCulture) : 0;
		}

		public float GetFloat(string key)
		{
			object value;
			return TryGetValue(key, out value) ? Convert.ToSingle(value, CultureInfo.InvariantCulture) : 0;
		}

		public bool GetBool(string key)
		{
			object value;
			return TryGetValue(key, out value) && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
		}

		void Read(XElement dict)
		{
			string key = null;
			foreach (var element in dict.Elements())
			{
				if (element.Name == "key")
					key = element.Value;
				else
					this[key] = Read(element.Name.LocalName, element);
			}
		}

		static object Read(string type, XElement element)
		{
			switch (type)
			{
			case "dict":
				var dict = new PlistParser();
				dict.Read(element);
				return dict;
			case "array":
				return element.Elements().Select(item => Read(item.Name.LocalName, item)).ToList();
			case "integer":
				var number = long.Parse(element.Value, CultureInfo.InvariantCulture);
				return number >= int.MinValue && number <= int.MaxValue ? (object)(int)number : number;
			case "real":
				return double.Parse(element.Value, CultureInfo.InvariantCulture);
			case "true":
				return true;
			case "false":
				return false;
			case "date":
				return DateTime.Parse(element.Value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal).ToLocalTime();
			default:
				return element.Value;
			}
		}

		static XElement Write(object value)
		{
			var dict = value as IDictionary<string, object>;
			if (dict != null)
				return new XElement("dict", dict.SelectMany(pair => new[] { new XElement("key", pair.Key), Write(pair.Value) }));
			if (value is bool)
				return new XElement((bool)value ? "true" : "false");
			if (value is int || value is long)
				return new XElement("integer", value);
			if (value is double || value is float)
				return new XElement("real", value);
			if (value is DateTime)
				return new XElement("date", ((DateTime)value).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture));
			var list = value as IEnumerable;
			if (list != null && !(value is string))
				return new XElement("array", list.Cast<object>().Select(Write));
			return new XElement("string", value);
		}
	}
}
