// Stand-in for Mono.Android's Java.Interop.TypeManager (see README: stubs/Android).
// Maps Java class names to the managed peer types that the bindings register by package.
using System;
using System.Collections.Concurrent;

namespace Java.Interop
{
	public static class TypeManager
	{
		static readonly ConcurrentDictionary<string, Converter<string, Type>> packages = new ConcurrentDictionary<string, Converter<string, Type>>();

		public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
		{
			for (int i = 0; i < packages.Length; i++)
				TypeManager.packages[packages[i]] = lookups[i];
		}

		/// <summary>The managed type name of a mapping entry "java/Name:Managed.Name".</summary>
		public static string LookupTypeMapping(string[] mappings, string javaType)
		{
			foreach (var mapping in mappings)
				if (mapping.StartsWith(javaType + ":", StringComparison.Ordinal))
					return mapping.Substring(javaType.Length + 1);
			return null;
		}

		internal static Type Lookup(string javaType)
		{
			var slash = javaType.LastIndexOf('/');
			return slash > 0 && packages.TryGetValue(javaType.Substring(0, slash), out var lookup) ? lookup(javaType) : null;
		}
	}
}
