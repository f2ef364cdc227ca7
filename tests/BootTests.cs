using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void BootShowsLogosThenTheMenuOverADemo()
    {
        Root root = Game.Load();
        GuiButtonManager gui = root.GuiButtonManagerLink;
        Game.Do("frames 60");
        Assert.True(gui.bLogoGUIon);
        Assert.True(gui.Pages[16].activeSelf || gui.Pages[17].activeSelf);
        Game.Do("frames 200");
        Assert.True(gui.bLogo2GUIon);
        Assert.Empty(root.AnimateSpaceItems.m_lPlanets);

        // With no input: the menu over one planet, eight sentries and waves that start by themselves.
        Game.Do("frames 400");
        Assert.Contains("state: pages 34 gamestate 0 credits 0 wave 1 planets 100 robot no ", GameHost.State());
        SceneManager sm = root.SceneManagerLink;
        Assert.Equal(8, sm.lFriendPool.Count(f => f.ThisAnimatedObjectLink.sTranName == "SentryGun"));
        Assert.True(sm.bAutoWaveToggle);
        Assert.NotEmpty(sm.lEnemyPool);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void BadCommandsPrintAnErrorAndTheRunGoesOn()
    {
        Root root = Game.Load();
        // send is the parts scene's: here it would reach what only a paid purchase may do.
        foreach (string bad in new[] { "bogus", "click Nope", "frames x", "key Nokey", "tap 1", "send GameManager CheckNSetNoAdsButtonAchivement" })
        {
            Assert.StartsWith("error: ", Game.Do(bad));
        }
        Assert.Equal(0, root.SavedDataManagerLink.GetINTData(root.SavedDataManagerLink.NoAdsAchivementNm));
        Assert.Equal("", Game.Do("frames 60"));
        Assert.StartsWith("state: pages 16 gamestate 0 ", GameHost.State());
        Assert.Equal(0, Player.exceptions);
    }
}
