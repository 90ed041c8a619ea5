// Stand-in for Mono.Android's Android.Util.IAttributeSet (see README: stubs/Android).
namespace Android.Util
{
	public interface IAttributeSet : Android.Runtime.IJavaObject
	{
		int AttributeCount { get; }
		string GetAttributeName(int index);
		string GetAttributeValue(int index);
		string GetAttributeValue(string namespaceURI, string name);
	}
}
