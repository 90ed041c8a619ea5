// Stand-in for Mono.Android's Android.Util.ComplexUnitType (see README: stubs/Android).
namespace Android.Util
{
	public enum ComplexUnitType
	{
		Dip = 1,
		Sp = 2,
		Pt = 3,
	}
}
