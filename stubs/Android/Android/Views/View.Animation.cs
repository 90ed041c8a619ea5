// Stand-in for Mono.Android's Android.Views.View: its animation members (see README: stubs/Android).
namespace Android.Views
{
	public partial class View
	{
		ViewPropertyAnimator animator;

		public Animations.Animation Animation { get; private set; }

		public ViewPropertyAnimator Animate() { return animator ?? (animator = new ViewPropertyAnimator(this)); }

		public void ClearAnimation()
		{
			var animation = Animation;
			Animation = null;
			animation?.Detach();
		}

		public void StartAnimation(Animations.Animation animation)
		{
			Animation = animation;
			animation.Start(this);
		}
	}
}
