// Stand-in for Mono.Android's Android.Runtime.JNIEnv (see README: stubs/Android).
// There is no Java VM: this is a small object table. A handle (a reference) points at a Java-side
// object (a stand-in class of ThirdParty, a string, a map, an array) or at a managed peer; a class is
// found by its JNI name, a method or field by name and signature, all through [Register] attributes.
// A name registered both by a Java-side stand-in (a type that is no IJavaObject) and by a binding's
// peer class resolves to the Java-side stand-in; among peer types an interface comes first.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;

namespace Android.Runtime
{
	public static class JNIEnv
	{
		sealed class JavaClass
		{
			public string Name;
			public Type Type;
		}

		static readonly ConcurrentDictionary<IntPtr, object> refs = new ConcurrentDictionary<IntPtr, object>();
		static readonly ConcurrentDictionary<string, IntPtr> classes = new ConcurrentDictionary<string, IntPtr>();
		static readonly ConcurrentDictionary<(Type, string, string, bool), IntPtr> members = new ConcurrentDictionary<(Type, string, string, bool), IntPtr>();
		static readonly ConditionalWeakTable<object, Java.Lang.Object> peers = new ConditionalWeakTable<object, Java.Lang.Object>();

		static JNIEnv()
		{
			Java.Lang.Object.PeerFactory = CreatePeer;
		}

		internal static IntPtr Add(object value)
		{
			if (value == null)
				return IntPtr.Zero;
			var handle = Java.Lang.Object.NewHandle();
			refs[handle] = value;
			return handle;
		}

		/// <summary>What a handle refers to: its Java-side object, else its managed peer.</summary>
		internal static object Target(IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			return refs.TryGetValue(handle, out var value) ? value : Java.Lang.Object.PeekObject(handle);
		}

		internal static string JavaToString(IntPtr handle)
		{
			return refs.TryGetValue(handle, out var value) && !(value is IJavaObject) ? value.ToString() : null;
		}

		static bool IsJavaSide(Type type)
		{
			return !typeof(IJavaObject).IsAssignableFrom(type);
		}

		static IJavaObject CreatePeer(IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			var target = Target(handle);
			if (target == null)
				return null;
			var peer = target as Java.Lang.Object;
			if (peer == null && peers.TryGetValue(target, out var known) && known.Handle != IntPtr.Zero)
				peer = known;
			if (peer != null) {
				if (transfer != JniHandleOwnership.DoNotTransfer)
					DeleteLocalRef(handle);
				return peer;
			}
			var mapped = Java.Interop.TypeManager.Lookup(ClassOf(target).Name);
			if (mapped != null && type.IsAssignableFrom(mapped))
				type = mapped;
			if (type.IsInterface || type.IsAbstract)
				type = type.Assembly.GetType(type.FullName + "Invoker", true);
			if (transfer == JniHandleOwnership.DoNotTransfer)
				handle = NewGlobalRef(handle);
			peer = (Java.Lang.Object) Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, JniHandleOwnership.TransferLocalRef }, null);
			peers.AddOrUpdate(target, peer);
			return peer;
		}

		static Type Lookup(string name)
		{
			var mono = typeof(JNIEnv).Assembly;
			Assembly.Load("ThirdParty");
			return AssemblyLoadContext.GetLoadContext(mono).Assemblies
				.Where(a => a == mono || a.GetReferencedAssemblies().Any(r => r.Name == mono.GetName().Name))
				.SelectMany(a => a.GetTypes())
				.Where(t => t.GetCustomAttribute<RegisterAttribute>(false)?.Name == name)
				.OrderBy(t => IsJavaSide(t) ? 0 : t.IsInterface ? 1 : 2)
				.FirstOrDefault();
		}

		static IntPtr ClassHandle(string name, Func<Type> resolve)
		{
			return classes.GetOrAdd(name, n => Add(new JavaClass { Name = n, Type = resolve() ?? throw new TypeLoadException("java.lang.NoClassDefFoundError: " + n) }));
		}

		static JavaClass Class(IntPtr jclass)
		{
			return (JavaClass) Target(jclass);
		}

		static JavaClass ClassOf(object value)
		{
			var type = value.GetType();
			return Class(ClassHandle(type.GetCustomAttribute<RegisterAttribute>(false)?.Name ?? type.FullName, () => type));
		}

		public static IntPtr FindClass(string classname)
		{
			return ClassHandle(classname, () => Lookup(classname));
		}

		public static IntPtr FindClass(string className, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass(className);
			return cachedJniClassHandle;
		}

		public static IntPtr GetObjectClass(IntPtr jobject)
		{
			return Add(ClassOf(Target(jobject)));
		}

		public static string GetClassNameFromInstance(IntPtr jobject)
		{
			return ClassOf(Target(jobject)).Name.Replace('/', '.');
		}

		public static bool IsInstanceOf(IntPtr obj, IntPtr clazz)
		{
			return Class(clazz).Type.IsInstanceOfType(Target(obj));
		}

		static IntPtr Member(JavaClass jclass, string name, string sig, bool field)
		{
			var type = jclass.Type;
			return members.GetOrAdd((type, name, sig, field), key => {
				var wanted = name == "<init>" ? ".ctor" : name;
				var found = type.GetInterfaces().Prepend(type)
					.SelectMany(t => t.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy))
					.FirstOrDefault(m => (field ? m is FieldInfo || m is PropertyInfo : m is MethodBase)
						&& m.GetCustomAttribute<RegisterAttribute>(true) is RegisterAttribute r
						&& r.Name == wanted && (field || r.Signature == sig));
				return Add(found ?? throw new MissingMemberException(string.Format("java.lang.NoSuch{0}Error: {1}.{2}{3}", field ? "Field" : "Method", jclass.Name, name, sig)));
			});
		}

		public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
		{
			return Member(Class(kls), name, signature, false);
		}

		public static IntPtr GetStaticMethodID(IntPtr jclass, string name, string sig)
		{
			return Member(Class(jclass), name, sig, false);
		}

		public static IntPtr GetFieldID(IntPtr jclass, string name, string sig)
		{
			return Member(Class(jclass), name, sig, true);
		}

		public static IntPtr GetStaticFieldID(IntPtr jclass, string name, string sig)
		{
			return Member(Class(jclass), name, sig, true);
		}

		static object Invoke(IntPtr jobject, IntPtr jmethod, JValue[] args)
		{
			var method = (MethodBase) Target(jmethod);
			var parameters = method.GetParameters();
			var values = new object[parameters.Length];
			for (int i = 0; i < values.Length; i++)
				values[i] = args[i].ToObject(parameters[i].ParameterType);
			if (method is ConstructorInfo ctor)
				return ctor.Invoke(BindingFlags.DoNotWrapExceptions, null, values, null);
			return method.Invoke(method.IsStatic ? null : Target(jobject), BindingFlags.DoNotWrapExceptions, null, values, null);
		}

		public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			Invoke(jobject, jmethod, parms);
		}

		public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			Invoke(jobject, jmethod, parms);
		}

		public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			Invoke(jclass, jmethod, parms);
		}

		public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return Add(Invoke(jobject, jmethod, parms));
		}

		public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return Add(Invoke(jobject, jmethod, parms));
		}

		public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return Add(Invoke(jclass, jmethod, parms));
		}

		public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (bool) Invoke(jobject, jmethod, parms);
		}

		public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (int) Invoke(jobject, jmethod, parms);
		}

		public static int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (int) Invoke(jclass, jmethod, parms);
		}

		public static long CallLongMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (long) Invoke(jobject, jmethod, parms);
		}

		public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (float) Invoke(jobject, jmethod, parms);
		}

		static object GetValue(IntPtr jfieldID, object target)
		{
			var member = Target(jfieldID);
			return member is FieldInfo field ? field.GetValue(target) : ((PropertyInfo) member).GetValue(target);
		}

		static void SetValue(IntPtr jfieldID, object target, object value)
		{
			var member = Target(jfieldID);
			if (member is FieldInfo field)
				field.SetValue(target, value);
			else
				((PropertyInfo) member).SetValue(target, value);
		}

		public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID)
		{
			return Add(GetValue(jfieldID, Target(jobject)));
		}

		public static int GetIntField(IntPtr jobject, IntPtr jfieldID)
		{
			return (int) GetValue(jfieldID, Target(jobject));
		}

		public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID)
		{
			return Add(GetValue(jfieldID, null));
		}

		public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val)
		{
			SetValue(jfieldID, Target(jobject), Target(val));
		}

		public static void SetField(IntPtr jobject, IntPtr jfieldID, int val)
		{
			SetValue(jfieldID, Target(jobject), val);
		}

		public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			return Add(Invoke(IntPtr.Zero, constructorId, constructorParameters));
		}

		/// <summary>Creates the Java-side object of a class; a class with no Java side gets a bare handle for its managed peer.</summary>
		public static IntPtr StartCreateInstance(string jniClassName, string constructorSignature, params JValue[] constructorParameters)
		{
			var jclass = Class(FindClass(jniClassName));
			if (!IsJavaSide(jclass.Type))
				return Java.Lang.Object.NewHandle();
			return Add(Invoke(IntPtr.Zero, Member(jclass, "<init>", constructorSignature, false), constructorParameters));
		}

		public static IntPtr StartCreateInstance(Type type, string constructorSignature, params JValue[] constructorParameters)
		{
			for (var t = type; t != null; t = t.BaseType) {
				var register = t.GetCustomAttribute<RegisterAttribute>(false);
				if (register != null)
					return StartCreateInstance(register.Name, constructorSignature, constructorParameters);
			}
			return Java.Lang.Object.NewHandle();
		}

		public static void FinishCreateInstance(IntPtr instance, string constructorSignature, params JValue[] constructorParameters)
		{
		}

		public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
		}

		public static IntPtr NewString(string text)
		{
			return Add(text);
		}

		public static string GetString(IntPtr value, JniHandleOwnership transfer)
		{
			var text = Target(value)?.ToString();
			if (transfer != JniHandleOwnership.DoNotTransfer)
				DeleteLocalRef(value);
			return text;
		}

		public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var items = (IList) Target(array_ptr);
			if (transfer != JniHandleOwnership.DoNotTransfer)
				DeleteLocalRef(array_ptr);
			if (items == null)
				return null;
			var result = Array.CreateInstance(element_type, items.Count);
			for (int i = 0; i < items.Count; i++)
				result.SetValue(Java.Lang.Object.GetObject(Add(items[i]), JniHandleOwnership.TransferLocalRef, element_type), i);
			return result;
		}

		public static IntPtr ToLocalJniHandle(IJavaObject value)
		{
			return value == null ? IntPtr.Zero : Add(Target(value.Handle));
		}

		public static IntPtr NewGlobalRef(IntPtr jobject)
		{
			return Add(Target(jobject));
		}

		public static void DeleteGlobalRef(IntPtr jobject)
		{
			refs.TryRemove(jobject, out _);
		}

		public static void DeleteLocalRef(IntPtr jobject)
		{
			refs.TryRemove(jobject, out _);
		}
	}
}
