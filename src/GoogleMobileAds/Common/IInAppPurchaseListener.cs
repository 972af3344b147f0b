/*
 * Declares internal hooks that fire purchase completion and sku validity checks.
 */
namespace GoogleMobileAds.Common {
	using GoogleMobileAds.Api;
	
	internal interface IInAppPurchaseListener {
		void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
		bool FireIsValidPurchase(string sku);
	}
}
