/*
 * Declares the result of loading player stats, which gives its Status plus a PlayerStats value.
 */
namespace Com.Google.Android.Gms.Games.Stats {

  public interface Stats_LoadPlayerStatsResult : global::Com.Google.Android.Gms.Common.Api.Result {
    global::Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
  }
}
