// Stand-in for Mono.Android's Android.Views.View: its animation members (see README: stubs/Android).
namespace Android.Views
{
	public partial class View
	{
		public Animations.Animation Animation { get; private set; }

		public ViewPropertyAnimator Animate() { return new ViewPropertyAnimator(this); }

		public void ClearAnimation() { Animation = null; }

		public void StartAnimation(Animations.Animation animation) { Animation = animation; }
	}
}
