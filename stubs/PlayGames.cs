// Stand-in for the Play Games plugin and the Android Play services types that src/ names. They are
// declarations only: no code calls a member of them.
namespace GooglePlayGames
{
    public class TokenClient { }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration { }

    public enum CommonStatusCodes { }

    public class PlayerStats { }

    public enum Gravity { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }

    public class PendingResult<R> { }

    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}
