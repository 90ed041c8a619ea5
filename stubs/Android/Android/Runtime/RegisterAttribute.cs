// Stand-in for Mono.Android's Android.Runtime.RegisterAttribute (see README: stubs/Android).
// It names the Java class, method or field a managed member stands for.
using System;

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name)
		{
			Name = name;
		}

		public RegisterAttribute(string name, string signature, string connector)
			: this(name)
		{
			Signature = signature;
		}

		public string Name { get; }
		public string Signature { get; set; }
		public bool DoNotGenerateAcw { get; set; }
	}
}
