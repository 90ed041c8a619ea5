/*
 * Base fragment that funnels the platform's pause/resume and hide/show events into abstract Resume
 * and Pause methods. OnPause and OnResume are sealed, so subclasses can react only through those.
 * Every pause, whether from the lifecycle or from hiding, clears the shared image cache first.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Media;
using Android.Support.V4.App;
using ZalreVia.UI;

namespace SyleNia.UI
{
	public abstract class ResumableFragment : Android.Support.V4.App.Fragment {
		
		public Android.Support.V4.App.Fragment BackFragment{ get; set; }
		
		protected bool IsViewReused {get; set;}

        /// <summary>
        /// Unbinds the view's drawables and removes the view from its parent, so the parent no
        /// longer holds it.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            UIUtils.UnbindDrawables(this.View);
            if (this.View.Parent != null)
            {
                ((this.View.Parent) as ViewGroup).RemoveView(this.View);
                
            }
        }

        public TabsFragment TabsFragment{
			get {
				// Finds the fragment in the tabs container; gives null if none is there or it is
				// of another type.
				return FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment;
			}
		}

		public ResumableFragment(){}
		
		/// <summary>
		/// Used when the runtime wraps an existing Java instance.
		/// </summary>
		public ResumableFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
	
		}
		
		public override sealed void OnPause() {
			base.OnPause();
			PausePreImpl();
		}
		
		void PausePreImpl() {			
			ImageCache.INSTANCE.Clear();
			Pause();
		}
		
		public override sealed void OnResume() {
			base.OnResume();			
			Resume();
		}
		
		public override void OnHiddenChanged (bool hidden)
		{
			base.OnHiddenChanged (hidden);
			
			if(!hidden) {
				Resume();
			}else {				
				PausePreImpl();
			}
		}
		
		public abstract void Resume();
		
		public abstract void Pause();
		
		public abstract void Refresh();
	}	
}
