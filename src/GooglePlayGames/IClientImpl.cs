using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    /// <summary>
    /// Platform-specific operations the shared Play Games client delegates to: building
    /// configuration, creating token clients, loading player stats and placing popups. Native
    /// handles are passed as IntPtr.
    /// </summary>
    internal interface IClientImpl
    {
        /// <summary>
        /// Creates a platform configuration based on the given PlayGamesClientConfiguration.
        /// </summary>
        /// <returns>The platform configuration.</returns>
        /// <param name="clientConfig">Client config.</param>
        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        /// <summary>Retrieves player stats data for the currently logged-in player.</summary>
        /// <remarks>
        /// Requires that the <code>Player.Stats</code> permission is granted for this app.
        /// </remarks>
        /// <param name="apiClientPtr">Handle to the native GoogleApiClient.</param>
        /// <param name="callback">Completion callback invoked upon completion.</param>
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

        /// <summary>
        /// Creates a token client.
        /// </summary>
        /// <returns>Token client instance.</returns>
        /// <param name="reset">If set to <c>true</c>, ought to automatically clear token cache to guarantee fresh tokens.</param>
        TokenClient CreateTokenClient(bool reset);

        /// <summary>
        /// If this implementation and platform combination supports setting
        /// gravity for popups, sets the gravity. Otherwise no-op.
        /// </summary>
        /// <param name="apiClient">Api client.</param>
        /// <param name="gravity">Gravity.</param>
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }
}
