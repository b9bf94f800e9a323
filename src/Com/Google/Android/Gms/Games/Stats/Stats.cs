/*
 * Declares the player-stats API: loadPlayerStats takes a GoogleApiClient and a flag, and returns a
 * pending result that wraps the loaded stats.
 */
namespace Com.Google.Android.Gms.Games.Stats {

  public interface Stats {
    global::Com.Google.Android.Gms.Common.Api.PendingResult<global::Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(global::Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
  }
}
