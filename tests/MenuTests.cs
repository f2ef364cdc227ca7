// Menus and buttons from the host: the shop and buying, pause and exit, settings and sound, high score reset.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact drives the host through Game.Do script commands and then reads the live game objects.
/// Page pairs are checked through On, and every fact ends by requiring Player.exceptions to be 0,
/// so an exception logged at any step fails it.
/// </summary>
public class MenuTests
{
    // Starts a one-planet game with the tutorial seen and waits for the play page.
    static Root Play(RuntimePlatform platform = RuntimePlatform.Android)
    {
        // Game.Play starts the game on the given platform; Android is the default, and only the
        // key fact passes WindowsEditor to get keyboard input.
        Root root = Game.Play(platform);
        // 29 frames give the page change time to finish before page pair 20 is asserted.
        Game.Do("frames 29");
        Assert.True(On(root, 20));
        return root;
    }

    // Whether the landscape or portrait page of the pair starting at l is on.
    static bool On(Root root, int l)
    {
        // Pages holds each screen as two adjacent entries, so a pair counts as on when either
        // orientation is active; l must be the first index of a pair, since l + 1 is read too.
        return root.GuiButtonManagerLink.Pages[l].activeSelf || root.GuiButtonManagerLink.Pages[l + 1].activeSelf;
    }

    static string PopText(Root root)
    {
        GuiButtonManager gui = root.GuiButtonManagerLink;
        // Joins the popup's top and middle lines with " / " so a whole message compares as one
        // string, such as "Paused / Tap to Play!".
        return gui.gasTextPopTopText.thisCanvasText.text + " / " + gui.gasTextPopMiddleText.thisCanvasText.text;
    }

    static List<int> PresentTypes(Root root)
    {
        // Keeps only pooled objects that are active and named PresentN, one entry per present with
        // duplicates kept; g && skips destroyed entries, since Unity's object bool is false for
        // them.
        return root.PoolingMangerLink.m_lPool.Where(g => g && g.activeSelf && g.name == "PresentN")
            .Select(g => g.GetComponent<BSCollisionNSetup>().iPresentType).ToList();
    }

    static int ShownPrice(Root root, int slot)
    {
        // slot is 1-based like the button names; Substring(1) drops the leading letter of a text
        // such as "C100", leaving 100 to parse.
        return int.Parse(root.GuiButtonManagerLink.gasScrollBoxTextItemsArray[slot - 1].thisCanvasText.text.Substring(1));
    }

    [Fact]
    public void ShopButtonOpensTheShopWhereABuyTakesCreditsAndDropsAPresent()
    {
        // Play starts the player with 175 credits, which the price colours below rely on.
        Root root = Play();
        GuiButtonManager gui = root.GuiButtonManagerLink;
        // The play page slides away as the shop comes on.
        Game.Do("click RocketManMenu", "frames 30");
        Assert.True(On(root, 22));
        Assert.False(On(root, 20));
        // 175 credits: the 100 items show green, dearer ones red.
        Assert.Equal("C100", gui.gasScrollBoxTextItemsArray[0].thisCanvasText.text);
        Assert.Equal(Color.green, gui.gasScrollBoxTextItemsArray[0].thisCanvasText.color);
        Assert.Equal("C1000", gui.gasScrollBoxTextItemsArray[1].thisCanvasText.text);
        Assert.Equal(Color.red, gui.gasScrollBoxTextItemsArray[1].thisCanvasText.color);

        // Item 1 costs 100: 175 - 100 = 75 left, and one present of the sentry missile type
        // appears.
        Game.Do("click ItemBuyButton1", "frames 2");
        Assert.Equal(75, root.GameManagerLink.iPlayerCredits);
        Assert.Equal(new List<int> { TowerDefenceVariables.iSentryMissileID }, PresentTypes(root));
        // Each bought unit adds one to iFriendItemAmount, the count the cap of 20 is later checked
        // against.
        Assert.Equal(1, gui.iFriendItemAmount);
        // Now the 100 items are dearer than the credits left.
        Assert.Equal(Color.red, gui.gasScrollBoxTextItemsArray[0].thisCanvasText.color);

        // The same shop button closes the shop again.
        Game.Do("click RocketManMenu", "frames 30");
        Assert.False(On(root, 22));
        Assert.True(On(root, 20));
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void EveryBuyButtonChargesThePriceItsTextShowsAndDropsItsOwnItem()
    {
        Root root = Play();
        GuiButtonManager gui = root.GuiButtonManagerLink;
        // With this many credits no price turns red or is refused.
        root.GameManagerLink.iPlayerCredits = 100000;
        Game.Do("click RocketManMenu", "frames 2");
        for (int i = 1; i <= 28; i++)
        {
            // The unit cap has its own test; here each button is tried on its own.
            gui.iFriendItemAmount = 0;
            int shown = ShownPrice(root, i);
            Assert.Equal(Color.green, gui.gasScrollBoxTextItemsArray[i - 1].thisCanvasText.color);
            int credits = root.GameManagerLink.iPlayerCredits;
            // Present types are snapshotted before the click so the new one can be found by
            // difference.
            List<int> before = PresentTypes(root);
            Game.Do("click ItemBuyButton" + i, "frames 1");
            Assert.Equal(credits - shown, root.GameManagerLink.iPlayerCredits);
            List<int> after = PresentTypes(root);
            Assert.Equal(before.Count + 1, after.Count);
            // List.Remove drops one occurrence per call, so even with duplicate types the single
            // new entry is left as after[0].
            foreach (int t in before)
            {
                after.Remove(t);
            }
            // The bought item's listed cost must equal the price shown on its button.
            Assert.Equal(TowerDefenceVariables.GetCostOfItem(after[0]), shown);
        }
        // Each of the 28 buttons drops a different item: every item id 0-27 once.
        Assert.Equal(Enumerable.Range(0, 28), PresentTypes(root).OrderBy(t => t));

        gui.iFriendItemAmount = 0;
        int left = root.GameManagerLink.iPlayerCredits;
        Game.Do("click RandomChoice", "frames 1");
        Assert.Equal(left - TowerDefenceVariables.iRandomItemCost, root.GameManagerLink.iPlayerCredits);
        // Items 0-27 are each present once, so the random buy is the only type present twice.
        int random = PresentTypes(root).GroupBy(t => t).Single(g => g.Count() == 2).Key;
        // The random buy draws only from item ids 1 to 15.
        Assert.InRange(random, 1, 15);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void ShopRefusesTooFewCreditsASecondRobotAndUnitsOverTheCap()
    {
        Root root = Play();
        GuiButtonManager gui = root.GuiButtonManagerLink;
        // The robot costs 1000, more than the 175 at the start.
        Game.Do("click RocketManMenu", "frames 2", "click ItemBuyButton26", "frames 2");
        // The refused buy charges nothing and drops nothing, closes the shop and opens popup pair
        // 24.
        Assert.Equal(175, root.GameManagerLink.iPlayerCredits);
        Assert.Empty(PresentTypes(root));
        Assert.True(On(root, 24));
        Assert.False(On(root, 22));
        Assert.Equal("Gather Resources / Not Enough Credits!", PopText(root));
        // Any tap closes the popup and goes back to the play page, not to the shop.
        Game.Do("tap 100 100", "frames 2");
        Assert.False(On(root, 24));
        Assert.True(On(root, 20));

        // Credits are raised so that only the one-robot rule can refuse the second buy.
        root.GameManagerLink.iPlayerCredits = 100000;
        Game.Do("click RocketManMenu", "frames 2", "click ItemBuyButton26", "frames 2");
        Assert.Equal(new List<int> { TowerDefenceVariables.iRobotID }, PresentTypes(root));
        Game.Do("click ItemBuyButton26", "frames 2");
        // Only the first robot was charged: 100000 - 1000 = 99000.
        Assert.Equal(100000 - 1000, root.GameManagerLink.iPlayerCredits);
        Assert.True(On(root, 24));
        Assert.Equal("Error! / Only One Allowed!", PopText(root));
        Game.Do("tap 100 100", "frames 2");
        Assert.True(On(root, 20));

        // The robot is one unit; 19 more reach the cap of 20 and the 21st is refused.
        Game.Do("click RocketManMenu", "frames 2");
        for (int i = 0; i < 19; i++)
        {
            // 19 buys at 100 spend 1900, leaving 99000 - 1900 = 97100.
            Game.Do("click ItemBuyButton1", "frames 1");
        }
        Assert.Equal(20, gui.iFriendItemAmount);
        Assert.Equal(100000 - 1000 - 19 * 100, root.GameManagerLink.iPlayerCredits);
        // The 21st unit is refused before any charge, so credits, unit count and present count all
        // stay the same.
        Game.Do("click ItemBuyButton1", "frames 2");
        Assert.Equal(20, gui.iFriendItemAmount);
        Assert.Equal(100000 - 1000 - 19 * 100, root.GameManagerLink.iPlayerCredits);
        // 20 presents: the robot plus the 19 units.
        Assert.Equal(20, PresentTypes(root).Count);
        Assert.True(On(root, 24));
        Assert.Equal("Error! / Only 20 Allowed!", PopText(root));
        Game.Do("tap 100 100", "frames 2");
        Assert.True(On(root, 20));
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void KeysOnWindowsEditorToggleTheShopAndPause()
    {
        Root root = Play(RuntimePlatform.WindowsEditor);
        // Alpha0 toggles the shop, with 30 frames for each slide.
        Game.Do("key Alpha0", "frames 30");
        Assert.True(On(root, 22));
        Assert.False(On(root, 20));
        Game.Do("key Alpha0", "frames 30");
        Assert.False(On(root, 22));
        Assert.True(On(root, 20));

        // P pauses: timeScale goes to 0 and the pause popup shows.
        Game.Do("key P", "frames 1");
        Assert.True(root.isTogglePaused());
        Assert.Equal(0f, Time.timeScale);
        Assert.True(On(root, 24));
        Assert.Equal("Paused / Tap to Play!", PopText(root));
        // Any key resumes; the testing build's free credits stay off.
        Game.Do("key A", "frames 1");
        Assert.False(root.isTogglePaused());
        Assert.Equal(1f, Time.timeScale);
        Assert.False(On(root, 24));
        Assert.True(On(root, 20));
        Assert.Equal(175, root.GameManagerLink.iPlayerCredits);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void ThreeFingerTapPausesATapResumesAndExitAsksYesOrNo()
    {
        Root root = Play();
        // Three touches that begin and end together count as the pause gesture.
        Game.Do("touch began 100 100 200 200 300 300", "touch ended 100 100 200 200 300 300", "frames 1");
        Assert.True(root.isTogglePaused());
        Assert.True(On(root, 24));
        Assert.Equal("Paused / Tap to Play!", PopText(root));
        // With timeScale at 0, Time.time does not advance over the 30 frames.
        float t = Time.time;
        Game.Do("frames 30");
        Assert.Equal(t, Time.time);
        Game.Do("tap 100 100", "frames 1");
        Assert.False(root.isTogglePaused());
        Assert.True(On(root, 20));

        // The exit button pauses the game and shows yes/no pair 42 in place of the play page.
        Game.Do("click BSExitFromPlayToMenu", "frames 1");
        Assert.True(root.isTogglePaused());
        Assert.True(On(root, 42));
        Assert.False(On(root, 20));
        Assert.Equal("Exit Current Game! / Are You Sure?", PopText(root));
        // No unpauses, restores timeScale 1 and returns to play; iGameState stays at 1, its value
        // during play.
        Game.Do("click BSNo", "frames 1");
        Assert.False(root.isTogglePaused());
        Assert.Equal(1f, Time.timeScale);
        Assert.False(On(root, 42));
        Assert.True(On(root, 20));
        Assert.Equal(1, MyF.iGameState);

        // Yes needs 60 frames to reach menu pair 34; the game is unpaused and iGameState drops to
        // 0.
        Game.Do("click BSExitFromPlayToMenu", "frames 1", "click BSYes", "frames 60");
        Assert.False(root.isTogglePaused());
        Assert.Equal(1f, Time.timeScale);
        Assert.True(On(root, 34));
        Assert.False(On(root, 42));
        Assert.False(On(root, 20));
        Assert.Equal(0, MyF.iGameState);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void SettingsMuteAndUnmuteTheSoundsAndRateOpensTheStorePage()
    {
        Root root = Game.Load();
        // Game.Load starts at the menu; 500 frames let it settle before settings open over the
        // menu, so pairs 40 and 34 are both on.
        Game.Do("frames 500", "click BSSettings", "frames 1");
        GuiButtonManager gui = root.GuiButtonManagerLink;
        PlaySoundSource sound = root.PlaySoundSourceLink;
        Assert.True(On(root, 40));
        Assert.True(On(root, 34));

        // Volumes are recorded before muting so the unmute can be checked against each source's
        // own starting value, not a fixed 1.
        Dictionary<AudioSource, float> volumes = sound.ThemeSounds.Concat(sound.SFXSounds).ToDictionary(a => a, a => a.volume);
        Game.Do("click BSMuteTheme", "frames 1");
        Assert.All(sound.ThemeSounds, a => Assert.Equal(0f, a.volume));
        // Muting the theme leaves the button click source at full volume.
        Assert.Equal(1f, sound.m_aButton.volume);
        // Every copy of a mute button reports set state 1 while muted and 0 once unmuted.
        Assert.All(gui.BSMuteThemeBtns, b => Assert.Equal(1, b.GetComponent<AddGuiButton>().GetSetState()));
        Game.Do("click BSMuteSFX", "frames 1");
        Assert.All(sound.SFXSounds, a => Assert.Equal(0f, a.volume));
        Assert.All(gui.BSMuteSFXBtns, b => Assert.Equal(1, b.GetComponent<AddGuiButton>().GetSetState()));
        // Clicking each mute button a second time restores the recorded volumes.
        Game.Do("click BSMuteTheme", "frames 1", "click BSMuteSFX", "frames 1");
        Assert.All(volumes, v => Assert.Equal(v.Value, v.Key.volume));
        Assert.All(gui.BSMuteThemeBtns, b => Assert.Equal(0, b.GetComponent<AddGuiButton>().GetSetState()));
        Assert.All(gui.BSMuteSFXBtns, b => Assert.Equal(0, b.GetComponent<AddGuiButton>().GetSetState()));

        // Game.Logged captures what is logged during the action; Rate must log an OpenURL call to
        // the store's app details page.
        string log = Game.Logged(() => Game.Do("click Rate", "frames 1"));
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", log);

        // The settings button toggles settings off, leaving the menu pair on.
        Game.Do("click BSSettings", "frames 1");
        Assert.False(On(root, 40));
        Assert.True(On(root, 34));
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void ResetHighScoreAsksFirstThenYesClearsItAndNoKeepsIt()
    {
        Root root = Game.Load();
        SavedDataManager saved = root.SavedDataManagerLink;
        Game.Do("frames 500");
        // The high score is seeded through SavedDataManager so the reset has a nonzero value to
        // clear.
        saved.SetINTData(saved.ScoreNm, 42);
        // Reset asks first: yes/no pair 42 replaces settings pair 40.
        Game.Do("click BSSettings", "frames 1", "click ResetPlayerHighScore", "frames 1");
        Assert.True(On(root, 42));
        Assert.False(On(root, 40));
        Assert.Equal("Reset HighScore! / Are You Sure?", PopText(root));
        // No keeps the 42 and returns to the menu with settings closed.
        Game.Do("click BSNo", "frames 1");
        Assert.Equal(42, saved.GetINTData(saved.ScoreNm));
        Assert.False(On(root, 42));
        Assert.True(On(root, 34));

        // Settings must be opened again because No closed them; Yes writes 0 and also returns to
        // the menu.
        Game.Do("click BSSettings", "frames 1", "click ResetPlayerHighScore", "frames 1", "click BSYes", "frames 1");
        Assert.Equal(0, saved.GetINTData(saved.ScoreNm));
        Assert.False(On(root, 42));
        Assert.True(On(root, 34));
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void ThemesGoFromMenuToGameToDangerToEnd()
    {
        Root root = Game.Menu();
        PlaySoundSource sound = root.PlaySoundSourceLink;
        // The lambda is evaluated again on each call; it joins every playing theme's name, so
        // matching one name also proves no other theme is playing.
        Func<string> playing = () => string.Join(",", sound.ThemeSounds.Where(a => a.isPlaying).Select(a => a.name));
        Assert.Equal("MenuTheme", playing());
        Game.Do("click BSPlay", "frames 30");
        Assert.Equal("GameTheme", playing());
        // TimeWarp switches to the danger theme within 5 frames.
        Game.Do("click TimeWarp", "frames 5");
        Assert.Equal("DangerTheme", playing());
        // Losing the planet ends the game, which switches to the end menu theme.
        Game.LoseThePlanet(root);
        Assert.Equal("EndMenuTheme", playing());
        Assert.Equal(0, Player.exceptions);
    }
}
