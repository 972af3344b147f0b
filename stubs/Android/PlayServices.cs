// Stand-in for the Android Play Services binding types that the fragments name and no code calls.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }

	public interface PendingResult<R> { }

	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class PlayerStats { }

	public class Stats_LoadPlayerStatsResultObject { }
}
