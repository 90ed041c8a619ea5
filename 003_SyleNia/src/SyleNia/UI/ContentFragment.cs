/*
 * Supplies a fragment with no logic of its own: its view is the content_fragment layout, inflated
 * without being attached to the container.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalreVia.Control;
using ZalreVia.UI;

namespace SyleNia.UI
{
  public class ContentFragment : Fragment
  {
    public ContentFragment ()
    {
    }

	public override void OnCreate (Bundle savedInstanceState)
	{
		base.OnCreate (savedInstanceState);
	}
	
	public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
		return inflater.Inflate(Resource.Layout.content_fragment, container, false);
    }
  }
}
