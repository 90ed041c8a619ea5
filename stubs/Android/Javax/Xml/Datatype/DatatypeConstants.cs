// Stand-in for Mono.Android's Javax.Xml.Datatype.DatatypeConstants (see README: stubs/Android); it makes `using Javax.Xml.Datatype;` resolve.
namespace Javax.Xml.Datatype
{
	public sealed class DatatypeConstants : Java.Lang.Object
	{
	}
}
