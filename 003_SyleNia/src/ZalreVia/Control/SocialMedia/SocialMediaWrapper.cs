namespace ZalreVia.Control.SocialMedia
{
	public class SocialMediaWrapper
	{
	}
}
