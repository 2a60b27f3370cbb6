using System;
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
	/// <summary>
	/// getPlayerStats is null on failure, so check getStatus first.
	/// </summary>
	public interface Stats_LoadPlayerStatsResult : Result {

		/**
		 * Gets the local player's stats. This method will return null if this
		 * result was not successful.
		 * 
		 * @return A Player Stats Object.
		 */
		 PlayerStats getPlayerStats();
	}

	public interface Stats {
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(
			GoogleApiClient apiClient, bool forceReload);
	}
}
