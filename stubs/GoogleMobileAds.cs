// Stand-in for the Google Mobile Ads SDK types that IGoogleMobileAdsBannerClient takes as parameters.
namespace GoogleMobileAds.Api {

	public class AdSize { }

	public class AdRequest { }
}
