/*
 * Checks the game's rules by steering it through Play's commands and then reading PlayerPrefs and
 * live scene objects. Most tests set score, money or saved prefs directly instead of playing up to
 * them, so each case starts right at its threshold. Random.InitState fixes Unity's random sequence
 * before a spawn or a new target, so the same rolls come up on every run. Reflection reads one
 * private field that has no other way in.
 */
using System.IO;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The rules that the jobs rest on, related cases grouped.
public class RuleTests : Play
{
    /// <summary>
    /// Only the "offer" and "timeout" cases expect the ad panel; the other three expect the lose
    /// menu to appear straight away.
    /// </summary>
    [Theory]
    [InlineData("offer")]
    [InlineData("low score")]
    [InlineData("no rewarded ad")]
    [InlineData("second hook used")]
    [InlineData("timeout")]
    public void ContinueIsOfferedOnlyWithAReadyAdTheSecondHookAndAScoreOverFive(string when)
    {
        if (when == "no rewarded ad") Find<AdManager>().AllowRewardedAds = false;
        StartGame();
        // Five is the highest score that gets no offer, and six the lowest that does.
        Manager.score = when == "low score" ? 5 : 6;
        Manager.money = 12.5f;
        if (when == "second hook used")
        {
            // The first miss at score six brings up the offer, and _Double_Money takes it, so the
            // next miss finds the second hook already used.
            Miss();
            Do("click _Double_Money");
            Assert.Equal(12.5f, PlayerPrefs.GetFloat("PlayerMoney"));
        }
        Miss();
        if (when == "offer" || when == "timeout")
        {
            Assert.NotNull(Find<ADpanel>());
            Assert.Null(Find<LoseMenu>());
            // While the panel is open the money is not yet saved, so the in-memory prefs still
            // read zero.
            Assert.Equal(0, PlayerPrefs.GetFloat("PlayerMoney"));
            // 9.5 seconds with no click is enough for the panel to close by itself.
            Do(when == "offer" ? "click _SkipTheAd" : "wait 9.5");
        }
        Assert.Null(Find<ADpanel>());
        Assert.Single(Object.FindObjectsOfType<LoseMenu>());
        // Only after a used second hook does the saved money end at 25, twice the 12.5 set above.
        Assert.Equal(when == "second hook used" ? 25 : 12.5f, PlayerPrefs.GetFloat("PlayerMoney"));
    }

    [Fact]
    public void RewardedAdIsReadyOnlyWhenLoadedAndCooledDown()
    {
        StartGame();
        AdManager ads = Find<AdManager>();
        Manager.score = 6;
        Miss();
        Do("click _Double_Money");
        Assert.False(ads.IsRewardedVideoReady());
        // Still not ready 60 seconds after the ad was used, but ready by 121, so the cooldown ends
        // between those two times.
        Do("wait 60");
        Assert.False(ads.IsRewardedVideoReady());
        Do("wait 61");
        Assert.True(ads.IsRewardedVideoReady());
    }

    [Fact]
    public void BestScoreOnlyRisesAndAchievementsUnlockAtTheirThresholds()
    {
        PlayerPrefs.SetInt("BestScore", 80);
        StartGame();
        Manager.score = 75;
        Miss();
        // A 75 under a saved best of 80 leaves the best at 80, and the lose screen shows both
        // values.
        Assert.Contains("BestScore: Best:80\nLastScore: Current:75\n", Do("click _SkipTheAd", "wait 0.1", "show"));
        Assert.Equal(80, PlayerPrefs.GetInt("BestScore"));
        string achievements = Do("key Escape", "wait 1", "click ShowAchivementsUI");
        foreach (string id in new[] { GPGSIds.achievement_first_10_points, GPGSIds.achievement_first_20_points, GPGSIds.achievement_first_50_points, GPGSIds.achievement_first_75_points })
            Assert.Contains(id + ": 100%", achievements);
        // 75 unlocks every achievement up to first_75_points, but first_100_points stays absent.
        Assert.DoesNotContain(GPGSIds.achievement_first_100_points, achievements);
    }

    [Fact]
    public void ASkinNeedsTheWholeDollarsAndAnOwnedOneIsOnlySelected()
    {
        PlayerPrefs.SetFloat("PlayerMoney", 1250.7f);
        Do("click _done", "click _openShop", "wait 1", "click _BuyButton#2");
        // Button #2 costs more than 1250.7, so neither the money nor the purchase flag changes.
        Assert.Equal(1250.7f, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Equal(0, PlayerPrefs.GetInt("item_2_purchased"));
        Do("click _BuyButton#1");
        Assert.Equal(250, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("using"));
        // Clicking the owned skin #1 again charges nothing, and no shop popup is left open.
        Do("click Cool_btn", "click _BuyButton#0", "click _BuyButton#1");
        Assert.Equal(250, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("using"));
        Assert.Null(Find<ShopPopUp>());
    }

    [Fact]
    public void UpgradesStopAtTheTenthAndTheButtonIsDisabledWhenShort()
    {
        PlayerPrefs.SetFloat("PlayerMoney", 250);
        Do("click _done", "click _openShop", "wait 1", "click _Upgrade_Button");
        // After one upgrade only 150 is left, which is not enough, so the button is disabled and
        // the next click costs nothing.
        Assert.False(Find<UpgradeBox>().GetComponentInChildren<UnityEngine.UI.Button>().interactable);
        Do("click _Upgrade_Button");
        Assert.Equal(150, PlayerPrefs.GetFloat("PlayerMoney"));

        PlayerPrefs.SetFloat("PlayerMoney", 20000);
        for (int i = 0; i < 11; i++) Do("click _Upgrade_Button");
        Assert.Equal(10, PlayerPrefs.GetInt("HackerUpgradeupgradedCount"));
        // The count stops at 10, so the eleventh click does nothing; the upgrades bought in this
        // loop cost 14000 in all.
        Assert.Equal(20000 - 14000, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Null(Find<UpgradeBox>().GetComponentInChildren<UnityEngine.UI.Button>());
    }

    [Fact]
    public void OneHackerAtMostAndOnlyFromTen()
    {
        StartGame();
        EnotherHacker target = Find<EnotherHacker>();
        Manager.score = 9;
        UnityEngine.Random.InitState(0);
        // Seed 0 at score nine and seed 1 at score ten both spawn nothing; the null check below
        // covers both.
        target.SpawnEnotherHacker();
        Manager.score = 10;
        UnityEngine.Random.InitState(1);
        target.SpawnEnotherHacker();
        Assert.Null(Find<Inveader_Controller>());
        UnityEngine.Random.InitState(0);
        target.SpawnEnotherHacker();
        UnityEngine.Random.InitState(0);
        // Seed 0 at score ten does spawn, but a second spawn while one hacker is alive adds none.
        target.SpawnEnotherHacker();
        Assert.Single(Object.FindObjectsOfType<Inveader_Controller>());
    }

    [Theory]
    [InlineData("time")]
    [InlineData("distance")]
    public void TheHackerGivesUpAfterThirtySecondsOfChaseOrWhenFar(string by)
    {
        StartGame();
        Manager.score = 10;
        Manager.money = 40;
        UnityEngine.Random.InitState(0);
        Find<EnotherHacker>().SpawnEnotherHacker();
        Do("wait 0.1");
        Inveader_Controller hacker = Find<Inveader_Controller>();
        if (by == "time")
        {
            // With its speed at zero the hacker can't reach the player, so only the 30 second
            // timer can remove it: it is still there at 29.5 and gone by 30.1.
            hacker.speed = 0;
            Do("wait 29.5");
            Assert.True(hacker);
            Do("wait 0.6");
        }
        else
        {
            Do("wait 1");
            // Moving it far below the play area makes it give up within one frame step.
            hacker.transform.position = new Vector3(0, -30);
            Do("wait 0.1");
        }
        Assert.False(hacker);
        Assert.Contains("Notification: Hacker lost u", Do("wait 0.5", "show"));
        // Losing the hacker leaves the player's money untouched.
        Assert.Equal(40, Manager.money);
    }

    [Theory]
    [InlineData(13, false, 0, 0)]
    [InlineData(14, true, 0.1f, 0.9f)]
    [InlineData(24, true, 0.9f, 2)]
    public void TargetsSlidePastFourteenAndFasterPastTwentyFour(int score, bool moves, float min, float max)
    {
        StartGame();
        Manager.score = score;
        // Seeding with the score fixes the new target's random speed for each case.
        UnityEngine.Random.InitState(score);
        Hit();
        Do("wait 0.1");
        TargetMovement next = Object.FindObjectsOfType<TargetMovement>()[1];
        // speed is private, so it is read through reflection.
        float speed = (float)typeof(TargetMovement).GetField("speed", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(next);
        Assert.Equal(moves, next.move);
        Assert.InRange(speed, min, max);
        float x = next.transform.position.x;
        Do("wait 0.5");
        // The target moves in half a second exactly when its move flag is set.
        Assert.Equal(moves, next.transform.position.x != x);
    }

    [Fact]
    public void FirstRunSetsTheVolumesOnceAndLaterRunsLoadThem()
    {
        string file = Path.GetTempFileName();
        // Booting with a temp file path, saving, and booting again from that path shows whether
        // the settings survive a restart.
        Program.Boot(file);
        SettingsManager settings = Find<SettingsManager>();
        // Sliders that start elsewhere than the first-run volume are put on it.
        settings.Music.value = settings.Sfx.value = 0;
        Do("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("FTP"));
        // On a first run both volumes are set to 0.75, and FTP records that this has already
        // happened.
        Assert.Equal(0.75f, PlayerPrefs.GetFloat("SfxVol"));
        Assert.Equal(0.75f, settings.Music.value);
        Do("set Music 0.4");
        PlayerPrefs.Save();
        Program.Boot(file);
        Do("wait 0.1");
        Assert.Equal(0.4f, Find<SettingsManager>().Music.value);
        Assert.Equal(0.4f, Find<SettingsManager>().GetComponent<AudioSource>().volume);
        File.Delete(file);
    }
}
