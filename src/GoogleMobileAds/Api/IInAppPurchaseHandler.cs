/*
 * Handler supplied by the app: it checks a product id, receives finished purchase results and
 * gives the Android public key.
 */
namespace GoogleMobileAds.Api {

	public interface IInAppPurchaseHandler {
		void OnInAppPurchaseFinished(IInAppPurchaseResult result);
		bool IsValidPurchase(string sku);
		string AndroidPublicKey { get; }
	}
}
