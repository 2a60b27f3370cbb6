/*
 * Declares a progress-reporting delegate and the client interface that builds the platform
 * configuration and token clients and requests player stats.
 */
using System;

using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

    internal interface IClientImpl
    {
		Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient(bool reset);
		/// <summary>
		/// Stats come back through the callback together with a status code, not as a return value.
		/// </summary>
		void GetPlayerStats(IntPtr apiClient, System.Action<CommonStatusCodes, PlayGamesLocalUser.PlayerStats> callback);
    }
}
