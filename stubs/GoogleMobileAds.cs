// Stands in for the ad plugin's AdSize and AdRequest, written from their only caller in src/
// (GoogleMobileAds/Common/Interfaces.cs, which names them as parameter types). Ads are not rebuilt.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
