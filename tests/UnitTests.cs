// Units, shots, hits and pickups in play (jobs 6-8): presents become units, guns fire, hits damage and split
// asteroids, bars pay credits, and the unit pages manage what was bought.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from Play and drives the game through host commands, then reads state directly
/// from the managers reached through Root.
/// </summary>
public class UnitTests
{
    // A one-planet game, the tutorial seen, a second on.
    static Root Play()
    {
        Root root = Game.Play();
        Game.Do("frames 59");
        return root;
    }

    // Buys through the shop, closes it, taps the present and returns the newest unit of that name.
    static BSCollisionNSetup Unwrap(Root root, int button, string unit)
    {
        // The first RocketManMenu click opens the shop and the second closes it. The 20 frames let
        // the present appear before PresentN is tapped.
        Game.Do("click RocketManMenu", "click ItemBuyButton" + button, "click RocketManMenu", "frames 20", "tapobj PresentN",
            "frames 5");
        // LastOrDefault returns null when no active unit of that name exists, which the NotNull
        // checks rely on. When there are several of one name, it takes the one latest in the pool.
        return root.SceneManagerLink.lFriendPool.LastOrDefault(f => f.name == unit && f.gameObject.activeSelf);
    }

    // The screen point where a world point shows, as the host's touch command takes it.
    static string At(Vector3 world)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(world);
        // InvariantCulture keeps a dot as the decimal sign, so 512.5 never becomes "512,5" and the
        // space-separated command keeps exactly two coordinates.
        return p.x.ToString(CultureInfo.InvariantCulture) + " " + p.y.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Spawns an asteroid of the given type at a point through the wave generator, then returns the
    /// newest active AstroidN three frames later. Last throws if none became active.
    /// </summary>
    static BSCollisionNSetup Asteroid(Root root, int type, Vector3 at)
    {
        root.SceneManagerLink.CallWaveGenPos(1, type, at, 0, 0f, 0, 0f);
        Game.Do("frames 3");
        return root.SceneManagerLink.lEnemyPool.Last(e => e.name == "AstroidN" && e.gameObject.activeSelf);
    }

    // Sells the one SentryGun in play and clears the rocks it left, so the next gun starts alone.
    static void SellGunAndClear(Root root)
    {
        Game.Do("tapobj SentryGun", "frames 5", "click RemoveObj", "frames 2", "click BSYes", "frames 5");
        // ToArray fixes the set of active rocks before any of them is deactivated.
        foreach (BSCollisionNSetup e in root.SceneManagerLink.lEnemyPool.Where(e => e.gameObject.activeSelf).ToArray())
        {
            e.ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
        }
        Game.Do("frames 2");
    }

    // Degrees turned round the first planet from one point to another (clockwise is negative).
    static float Turn(Root root, Vector3 from, Vector3 to)
    {
        Vector3 c = root.AnimateSpaceItems.m_lPlanets[0].tMyTran.position;
        float d = (Mathf.Atan2(to.y - c.y, to.x - c.x) - Mathf.Atan2(from.y - c.y, from.x - c.x)) * Mathf.Rad2Deg;
        // Brings the difference into the range -180 to 180, the short way round. For d = 350, (350
        // + 540) % 360 - 180 gives -10; for d = -350 it gives 10.
        return (d + 540f) % 360f - 180f;
    }

    [Fact]
    public void TappedPresentBecomesASentryThatShootsTheWave()
    {
        Root root = Play();
        BSCollisionNSetup sentry = Unwrap(root, 1, "SentryGun");
        Assert.NotNull(sentry);
        // The first buy leaves 75 credits, and the present is gone once opened.
        Assert.Equal(75, root.GameManagerLink.iPlayerCredits);
        Assert.Null(GameObject.Find("PresentN"));
        // It falls onto the planet (radius 3) and rests there; the planet is not pushed away.
        Transform planet = root.AnimateSpaceItems.m_lPlanets[0].tMyTran;
        Vector3 planetAt = planet.position;
        Game.Do("frames 300");
        // The planet radius is 3, so a distance of 3.4 to 3.6 means the sentry rests on the
        // surface rather than sinking in or drifting off.
        Assert.InRange(Vector3.Distance(sentry.tMyTran.position, planet.position), 3.4f, 3.6f);
        // A sentry aims only ahead and the first waves fall from above: the player drags it to the top.
        Game.Do("touch began " + At(sentry.tMyTran.position), "frames 5", "touch moved " + At(planet.position + Vector3.up * 5f),
            "frames 5", "touch ended " + At(planet.position + Vector3.up * 5f), "frames 120");
        Assert.InRange(sentry.tMyTran.position.y - planet.position.y, 3.4f, 3.6f);
        Game.Do("click TimeWarp", "frames 1500");
        Assert.True(root.GuiButtonManagerLink.iCountDamageDelt > 0);
        Assert.True(root.GuiButtonManagerLink.iCountEnemiesStopped > 0);
        // Exact equality: the planet must not move by any amount during the whole run, including
        // the fall, the drag and the time warp.
        Assert.Equal(planetAt, planet.position);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void SentryPageRepairsUpgradesAndTogglesOnlyWhenItShould()
    {
        Root root = Play();
        GuiButtonManager gui = root.GuiButtonManagerLink;
        SceneManager sm = root.SceneManagerLink;
        BSCollisionNSetup sentry = Unwrap(root, 1, "SentryGun");
        Game.Do("frames 200", "tapobj SentryGun", "frames 5");
        // Pages[26] is the page the tapped sentry opens.
        Assert.True(gui.Pages[26].activeSelf);
        // Nothing to repair at full health; an upgrade (80) costs more than the 75 credits left.
        Game.Do("click RepairObj", "frames 5");
        Assert.Equal(75, root.GameManagerLink.iPlayerCredits);
        Game.Do("click Upgrade", "frames 5");
        Assert.Equal(75, root.GameManagerLink.iPlayerCredits);
        Assert.Equal(1, sentry.iWeaponGrade);
        // The refused upgrade leaves Pages[24] active.
        Assert.True(gui.Pages[24].activeSelf);
        // With credits: grade 2 hits harder and further; a repair of a hurt sentry costs 100 at that grade.
        root.GameManagerLink.iPlayerCredits = 1000;
        Game.Do("frames 120", "tapobj SentryGun", "frames 5", "click Upgrade", "frames 5");
        // 1000 - 80 = 920 after the upgrade.
        Assert.Equal(920, root.GameManagerLink.iPlayerCredits);
        Assert.Equal(2, sentry.iWeaponGrade);
        Assert.Equal(70, sentry.iWeaponDamage);
        Assert.Equal(17f, sentry.fShootingDistance);
        // Takes 10 health so the repair has something to mend.
        sentry.DoHitAndDie(10);
        Game.Do("click RepairObj", "frames 5");
        // 920 - 100 = 820, and health is back at its start value.
        Assert.Equal(820, root.GameManagerLink.iPlayerCredits);
        Assert.Equal(sentry.iStartHealth, sentry.iItemHealth);
        // Look-at-planet toggles back; walking takes it round the planet on its surface, and stops.
        Game.Do("click ToggleLookAtPlanet", "frames 2");
        Assert.True(sentry.bisLookingAtPlanet);
        Game.Do("click ToggleLookAtPlanet", "frames 2");
        Assert.False(sentry.bisLookingAtPlanet);
        Vector3 before = sentry.tMyTran.position;
        Game.Do("click ToggleMoveOnPlanet", "frames 300");
        Assert.True(sentry.bisWalkingAroundPlanet);
        Assert.True(Vector3.Distance(before, sentry.tMyTran.position) > 0.5f);
        // magnitude measures from the world origin rather than from the planet, so this check
        // takes the first planet to sit at the origin.
        Assert.InRange(sentry.tMyTran.position.magnitude, 3.4f, 3.6f);
        Game.Do("click ToggleMoveOnPlanet", "frames 2");
        Assert.False(sentry.bisWalkingAroundPlanet);
        // Exit closes the page; the items button selects the unit again.
        Game.Do("click RocketManSelectMenuExit", "frames 30");
        Assert.False(gui.Pages[26].activeSelf);
        Assert.False(sm.bGotSelectedObject);
        Game.Do("click TogglePlayerItems", "frames 30");
        Assert.True(gui.Pages[26].activeSelf);
        Assert.Same(sentry, sm.sSelectedObj);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void HeldFingerFiresTheSelectedSentryThereAndEnemyShipsFireBack()
    {
        Root root = Play();
        SceneManager sm = root.SceneManagerLink;
        BSCollisionNSetup sentry = Unwrap(root, 1, "SentryGun");
        Game.Do("frames 200", "tapobj SentryGun", "frames 5");
        // A point 8 units straight out along the sentry's up axis, in front of its gun.
        Vector3 aim = sentry.tMyTran.position + sentry.tMyTran.up * 8f;
        Game.Do("touch began " + At(aim), "frames 100");
        GameObject[] missiles = sm.lMissilePool.Where(m => m.activeSelf).ToArray();
        Assert.NotEmpty(missiles);
        // A dot product above 0.95 keeps every missile within about 18 degrees of the sentry's up
        // direction.
        Assert.All(missiles, m => Assert.True(Vector3.Dot((m.transform.position - sentry.tMyTran.position).normalized,
            sentry.tMyTran.up) > 0.95f));
        Game.Do("touch ended " + At(aim), "frames 5");
        // Lifting the finger clears the shoot toggle.
        Assert.False(sm.bSelectedObjShootToggle);
        // An enemy ship above the sentry shoots lazers at it.
        sm.CallWaveGenPos(1, 13, aim, 0, 0f, 0, 0f);
        Game.Do("frames 3");
        BSCollisionNSetup ship = sm.lEnemyPool.Last(e => e.name == "FlyingEnemy" && e.gameObject.activeSelf);
        // 10000 health keeps the ship alive under the sentry's fire while the test waits for the
        // ship to shoot.
        ship.iStartHealth = ship.iItemHealth = 10000;
        // Steps one frame at a time, up to 600, and stops on the first frame the sentry has lost
        // health.
        for (int i = 0; i < 600 && sentry.iItemHealth == sentry.iStartHealth; i++)
        {
            Game.Do("frames 1");
        }
        Assert.True(sentry.iItemHealth < sentry.iStartHealth);
        // Hit to half health during the 2 s cooldown after that shot, the ship still fires again.
        int health = sentry.iItemHealth;
        // 10000 - 5001 leaves 4999, just below half. At the 30 frames per half second used
        // elsewhere in these tests, 240 frames is 4 s, longer than the 2 s cooldown.
        ship.DoHitAndDie(5001);
        Game.Do("frames 240");
        Assert.True(sentry.iItemHealth < health);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void EachPresentOpensIntoItsUnit()
    {
        Root root = Play();
        // 20000 credits cover every present bought below.
        root.GameManagerLink.iPlayerCredits = 20000;
        Assert.NotNull(Unwrap(root, 3, "SentrySat"));
        Assert.NotNull(Unwrap(root, 24, "Box"));
        Assert.NotNull(Unwrap(root, 23, "Sat"));
        Assert.NotNull(Unwrap(root, 25, "SatCom"));
        // The returned unit is not used; the check goes by GameObject.Find instead.
        Unwrap(root, 27, "ShieldWeapon");
        Assert.NotNull(GameObject.Find("ShieldWeapon"));
        // A 3X sentry shows its side guns; a single one does not.
        BSCollisionNSetup triple = Unwrap(root, 2, "SentryGun");
        Assert.True(triple.transform.Find("Gun2").gameObject.activeSelf);
        BSCollisionNSetup single = Unwrap(root, 1, "SentryGun");
        Assert.False(single.transform.Find("Gun2").gameObject.activeSelf);
        // Seven presents were opened, and seven friendly units are counted.
        Assert.Equal(7, root.GuiButtonManagerLink.iFriendItemAmount);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void MineHomesOnAnAsteroidAndBlowsItUp()
    {
        Root root = Play();
        BSCollisionNSetup mine = Unwrap(root, 23, "Sat");
        Game.Do("frames 120");
        // A type 2 rock placed 4 units above the mine.
        BSCollisionNSetup rock = Asteroid(root, 2, mine.tMyTran.position + new Vector3(0f, 4f, 0f));
        Game.Do("frames 600");
        Assert.False(mine.gameObject.activeSelf);
        Assert.True(rock.iItemHealth <= 0 || !rock.gameObject.activeSelf);
        // The mine is used up by its blast, so no friendly units remain.
        Assert.Equal(0, root.GuiButtonManagerLink.iFriendItemAmount);
        // A mine's blast (radius 10, 1000) hurts less further out: 75 % in its middle band, 50 % in its outer one.
        BSCollisionNSetup middle = Asteroid(root, 2, new Vector3(6f, 30f, 0f));
        BSCollisionNSetup outer = Asteroid(root, 2, new Vector3(-9f, 30f, 0f));
        // Both start at 5000 so that the health lost shows each band's share of the damage.
        middle.iItemHealth = outer.iItemHealth = 5000;
        // The blast is centred at (0, 30) with radius 10. The middle rock is 6 away and loses 750,
        // which is 75 % of 1000. The outer rock is 9 away and loses 500, which is 50 %.
        MyF.AddExplosionForceManyBodiesNotChangingMassNDamage(new Vector3(0f, 30f, 0f), 10f, 50f, 1000);
        Assert.Equal(4250, middle.iItemHealth);
        Assert.Equal(4500, outer.iItemHealth);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void ShotDamageDependsOnProjectileAndAsteroidType()
    {
        Root root = Play();
        BSCollisionNSetup sentry = Unwrap(root, 1, "SentryGun");
        GuiButtonManager gui = root.GuiButtonManagerLink;
        // A missile (20) hits rock in full and ice at 70 %.
        BSCollisionNSetup ice = Asteroid(root, 7, sentry.tMyTran.position + sentry.tMyTran.up * 5f);
        // Stops on the first frame with any damage, so exactly one missile hit is counted.
        for (int i = 0; i < 600 && gui.iCountDamageDelt == 0; i++)
        {
            Game.Do("frames 1");
        }
        // 20 at 70 % is 14.
        Assert.Equal(14, gui.iCountDamageDelt);
        Assert.Equal(ice.iStartHealth - 14, ice.iItemHealth);
        Assert.Contains(GameObject.Find("PopUpCanvas").GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text == "-14");
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void DestroyedAsteroidSplitsIntoSmallerOnes()
    {
        Root root = Play();
        SceneManager sm = root.SceneManagerLink;
        BSCollisionNSetup big = Asteroid(root, 2, new Vector3(0f, 30f, 0f));
        // before includes the big rock itself.
        int before = sm.lEnemyPool.Count(e => e.gameObject.activeSelf);
        big.DoHitAndDie(100000);
        Game.Do("frames 60");
        Assert.False(big.gameObject.activeSelf);
        Assert.Contains(sm.lEnemyPool, e => e.gameObject.activeSelf && e.iAsteroidType == 1);
        // The big rock is now inactive, so exceeding before needs at least two active fragments.
        // With before = N, N - 1 + k > N only when k is at least 2.
        Assert.True(sm.lEnemyPool.Count(e => e.gameObject.activeSelf) > before);
        // The destroyed rock counts as exactly one enemy stopped; its fragments do not add to it.
        Assert.Equal(1, root.GuiButtonManagerLink.iCountEnemiesStopped);
        Assert.True(root.GuiButtonManagerLink.iCountDamageDelt > 0);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void TappedBarsPayTheirValueWithAPopup()
    {
        Root root = Play();
        SceneManager sm = root.SceneManagerLink;
        int credits = root.GameManagerLink.iPlayerCredits;
        // Iron, gold and diamond bars pay 25, 50 and 200, matched by index to the pools below.
        int[] values = { 25, 50, 200 };
        var pools = new[] { sm.lIronBarPool, sm.lGoldBarPool, sm.lDiamondBarPool };
        for (int i = 0; i < 3; i++)
        {
            // Takes an inactive bar from each pool and brings it to life at (12, 12), where it is
            // tapped.
            GameObject bar = root.PoolingMangerLink.GetDeactiveItemListN(pools[i]);
            bar.GetComponent<BSCollisionNSetup>().SetAliveNPos(new Vector3(12f, 12f, 0f));
            Game.Do("frames 2", "tapobj " + bar.name, "frames 2");
            credits += values[i];
            Assert.Equal(credits, root.GameManagerLink.iPlayerCredits);
            Assert.False(bar.activeSelf);
        }
        // The popup for the last bar, the diamond one, reads C200.
        Assert.Contains(GameObject.Find("PopUpCanvas").GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text == "C200");
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void TappedUnitShowsItsPageAndSellsOnlyOnYes()
    {
        Root root = Play();
        GuiButtonManager gui = root.GuiButtonManagerLink;
        BSCollisionNSetup sentry = Unwrap(root, 1, "SentryGun");
        Game.Do("frames 60", "tapobj SentryGun", "frames 5");
        Assert.True(gui.Pages[26].activeSelf);
        Game.Do("click RemoveObj", "frames 5");
        // RemoveObj opens the confirmation page, Pages[42]. BSNo keeps the unit and the credits;
        // BSYes sells the unit for 50.
        Assert.True(gui.Pages[42].activeSelf);
        Game.Do("click BSNo", "frames 5");
        Assert.True(sentry.gameObject.activeSelf);
        Assert.Equal(75, root.GameManagerLink.iPlayerCredits);
        Game.Do("click RemoveObj", "frames 5", "click BSYes", "frames 5");
        Assert.False(sentry.gameObject.activeSelf);
        Assert.Equal(75 + 50, root.GameManagerLink.iPlayerCredits);
        Assert.Equal(0, gui.iFriendItemAmount);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void EachGunTypeFiresItsOwnShotByItselfAndItLands()
    {
        Root root = Play();
        root.GameManagerLink.iPlayerCredits = 20000;
        SceneManager sm = root.SceneManagerLink;
        GuiButtonManager gui = root.GuiButtonManagerLink;
        // Lazer, plazma ball and homing missile sentries fire their own shot at a rock above, and it takes damage.
        var shots = new[] { (5, sm.lLazerPool), (9, sm.lPlazmaBallPool), (13, sm.lMissilePool) };
        foreach (var (button, pool) in shots)
        {
            BSCollisionNSetup gun = Unwrap(root, button, "SentryGun");
            Game.Do("frames 120");
            int dealt = gui.iCountDamageDelt;
            // A rock placed 8 units in front of the new gun.
            Asteroid(root, 2, gun.tMyTran.position + gun.tMyTran.up * 8f);
            bool fired = false;
            // Waits up to 150 frames for the damage total to rise. On each frame it notes whether
            // any active shot in the pool carries this gun's iProjectileType.
            for (int i = 0; i < 150 && gui.iCountDamageDelt == dealt; i++)
            {
                Game.Do("frames 1");
                fired |= pool.Any(g => g.activeSelf && g.GetComponent<BSCollisionNSetup>().iProjectileType == gun.iProjectileType);
            }
            // The button number in the message names which gun failed.
            Assert.True(fired, "button " + button);
            Assert.True(gui.iCountDamageDelt > dealt, "button " + button);
            // Selling the gun and clearing the rocks means the next gun's damage and shots are not
            // mixed with this one's.
            SellGunAndClear(root);
        }
        // The 3X beam sentry hits at once through its Line, Line2 and Line3 beams.
        BSCollisionNSetup beam = Unwrap(root, 18, "SentryGun");
        Game.Do("frames 120");
        int before = gui.iCountDamageDelt;
        Asteroid(root, 2, beam.tMyTran.position + beam.tMyTran.up * 8f);
        var lit = new System.Collections.Generic.HashSet<string>();
        // The union collects beams across frames, so the three need not be lit on the same frame.
        // The loop stops once all three are seen or after 60 frames.
        for (int i = 0; i < 60 && lit.Count < 3; i++)
        {
            Game.Do("frames 1");
            lit.UnionWith(new[] { "Line", "Line2", "Line3" }.Where(n => beam.transform.Find(n).gameObject.activeSelf));
        }
        Assert.Equal(3, lit.Count);
        Assert.True(gui.iCountDamageDelt > before);
        SellGunAndClear(root);
        // The slower lazer halves a rock's speed and the orbit lazer sends it round the planet; neither damages it.
        BSCollisionNSetup slower = Unwrap(root, 21, "SentryGun");
        Game.Do("frames 120");
        before = gui.iCountDamageDelt;
        BSCollisionNSetup rock = Asteroid(root, 2, slower.tMyTran.position + slower.tMyTran.up * 8f);
        bool slowed = false;
        for (int i = 0; i < 150 && !slowed; i++)
        {
            // The speed is read before stepping a frame so it can be compared with the speed after
            // that frame.
            float v = rock.ThisAnimatedObjectLink.rMyRig2D.velocity.magnitude;
            Game.Do("frames 1");
            // A drop below 0.6 of a speed above 0.05 within one frame counts as slowed. Halving
            // gives 0.5, which passes.
            slowed |= v > 0.05f && rock.ThisAnimatedObjectLink.rMyRig2D.velocity.magnitude < v * 0.6f;
        }
        Assert.True(slowed);
        SellGunAndClear(root);
        BSCollisionNSetup orbit = Unwrap(root, 22, "SentryGun");
        Game.Do("frames 120");
        rock = Asteroid(root, 2, orbit.tMyTran.position + orbit.tMyTran.up * 8f);
        Vector3 start = rock.tMyTran.position;
        Game.Do("frames 300");
        Assert.True(rock.gameObject.activeSelf);
        // An absolute turn of 10 to 180 degrees over 300 frames shows the rock was carried round
        // the planet.
        Assert.InRange(Mathf.Abs(Turn(root, start, rock.tMyTran.position)), 10f, 180f);
        Assert.Equal(rock.iStartHealth, rock.iItemHealth);
        // before was taken before the slower lazer's rock, so this one check covers both the
        // slower and the orbit stages dealing no damage.
        Assert.Equal(before, gui.iCountDamageDelt);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void OrbitReversesAndPatrolSwingsUntilToggledOff()
    {
        Root root = Play();
        root.GameManagerLink.iPlayerCredits = 20000;
        GuiButtonManager gui = root.GuiButtonManagerLink;
        BSCollisionNSetup sat = Unwrap(root, 3, "SentrySat");
        Game.Do("frames 120", "tapobj SentrySat", "frames 5");
        // Pages[38] is the page the tapped sat opens.
        Assert.True(gui.Pages[38].activeSelf);
        // Degrees the sat moves round the planet in half a second.
        float Sweep()
        {
            Vector3 from = sat.tMyTran.position;
            Game.Do("frames 30");
            return Turn(root, from, sat.tMyTran.position);
        }
        Game.Do("frames 30");
        // A negative sweep is clockwise. The sat starts clockwise, and each ToggleOrbit reverses
        // it.
        Assert.True(Sweep() < -1f);
        Game.Do("click ToggleOrbit", "frames 30");
        Assert.True(Sweep() > 1f);
        Game.Do("click ToggleOrbit", "frames 30");
        Assert.True(Sweep() < -1f);
        // Patrol turns it back each second; off again, it keeps one way.
        Game.Do("click TogglePatrol");
        // Eight sweeps of half a second each span 4 s, long enough for patrol to swing both ways.
        float[] swings = Enumerable.Range(0, 8).Select(i => Sweep()).ToArray();
        Assert.Contains(swings, w => w > 1f);
        Assert.Contains(swings, w => w < -1f);
        Game.Do("click TogglePatrol", "frames 60");
        float[] after = Enumerable.Range(0, 4).Select(i => Sweep()).ToArray();
        // All four sweeps share one sign, so the sat now keeps to a single direction.
        Assert.True(after.All(w => w > 1f) || after.All(w => w < -1f));
        // The mine's page carries the same orbit button.
        Game.Do("click RocketManSelectMenuExit", "frames 10");
        BSCollisionNSetup mine = Unwrap(root, 23, "Sat");
        Game.Do("frames 120", "tapobj Sat", "frames 5");
        // Pages[36] is the page the tapped mine opens.
        Assert.True(gui.Pages[36].activeSelf);
        bool clockwise = mine.ThisAnimatedObjectLink.bOrbitClockwize;
        Game.Do("click ToggleOrbit", "frames 5");
        Assert.NotEqual(clockwise, mine.ThisAnimatedObjectLink.bOrbitClockwize);
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void BarNearAUnitIsDrawnInAndPays()
    {
        Root root = Play();
        BSCollisionNSetup sentry = Unwrap(root, 1, "SentryGun");
        Game.Do("frames 120");
        int credits = root.GameManagerLink.iPlayerCredits;
        GameObject bar = root.PoolingMangerLink.GetDeactiveItemListN(root.SceneManagerLink.lGoldBarPool);
        // Places a gold bar 2.5 units above the sentry, close enough to be drawn in without a tap.
        bar.GetComponent<BSCollisionNSetup>().SetAliveNPos(sentry.tMyTran.position + sentry.tMyTran.up * 2.5f);
        // Steps up to 60 frames and stops as soon as the bar is collected.
        for (int i = 0; i < 60 && bar.activeSelf; i++)
        {
            Game.Do("frames 1");
        }
        Assert.False(bar.activeSelf);
        // Gold pays 50, and its popup reads C50.
        Assert.Equal(credits + 50, root.GameManagerLink.iPlayerCredits);
        Assert.Contains(GameObject.Find("PopUpCanvas").GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text == "C50");
        Assert.Equal(0, Player.exceptions);
    }

    [Fact]
    public void HoldingBelowTheSelectedSentryDoesNotFire()
    {
        Root root = Play();
        SceneManager sm = root.SceneManagerLink;
        BSCollisionNSetup sentry = Unwrap(root, 1, "SentryGun");
        Game.Do("frames 120", "tapobj SentryGun", "frames 5");
        // A point 2 units behind the sentry along its up axis, the side it cannot aim at.
        string below = At(sentry.tMyTran.position - sentry.tMyTran.up * 2f);
        Game.Do("touch began " + below, "frames 60");
        Assert.False(sm.bSelectedObjShootToggle);
        Assert.DoesNotContain(sm.lMissilePool, m => m.activeSelf);
        Game.Do("touch ended " + below, "frames 5");
        // Ending the touch leaves the sentry selected.
        Assert.True(sm.bGotSelectedObject);
        Assert.Equal(0, Player.exceptions);
    }
}
