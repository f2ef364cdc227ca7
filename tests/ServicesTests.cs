// Jobs 14-16: the Play Games stand-in (sign-in, leaderboard, achievements, sign-out), the no-ads purchase
// through the stand-in store, and the ads (every fifth death, the rewarded ad for credits).
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ServicesTests
{
    /// <summary>
    /// Key under which PlayGamesPlatform.PostedScores keeps each posted value, listed in the order
    /// they were posted.
    /// </summary>
    const string Board = "leaderboard_high_score";

    // Runs host commands and returns what the game logged meanwhile.
    static string Logged(params string[] commands)
    {
        return Game.Logged(() => Game.Do(commands));
    }

    /// <summary>
    /// Reads an int the game saved under the given key name, so a test can check that an
    /// achievement or counter was stored and not only reported.
    /// </summary>
    static int Saved(Root root, string name)
    {
        return root.SavedDataManagerLink.GetINTData(name);
    }

    /// <summary>
    /// Signed in from the menu, the first leaderboard click posts 0. After one lost game the end
    /// page posts 1, so the list reads 0 then 1. Losing unlocks all four rank achievements in the
    /// order Bronze, Silver, Gold, Platinum.
    /// </summary>
    [Fact]
    public void SignedInPlayerPostsScoreSeesAchievementsEarnsThemAtGameOverAndSignsOut()
    {
        Root root = Game.Menu();
        GoogleSManager google = root.GoogleSManagerLink;
        PlayGamesPlatform platform = PlayGamesPlatform.Instance;
        Assert.True(google.loggedIn);

        Game.Do("click LeaderBoardShow");
        Assert.Equal(new long[] { 0 }, platform.PostedScores[Board]);
        Assert.Contains("achievements screen shown", Logged("click Achivements"));

        Game.Do("click BSPlay", "frames 1");
        Game.StartTheWave(root);
        Game.LoseThePlanet(root);
        Assert.Equal(new[] { google.Bronze, google.Silver, google.Gold, google.Platinum }, platform.UnlockedAchievements);

        Game.Do("click BSLeaderBoardShow");
        Assert.Equal(new long[] { 0, 1 }, platform.PostedScores[Board]);
        Assert.Contains("achievements screen shown", Logged("click BSAchivements"));
        Game.Do("click BSLogout");
        Assert.False(google.loggedIn);
        // Every test ends on this check, so an exception counted during the run fails the test
        // even when all its other asserts passed.
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void SignedOutPlayerPostsAndEarnsNothingUntilGameOverSignsBackIn()
    {
        Root root = Game.Menu();
        GoogleSManager google = root.GoogleSManagerLink;
        SavedDataManager saved = root.SavedDataManagerLink;
        PlayGamesPlatform platform = PlayGamesPlatform.Instance;
        // Opens settings, waits for the page to show, signs out, then clicks BSSettings again and
        // waits, so the test is back on the menu while signed out.
        Game.Do("click BSSettings", "frames 60", "click Logout", "click BSSettings", "frames 60");
        Assert.False(google.loggedIn);

        // The menu's buttons do nothing while signed out.
        Assert.DoesNotContain("screen shown", Logged("click LeaderBoardShow", "click Achivements"));
        Assert.Empty(platform.PostedScores);

        // Achievements earned while signed out stay unsaved, to be tried again at the next game over.
        Game.Do("click BSPlay", "frames 1");
        Game.StartTheWave(root);
        Game.LoseThePlanet(root);
        Assert.Empty(platform.UnlockedAchievements);
        // Bronze stays at 0 here, which is what lets the second game over below unlock it and save
        // it.
        Assert.Equal(0, Saved(root, saved.BronzeANm));

        // The end page's buttons sign in first, without posting or showing.
        Assert.DoesNotContain("screen shown", Logged("click BSLeaderBoardShow"));
        // The click turned sign-in back on but posted nothing, so the next lost game is the first
        // chance to save the achievements.
        Assert.True(google.loggedIn);
        Assert.Empty(platform.PostedScores);

        Game.Do("click BSRestart", "frames 1");
        Game.StartTheWave(root);
        Game.LoseThePlanet(root);
        // The restart's game over unlocks all four and saves Bronze as 1, showing that the unsaved
        // achievements were tried again.
        Assert.Equal(new[] { google.Bronze, google.Silver, google.Gold, google.Platinum }, platform.UnlockedAchievements);
        Assert.Equal(1, Saved(root, saved.BronzeANm));
        Assert.Equal(0, Player.exceptions);
    }

    /// <summary>
    /// PayNextPurchase is not set, so the buy ends in OnPurchaseFailed. Every no-ads marker stays
    /// 0: the stored product flag, the saved achievement, each end-page button's state and the
    /// unlocked list.
    /// </summary>
    [Fact]
    public void UnpaidNoAdsPurchaseChangesNothingAndAndroidCannotRestore()
    {
        Root root = Game.Menu();
        IAP store = root.InUnityAppPMgrLink;
        SavedDataManager saved = root.SavedDataManagerLink;

        Assert.Contains("OnPurchaseFailed", Logged("click BuyNoAds"));
        Assert.Equal(0, ZPlayerPrefs.GetInt(store.sNoAdsProductGID));
        Assert.Equal(0, Saved(root, saved.NoAdsAchivementNm));
        Assert.All(root.GuiButtonManagerLink.BSNoAdsBtns, b => Assert.Equal(0, b.GetComponent<AddGuiButton>().GetSetState()));
        Assert.DoesNotContain(root.GoogleSManagerLink.NoAds, PlayGamesPlatform.Instance.UnlockedAchievements);

        string log = Logged("click BSSettings", "frames 60", "click RestoreT", "click RefreshI");
        // Split gives one more piece than there are matches, so Length - 1 counts the failure
        // message. A count of 2 means both RestoreT and RefreshI reported it.
        Assert.Equal(2, log.Split("RestorePurchases FAIL. Not supported on this platform").Length - 1);
        Assert.Equal(0, ZPlayerPrefs.GetInt(store.sNoAdsProductGID));
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void PaidNoAdsPurchaseSetsFlagAchievementAndButtonsAndStopsTheFifthDeathAd()
    {
        Root root = Game.Menu();
        IAP store = root.InUnityAppPMgrLink;
        SavedDataManager saved = root.SavedDataManagerLink;
        // Four earlier deaths make the coming loss the fifth, the death that shows an ad when
        // no-ads has not been bought.
        saved.SetINTData(saved.DieCountNm, 4);

        // Setting this makes the purchase below succeed, so the flag, achievement and buttons all
        // turn to 1.
        StandInStore.PayNextPurchase = true;
        Game.Do("click BuyNoAds");
        Assert.Equal(1, ZPlayerPrefs.GetInt(store.sNoAdsProductGID));
        Assert.Equal(1, Saved(root, saved.NoAdsAchivementNm));
        Assert.Contains(root.GoogleSManagerLink.NoAds, PlayGamesPlatform.Instance.UnlockedAchievements);
        Assert.All(root.GuiButtonManagerLink.BSNoAdsBtns, b => Assert.Equal(1, b.GetComponent<AddGuiButton>().GetSetState()));

        // Bought once: the button no longer goes to the store.
        Assert.DoesNotContain("Purchasing product", Logged("click BuyNoAds"));

        Game.Do("click BSPlay", "frames 1");
        Game.StartTheWave(root);
        string log = Game.Logged(() => Game.LoseThePlanet(root));
        // The counter reaching 5 confirms the missing ad was checked on the fifth death itself.
        Assert.Equal(5, Saved(root, saved.DieCountNm));
        Assert.DoesNotContain("Advertisement shown", log);
        Assert.Equal(0, Player.exceptions);
    }

    /// <summary>
    /// Signed out, the purchase still sets the flag and the buttons, but the achievement is neither
    /// saved nor unlocked.
    /// </summary>
    [Fact]
    public void PaidNoAdsPurchaseWhileSignedOutLeavesTheAchievementUnsaved()
    {
        Root root = Game.Menu();
        SavedDataManager saved = root.SavedDataManagerLink;
        Game.Do("click BSSettings", "frames 60", "click Logout", "click BSSettings", "frames 60");

        StandInStore.PayNextPurchase = true;
        Game.Do("click BuyNoAds");
        Assert.Equal(1, ZPlayerPrefs.GetInt(root.InUnityAppPMgrLink.sNoAdsProductGID));
        Assert.All(root.GuiButtonManagerLink.BSNoAdsBtns, b => Assert.Equal(1, b.GetComponent<AddGuiButton>().GetSetState()));
        Assert.Equal(0, Saved(root, saved.NoAdsAchivementNm));
        Assert.Empty(PlayGamesPlatform.Instance.UnlockedAchievements);
        Assert.Equal(0, Player.exceptions);
    }

    /// <summary>
    /// The credits paid are read straight after the click and must fall within 20 to 999. After 60
    /// more frames the total is unchanged and bPayReward is false, so the reward was paid only
    /// once.
    /// </summary>
    [Fact]
    public void RewardedAdPaysTwentyTo999CreditsOnce()
    {
        Root root = Game.Play();
        int before = root.GameManagerLink.iPlayerCredits;

        Game.Do("click ShowAdForCoins");
        int paid = root.GameManagerLink.iPlayerCredits - before;
        Assert.InRange(paid, 20, 999);
        Game.Do("frames 60");
        Assert.Equal(before + paid, root.GameManagerLink.iPlayerCredits);
        Assert.False(root.AdvertManagerLink.bPayReward);
        Assert.Equal(0, Player.exceptions);
    }
}
