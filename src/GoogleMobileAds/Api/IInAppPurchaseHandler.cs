/*
 * Declares the callbacks and public key an app supplies for in-app purchases.
 */
namespace GoogleMobileAds.Api
{	
	public interface IInAppPurchaseHandler {
		void OnInAppPurchaseFinished(IInAppPurchaseResult result);
		bool IsValidPurchase(string sku);
		string AndroidPublicKey { get; }
	}
}
