// Stand-in for Google Mobile Ads (an ad service, not rebuilt): a banner that can be made and
// destroyed; it shows nothing.
namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public void Destroy() { }
	}
}
