// The player's robot (PlayerS): bought from the shop, unwrapped, selected, driven by touches in its rings,
// upgraded, repaired, and lost at no health.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class RobotTests
{
    // Starts a one-planet game (tutorial already seen) with 5000 credits, buys the robot, waits for its present
    // and taps it open.
    static Root PlayWithRobot(RuntimePlatform platform = RuntimePlatform.Android)
    {
        Root root = Game.Play(platform);
        Game.Do("frames 29");
        root.GameManagerLink.iPlayerCredits = 5000;
        Game.Do("click RocketManMenu", "click ItemBuyButton26", "click RocketManMenu", "frames 300", "tapobj PresentN",
            "frames 30");
        return root;
    }

    static PlayerS Robot(Root root)
    {
        return root.SceneManagerLink.RocketManScriptLink;
    }

    // Screen point at an offset (world units) from the robot.
    static string Near(Root root, float dx, float dy)
    {
        Vector3 s = Camera.main.WorldToScreenPoint(Robot(root).tMyTran.position + new Vector3(dx, dy, 0f));
        return s.x.ToString(CultureInfo.InvariantCulture) + " " + s.y.ToString(CultureInfo.InvariantCulture);
    }

    // Holds a finger at an offset from the robot (following it) for the given frames, then lifts it.
    static void Hold(Root root, float dx, float dy, int frames)
    {
        Game.Do("touch began " + Near(root, dx, dy));
        for (int i = 0; i < frames; i++)
        {
            Game.Do("touch stationary " + Near(root, dx, dy));
        }
        Game.Do("touch ended " + Near(root, dx, dy), "frames 2");
    }

    [Fact]
    public void RobotIsBoughtUnwrappedSelectedByItsCentreAndShootsInItsRing()
    {
        Root root = PlayWithRobot();
        Assert.Equal(4000, root.GameManagerLink.iPlayerCredits);
        Assert.True(root.SceneManagerLink.bRobotCreated);
        PlayerS robot = Robot(root);
        Assert.True(robot.gPlayer.activeSelf);
        Assert.InRange(Vector3.Distance(robot.tMyTran.position, robot.sActivePlanetLink.tMyTran.position), 3f, 4f);
        Assert.False(robot.bOnPlanetInAir);
        Assert.False(robot.sRingMove.gameObject.activeSelf);

        // A tap on nothing, then one on the robot's centre selects it (and aims its gun there).
        Game.Do("tap " + Near(root, -10f, -10f), "frames 30", "tapobj PlayerRocketMan", "frames 2");
        Assert.True(root.SceneManagerLink.bGotSelectedRobot);
        Assert.True(robot.bisSelectItem);
        Assert.True(root.GuiButtonManagerLink.Pages[30].activeSelf || root.GuiButtonManagerLink.Pages[31].activeSelf);
        Assert.True(robot.sRingMove.gameObject.activeSelf && robot.sRingShoot.gameObject.activeSelf);
        Assert.True(robot.gSpotLight.activeSelf);

        // A hold in the shoot ring fires the gun at the touch.
        Hold(root, 1f, 1f, 30);
        Assert.Contains(root.SceneManagerLink.lMissilePool, m => m.activeSelf);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void TouchesInTheRingsMoveOrbitAndJump()
    {
        Root root = PlayWithRobot();
        PlayerS robot = Robot(root);
        Game.Do("tapobj PlayerRocketMan", "frames 2");

        // On the ground a double tap away from the rings runs it round its planet (right: clockwise).
        string far = Near(root, -10f, -10f);
        Game.Do("tap " + far, "tap " + far, "frames 1");
        Vector3 up = (robot.tMyTran.position - robot.sActivePlanetLink.tMyTran.position).normalized;
        Vector2 v = robot.rbMyRig2D.velocity;
        Assert.True(v.x * up.y - v.y * up.x > 2f);

        // A hold in the move ring (right of the robot) lifts it off toward the touch.
        Game.Do("frames 60");
        Vector3 start = robot.tMyTran.position;
        Hold(root, 3.5f, 0f, 40);
        Assert.True(robot.bOnPlanetInAir);
        Assert.True(Vector3.Distance(start, robot.tMyTran.position) > 1f);
        Assert.False(robot.sRingMove.bIncrementPulseObj);

        // In the air a double tap jumps: a push straight out from the planet (the speed stays capped).
        up = (robot.tMyTran.position - robot.sActivePlanetLink.tMyTran.position).normalized;
        float outward = Vector3.Dot(robot.rbMyRig2D.velocity, up);
        Game.Do("tap " + far, "tap " + far, "frames 1");
        Assert.True(Vector3.Dot(robot.rbMyRig2D.velocity, up) > outward + 1f);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void UpgradeAndRepairChargeTheirPriceOrAreRefused()
    {
        Root root = PlayWithRobot();
        PlayerS robot = Robot(root);
        Game.Do("tapobj PlayerRocketMan", "frames 2");

        Game.Do("click Upgrade");
        Assert.Equal(2, robot.sGunLink.iWeaponGrade);
        Assert.Equal(3500, root.GameManagerLink.iPlayerCredits);

        // Repair at full health costs nothing; a damaged robot is mended for 100.
        Game.Do("click RepairObj");
        Assert.Equal(3500, root.GameManagerLink.iPlayerCredits);
        robot.iHealth = 40;
        Game.Do("click RepairObj");
        Assert.Equal(100, robot.iHealth);
        Assert.Equal(3400, root.GameManagerLink.iPlayerCredits);

        // Too few credits: no upgrade, the no-credits message instead.
        root.GameManagerLink.iPlayerCredits = 100;
        Game.Do("click Upgrade");
        Assert.Equal(2, robot.sGunLink.iWeaponGrade);
        Assert.Equal(100, root.GameManagerLink.iPlayerCredits);
        Assert.True(root.GuiButtonManagerLink.bRocketManTextNoCreditsGUIon);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void RobotAtNoHealthExplodesLeavesPlayAndCanBeBoughtAgain()
    {
        Root root = PlayWithRobot();
        PlayerS robot = Robot(root);
        Game.Do("tapobj PlayerRocketMan", "click Upgrade", "frames 2");
        int units = root.GuiButtonManagerLink.iFriendItemAmount;

        robot.iHealth = 0;
        Game.Do("frames 2");
        Assert.False(robot.gPlayer.activeSelf);
        Assert.False(root.SceneManagerLink.bRobotCreated);
        Assert.False(root.SceneManagerLink.bGotSelectedRobot);
        Assert.False(root.GuiButtonManagerLink.Pages[30].activeSelf || root.GuiButtonManagerLink.Pages[31].activeSelf);
        Assert.Contains(root.SceneManagerLink.lShatterBigBlueExplosionPool, e => e.activeSelf);
        Assert.Equal(units - 1, root.GuiButtonManagerLink.iFriendItemAmount);
        Assert.Equal(1, root.GuiButtonManagerLink.iCountFriendlyItemsDestroyed);

        // A new robot comes from the pool like new.
        Game.Do("click RocketManMenu", "click ItemBuyButton26", "click RocketManMenu", "frames 300", "tapobj PresentN",
            "frames 2");
        Assert.True(root.SceneManagerLink.bRobotCreated);
        Assert.Same(robot, Robot(root));
        Assert.Equal(100, robot.iHealth);
        Assert.Equal(1, robot.sGunLink.iWeaponGrade);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void LeavingPlayWithARobotLetsTheNextGameBuyOne()
    {
        Root root = PlayWithRobot();
        Game.Do("click BSExitFromPlayToMenu", "click BSYes", "frames 200");
        Assert.False(root.SceneManagerLink.bRobotCreated);

        Game.Do("click BSPlay", "frames 30");
        root.GameManagerLink.iPlayerCredits = 5000;
        Game.Do("click RocketManMenu", "click ItemBuyButton26", "frames 2");
        Assert.Equal(4000, root.GameManagerLink.iPlayerCredits);
        Assert.False(root.GuiButtonManagerLink.bRocketManTextRBuildCountGUIon);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void ArrowKeysOrbitTheSelectedRobotOnPC()
    {
        Root root = PlayWithRobot(RuntimePlatform.WindowsEditor);
        PlayerS robot = Robot(root);
        Assert.True(root.SceneManagerLink.bRobotCreated);

        // Not selected: the keys do nothing.
        Game.Do("key LeftArrow", "frames 1");
        Assert.True(robot.rbMyRig2D.velocity.magnitude < 1f);

        Game.Do("tapobj PlayerRocketMan", "key LeftArrow", "frames 1");
        Vector3 up = (robot.tMyTran.position - robot.sActivePlanetLink.tMyTran.position).normalized;
        Vector2 v = robot.rbMyRig2D.velocity;
        Assert.True(v.y * up.x - v.x * up.y > 2f);
        Assert.True(robot.facingLeft);
        Assert.Equal(0, Player.exceptions);
    }
}
