/*
 * A placeholder fragment whose view is a blank transparent View; its Resume, Pause and Refresh do
 * nothing.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Webkit;
using Android.Content;

namespace SyleNia.UI {
	public class SpacerFragment : ResumableFragment {
		View view;
		
		public SpacerFragment()
		{
		}
		
		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);	
		}	
		
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = new View(Activity);
			view.SetBackgroundColor(Android.Graphics.Color.Transparent);
			
			return view;
		}

		/// <summary>
		/// After the base class has unbound and detached the view, disposes the view made in
		/// OnCreateView and drops the reference.
		/// </summary>
		public override void OnDestroyView ()
		{
			base.OnDestroyView ();			
			UIUtils.ClearAndDispose(view);
			view = null;			
		}
		
		public override void Resume()
		{							
		}
		
		public override void Pause()
		{			
		}

		public override void Refresh ()
		{
		}
	}
}
