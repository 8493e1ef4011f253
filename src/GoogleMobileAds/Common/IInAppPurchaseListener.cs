/*
 * Internal counterpart of IInAppPurchaseHandler; its Fire methods take the same arguments as the
 * handler's callbacks.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {

	internal interface IInAppPurchaseListener {
		void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
		bool FireIsValidPurchase(string sku);
	}
}
