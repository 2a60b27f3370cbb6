// Stand-in for the types of the platform's games plugin that its fragments in src/ name
// (GooglePlayGames, Com.Google.Android.Gms): declared empty, as no job calls them.
namespace GooglePlayGames
{
	public enum CommonStatusCodes { }

	public class PlayGamesLocalUser
	{
		public class PlayerStats { }
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration { }
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }
	public interface PendingResult<R> { }
	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject { }
}
