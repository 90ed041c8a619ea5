namespace SyleNia.UI
{
	public partial class DatacenterFragment
	{
		// Back on the datacenter tab returns its web page to the start page
		private bool HandleBackClick()
		{
			Refresh();
			return true;
		}
	}
}
