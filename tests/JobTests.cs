/*
 * Checks each job by playing the game through the Play base class, with xUnit facts. Each fact
 * passes Do a script of commands, such as wait seconds, click a named control with an optional
 * argument, press a key, set a slider or show the screen. It then searches the text Do returns and
 * inspects live components, static Manager values and PlayerPrefs. StartGame, Hit and Miss bring a
 * run to a known score before the checks. A kept reference to a destroyed object turns false
 * through the stub's implicit bool conversion, so Assert.False on it means the object was
 * destroyed.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Xunit;
using Object = UnityEngine.Object;

// One test a job of shared/JOBS.md, driven as a player drives the game.
public class JobTests : Play
{
    [Fact]
    public void MenuTypesTheTitleShowsTheFirstTimePanelOnceAndRunsTheParticles()
    {
        // The title is typed over time: after 1.1 seconds only "Ready" shows, and one second later
        // the whole "Ready to hack".
        Assert.Contains("Title: Ready\n", Do("wait 1.1", "show"));
        Assert.Contains("Title: Ready to hack\n", Do("wait 1", "show"));
        Assert.Contains("FirstTimePanel:", Do("show"));
        // Closing the panel with _done must keep it closed, even after a round trip to the shop
        // and back with Escape.
        Assert.DoesNotContain("FirstTimePanel:", Do("click _done", "show"));
        Assert.DoesNotContain("FirstTimePanel:", Do("click _openShop", "wait 1", "key Escape", "wait 1", "show"));

        BackgroundParticles particle = Find<BackgroundParticles>();
        // A particle's y must drop within one second. After 30 more seconds that instance is gone,
        // yet another BackgroundParticles exists, so new ones keep being spawned.
        float y = particle.transform.position.y;
        Do("wait 1");
        Assert.True(particle.transform.position.y < y);
        Do("wait 30");
        Assert.False(particle);
        Assert.NotNull(Find<BackgroundParticles>());
    }

    [Fact]
    public void AdsStartOnceAndRerequestWhatIsMissing()
    {
        string log = Do("wait 0.1");
        AdManager ads = Find<AdManager>();
        Assert.True(ads.IsRewardedVideoReady());
        Assert.Contains("Ads: interstitial loaded", log);
        Do("click _done", "click _openShop", "wait 1", "key Escape", "wait 1");
        // After leaving for the shop and returning, exactly one AdManager exists and it is the
        // same instance. Single throws if there are two.
        Assert.Same(ads, Object.FindObjectsOfType<AdManager>().Single());

        // With the counter preset to 11, this click is the twelfth request and shows the
        // interstitial, matching the count in AdButtonsCallTheAdsService.
        PlayerPrefs.SetInt("ad_requests_interstitial", 11);
        Assert.Contains("Ads: interstitial shown", Do("click ShowFullScreenAd"));
        Assert.Contains("interstitial was requested!", Do("wait 30"));
    }

    [Fact]
    public void SignsInToPlayGamesThenFirebaseOnce()
    {
        // Sign-in has not happened at 0.5 seconds but has by 1.1 seconds, and it makes Play Games
        // the active social platform.
        Assert.DoesNotContain("signed in", Do("wait 0.5"));
        string log = Do("wait 0.6");
        Assert.Contains("Play Games: signed in", log);
        Assert.Same(PlayGamesPlatform.Instance, Social.Active);
        Assert.NotNull(PlayGamesPlatform.Instance.GetServerAuthCode());
        // The Firebase line is waited for by sleeping the thread up to 100 × 10 ms, about one
        // second of real time, not by Do.
        for (int i = 0; i < 100 && !Log.Contains("User Signed in successfully"); i++) Thread.Sleep(10);
        Assert.Contains("User Signed in successfully", Log);
        Do("click _done", "click _openShop", "wait 1", "key Escape", "wait 1");
        // Only one account manager may survive the trip to the shop and back.
        Assert.Single(Object.FindObjectsOfType<GooglePlayAccountManager>());
    }

    [Fact]
    public void SettingsSlideSaveAndSwitchThePostProcessing()
    {
        Transform panels = Find<MainMenuButtons>().allPanels;
        Do("click _openSetting", "wait 1");
        // Opening settings slides the panels to x = 4 within a second, and closing slides them
        // back to 0.
        Assert.Equal(4, panels.position.x);
        Do("click _closeSetting", "wait 1");
        Assert.Equal(0, panels.position.x);

        // Each slider is saved to its own key, and the music value is applied at once to the
        // settings manager's AudioSource.
        Do("set Music 0.3", "set Sfx 0.2");
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("musicVol"));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("SfxVol"));
        Assert.Equal(0.3f, Find<SettingsManager>().GetComponent<AudioSource>().volume);
        Assert.Contains("Opening https://example.org", Do("click _OpenLink https://example.org"));

        // The post-processing switch enables both components. The camera in the game scene and the
        // music volume must still show the choices after StartGame.
        Do("click ppToggle true");
        Assert.True(Find<PostProcessLayer>().enabled && Find<PostProcessVolume>().enabled);
        StartGame();
        Assert.True(Find<FollowerCamera>().GetComponent<PostProcessLayer>().enabled);
        Assert.Equal(0.3f, Find<SettingsManager>().GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void StartGameShowsTheLoadingBarAndLoadsTheGame()
    {
        // Right after the click the bar is empty, and a second later the game scene is loaded.
        Assert.Contains("Bar: fill 0.00", Do("click _StartGame", "show"));
        Assert.Contains("Scene: Game", Do("wait 1", "show"));
    }

    [Fact]
    public void ATapFiresTheHookAndAHitMovesThePlayerUp()
    {
        StartGame();
        playerController pc = Find<playerController>();
        // The spinner turns on its own, so its z rotation must differ after 0.1 seconds.
        float angle = pc.spiner.rotation.z;
        Do("wait 0.1");
        Assert.NotEqual(angle, pc.spiner.rotation.z);

        // One hit moves the player from the origin to y = 3 and scores 1. Some target must now sit
        // at y = 6, the next step of 3 up.
        Hit();
        Assert.Equal(new Vector3(0, 3), pc.transform.position);
        Assert.Contains("Score: 1\n", Do("show"));
        Assert.Contains(Object.FindObjectsOfType<TargetMovement>(), t => t.transform.position.y == 6);
        Assert.True(pc.hook.GetComponent<hook>().wave.activeSelf);
        Assert.Contains("hack_explosion(Clone)", Engine.Objects.Select(g => g.name));
        // A second later the title animation is gone and the camera has followed the player above
        // y = 4.
        Do("wait 1");
        Assert.Null(Find<TitleAnim>());
        Assert.True(Find<FollowerCamera>().transform.position.y > 4);

        // The first target still exists after 7 more hits, but 5 seconds later it has been
        // destroyed.
        TargetMovement first = Object.FindObjectsOfType<TargetMovement>().First();
        Hit(7);
        Assert.True(first);
        Do("wait 5");
        Assert.False(first);
    }

    [Fact]
    public void ReachedTargetsPayAndTypeALabel()
    {
        StartGame();
        Hit(3);
        Assert.True(Manager.money > 0);
        Assert.Contains("Money: " + (int)Manager.money + " $\n", Do("show"));
        // The label is typed over the next second. It must read as a category, a slash, one of the
        // AccountStats nicknames, an amount and " $ ", and it must be gone 6 seconds later.
        string label = Regex.Match(Do("wait 1", "show"), "Label: (.*)\n").Groups[1].Value;
        Assert.Matches(@"^(Bank|Mail|Wallet|Cloud)/\S.* \d+ \$ $", label);
        Assert.Contains(new AccountStats().NickNames, n => label.Contains("/" + n + " "));
        Assert.DoesNotContain("Label:", Do("wait 6", "show"));
    }

    [Fact]
    public void AHackerChasesFromTenAndTakesTheRunsMoney()
    {
        StartGame();
        Hit(10);
        while (Find<Inveader_Controller>() == null) Hit();
        Assert.Contains("Someone Hacked u", Do("wait 1", "show"));
        Assert.Matches(@"Distance: \d+\n", Do("show"));
        Assert.True(Manager.money > 0);
        // This waits up to 100 × 0.1 = 10 seconds for the hacker to leave. Its end must show a
        // notification and zero the run's money.
        for (int i = 0; i < 100 && Find<Inveader_Controller>() != null; i++) Do("wait 0.1");
        Assert.Contains("Notification: you have", Do("wait 0.2", "show"));
        Assert.Equal(0, Manager.money);
    }

    [Fact]
    public void ContinueAfterARewardedAdWithTheSecondHook()
    {
        StartGame();
        Hit(6);
        // The money after 6 hits is kept so the test can check it was saved when the rewarded
        // continue was taken.
        float money = Manager.money;
        Miss();
        Assert.Contains("Timer: fill", Do("wait 1", "show"));
        Assert.Contains("Ads: rewarded video shown", Do("click _Double_Money"));
        playerController pc = Find<playerController>();
        // Continuing swaps in the second hook and closes both the ad panel and the lose menu.
        Assert.Equal("SecondHook", pc.hook.name);
        Assert.Null(Find<ADpanel>());
        Assert.Null(Find<LoseMenu>());
        Assert.Equal(money, PlayerPrefs.GetFloat("PlayerMoney"));
        Hit();
        // The score goes on from 6 rather than restarting, so one more hit gives 7.
        Assert.Equal(7, Manager.score);
    }

    [Fact]
    public void LoseMenuShowsTheScoresAndGoesOn()
    {
        StartGame();
        Hit(2);
        Miss();
        string screen = Do("show");
        // After 2 hits and a miss, the lose menu shows 2 as both current and best score, and 2 is
        // saved as BestScore.
        Assert.Contains("LastScore: Current:2\n", screen);
        Assert.Contains("BestScore: Best:2\n", screen);
        Assert.Contains("Money: Earned:" + (int)Manager.money + "$\n", screen);
        Assert.Matches("FactsText: .+\n", screen);
        Assert.Equal(2, PlayerPrefs.GetInt("BestScore"));

        // Retry restarts at score 0. From the lose menu, Escape leads to the menu scene and
        // _GoToShop to the shop.
        Do("click Retry_button");
        Assert.Equal(0, Manager.score);
        Miss();
        Assert.StartsWith("Scene: Menu", Do("key Escape", "wait 1", "show"));
        StartGame();
        Miss();
        Assert.StartsWith("Scene: Shop", Do("click _GoToShop", "wait 1", "show"));
    }

    [Fact]
    public void ShopSellsSkinsAndTheGameSpawnsTheChosenOne()
    {
        // Key G gives 20000 money first, as CheatKeysSetMoneyAndClearThePrefs checks, so the
        // purchases below can be afforded.
        Do("key G", "click _done", "click _openShop", "wait 1");
        string shop = Do("show");
        // Items 1 to 8 are priced at id × 1000, so 1000 to 8000, and no item is listed at 0.
        for (int id = 1; id < 9; id++) Assert.Contains("Price: " + id * 1000 + "\n", shop);
        Assert.DoesNotContain("Price: 0\n", shop);
        Assert.Null(Find<InShopAd>());
        Assert.Equal(2800, Find<panelScaler>().GetComponent<RectTransform>().sizeDelta.y);

        Do("click _BuyButton#3");
        // Buying item 3 costs 3000: 20000 − 3000 = 17000 is saved, and item 3 becomes the one in
        // use.
        Assert.Equal(17000, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Equal(3, PlayerPrefs.GetInt("using"));
        Assert.NotNull(Find<ShopPopUp>());
        Do("click Cool_btn");
        Assert.Null(Find<ShopPopUp>());
        Assert.Contains("Money: $ 17000", Do("show"));

        // The game scene must spawn the bought skin's prefab with the matching sprite.
        Assert.Contains("Player_3(Clone) (Player)", Do("key Escape", "wait 1", "click _StartGame", "wait 1", "show"));
        Assert.Equal("itemImgs/3", Find<playerController>().GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void UpgradesAreBoughtAtTheListedCostsAndSaved()
    {
        Do("key G", "click _done", "click _openShop", "wait 1");
        // The first upgrade costs 100 and the next one is listed at 200: 20000 − 100 = 19900 is
        // saved, with a count of 1.
        Assert.Contains("Cost: 100 $", Do("show"));
        Assert.Contains("Cost: 200 $", Do("click _Upgrade_Button", "show"));
        Assert.Equal(19900, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("HackerUpgradeupgradedCount"));
    }

    [Fact]
    public void AdButtonsCallTheAdsService()
    {
        Do("wait 0.1");
        Assert.Contains("Ads: banner shown", Do("click RequestBanner"));
        Assert.Contains("Ads: banner hidden", Do("click HideBanner"));
        // Eleven clicks show no interstitial and the twelfth does, leaving the saved counter at
        // 12.
        Assert.DoesNotContain("Ads: interstitial shown", Do(Enumerable.Repeat("click ShowFullScreenAd", 11).ToArray()));
        Assert.Contains("Ads: interstitial shown", Do("click ShowFullScreenAd"));
        Assert.Equal(12, PlayerPrefs.GetInt("ad_requests_interstitial"));
    }

    [Fact]
    public void PlayGamesScreensShowWhatWasReported()
    {
        StartGame();
        // The score is set straight to 20 before the miss, so the report reaches the leaderboard
        // and completes the 20-point achievement.
        Manager.score = 20;
        Miss();
        Do("click _SkipTheAd", "key Escape", "wait 1");
        Assert.Contains("LEADERBOARD_ID_PLACEHOLDER: 20", Do("click ShowLeaderboardsUI"));
        string achievements = Do("click ShowAchivementsUI");
        Assert.Contains(GPGSIds.achievement_first_20_points + ": 100%", achievements);
    }

    [Fact]
    public void CheatKeysSetMoneyAndClearThePrefs()
    {
        // G sets the money to 20000. X then clears the prefs, so both the money and the first-time
        // flag read back as 0.
        Do("key G");
        Assert.Equal(20000, PlayerPrefs.GetFloat("PlayerMoney"));
        Do("click _done", "key X");
        Assert.Equal(0, PlayerPrefs.GetFloat("PlayerMoney"));
        Assert.Equal(0, PlayerPrefs.GetInt("FTP_new"));
    }
}
