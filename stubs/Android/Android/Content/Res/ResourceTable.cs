// Part of the Android stand-in (see README: stubs/Android): the names and ids of the app's resources, read by
// reflection from the app assembly's generated Resource class, and the files under <app base dir>/Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
	internal static class ResourceTable
	{
		static readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>(StringComparer.OrdinalIgnoreCase);
		static Dictionary<string, string> strings;
		static int nextId = 0x7f0f0000;

		internal static string BaseDirectory { get; private set; }

		internal static Type ResourceClass { get; private set; }

		internal static void Load(Assembly app, string baseDirectory)
		{
			BaseDirectory = baseDirectory;
			ResourceClass = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.DeclaringType == null && t.GetNestedType("Id") != null);
			Add(typeof(Android.Resource), "android:");
			if (ResourceClass != null)
				Add(ResourceClass, "");
		}

		static void Add(Type resource, string prefix)
		{
			foreach (var kind in resource.GetNestedTypes())
				foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static))
					if (field.FieldType == typeof(int))
					{
						var id = field.IsLiteral ? (int)field.GetRawConstantValue() : (int)field.GetValue(null);
						Table(ids, prefix + kind.Name)[field.Name] = id;
						Table(names, kind.Name)[id] = field.Name;
					}
		}

		static Dictionary<TKey, TValue> Table<TKey, TValue>(Dictionary<string, Dictionary<TKey, TValue>> tables, string kind)
		{
			if (!tables.TryGetValue(kind, out var table))
			{
				var ignoreCase = typeof(TKey) == typeof(string) && kind.StartsWith("android:");
				tables[kind] = table = ignoreCase ? new Dictionary<TKey, TValue>((IEqualityComparer<TKey>)StringComparer.OrdinalIgnoreCase) : new Dictionary<TKey, TValue>();
			}
			return table;
		}

		internal static string Name(string kind, int id)
		{
			return names.TryGetValue(kind, out var table) && table.TryGetValue(id, out var name) ? name : null;
		}

		internal static int Id(string kind, string name)
		{
			return ids.TryGetValue(kind, out var table) && table.TryGetValue(name, out var id) ? id : 0;
		}

		internal static int IdOrNew(string name)
		{
			var id = Id("Id", name);
			if (id == 0)
			{
				Table(ids, "Id")[name] = id = nextId++;
				Table(names, "Id")[id] = name;
			}
			return id;
		}

		// "@+id/x", "@id/x", "@android:id/x" -> the id; "@drawable/x" -> (kind, name)
		internal static int Reference(string value, string kind)
		{
			if (value == null || !value.StartsWith("@"))
				return 0;
			var slash = value.IndexOf('/');
			var android = value.StartsWith("@android:");
			var name = value.Substring(slash + 1);
			if (kind == "Id" && !android)
				return IdOrNew(name);
			return Id((android ? "android:" : "") + kind, android ? name.Replace("_", "") : name);
		}

		internal static string Text(string value)
		{
			if (value == null || !value.StartsWith("@string/"))
				return value;
			if (strings == null)
			{
				strings = new Dictionary<string, string>();
				var file = Path.Combine(BaseDirectory, "Resources", "values", "strings.xml");
				if (File.Exists(file))
					foreach (var s in XDocument.Load(file).Root.Elements("string"))
						strings[(string)s.Attribute("name")] = s.Value;
			}
			return strings.TryGetValue(value.Substring(8), out var text) ? text : value;
		}

		internal static string PathOf(string folder, int id, string extension)
		{
			var name = Name(folder == "layout" ? "Layout" : "Drawable", id);
			if (name == null)
				throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
			return Path.Combine(BaseDirectory, "Resources", folder, name + extension);
		}
	}
}
