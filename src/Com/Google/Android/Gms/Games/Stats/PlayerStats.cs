namespace Com.Google.Android.Gms.Games.Stats
{
	/// <summary>
	/// Float getters return NaN and int getters -1 when data is lacking. Any comparison with NaN is
	/// false, so test float.IsNaN before range checks. Churn is 0–1; percentiles are 0–100.
	/// </summary>
	public interface PlayerStats {
		 
		 /**
		 * Gets the average player session length in seconds.
		 * @return An average session length or Float.NaN
		 */
		 float getAverageSessionLength();
		 
		 /**
		 * Gets the probability that this user as a player will end using your
		 * game/application within the next 7 days Ranges from 0.0 to 1.0, or is
		 * NaN if not enough data exists.
		 * @return A probability that the player will churn.
		 */
		 float getChurnProbability();
		 
		 /**
		 * Gets the number of days since this player last played the game.
		 * @return The number of days since last played, or -1
		 */
		 int getDaysSinceLastPlayed();
		 
		 /**
		 * Gets the number of in-app purchases made by this player.
		 * @return The number of in app purchases or -1
		 */
		 int getNumberOfPurchases();
		 
		 /**
		 * Gets the number of sessions by this player. A session is defined as any
		 * period of activity lasting 30 seconds or more.
		 * 
		 * @return The number of sessions by this player or -1
		 */
		 int getNumberOfSessions();
		 
		 /**
		 * Gets the smallest X such that X% of Google Play players have had fewer
		 * sessions than this player. Ranges from 0.0 to 100.0 or NaN if not enough
		 * data exists.
		 * 
		 * @return The session percentile for the player.
		 */
		 float getSessionPercentile();
		 
		 /**
		 * Gets the smallest X such that this player spent more than X% of other
		 * Google Play players. Ranges from 0.0 to 100.0, or NaN if not enough data
		 * is available.
		 * 
		 * @return The spend percentile for this user, as a player.
		 */
		 float getSpendPercentile();
	}
}
