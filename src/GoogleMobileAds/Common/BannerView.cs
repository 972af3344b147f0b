using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
}
