/*
 * Holds the game's tuning values and display text as compile-time constants, along with the
 * numeric ids for buildable items, projectile kinds, asteroids and aliens. GetCostOfItem turns an
 * item id into its credit price. Because these are const, C# copies each value into the code that
 * reads it when that code is compiled, and the item ids can serve as switch case labels. Nothing
 * here holds state.
 */
using UnityEngine;

public static class TowerDefenceVariables
{
	//GUI Begin
	//editor strings begin
	public const string sNextLineTextNm = "\n";
	public const string sMinusSign = "-";
	public const string sDforDamage = "D";
	//editor strings end
	public const string sWaveText = "Wave";
	public const string sBestText = "Best";
	public const string sTAPtext = "TAP";
	/// <summary>
	/// Both high score strings hold the same text, so changing one alone makes them differ.
	/// </summary>
	public const string sHighScoreTextL = "New HighScore!";
	public const string sHighScoreTextP = "New HighScore!";
	public const string sCreditsBigCText = "C";
	/// <summary>
	/// The three threat descriptions end in a newline, so any text appended after them starts on
	/// its own line.
	/// </summary>
	public const string sNormalThreatDescription = "Astrological Disturbance Detected\n";
	public const string sAlienThreatDescription = "Unidentified Signal Detected\n";
	public const string sBigThreatDescription = "Abnormal Astrological Disturbance Detected\n";
	public const string sCreditsEnterText = "Credits\n";
	/// <summary>
	/// The menu variants use ": " or " :" instead of a newline, so a number joined to them sits on
	/// the same line, after or before the label.
	/// </summary>
	public const string sMenuCreditsEnterText = "Credits: ";
	public const string sWavesEnterText = "Wave\n";
	public const string sPlanetHPsEnterText = "Planet HP\n";
	public const string sMenuPlanetHPsEnterText = " :Planet HP";
	/// <summary>
	/// Joining constants still gives a constant: the text Update followed by a newline, usable
	/// wherever a constant is required.
	/// </summary>
	public const string sUpdateText = "Update" + sNextLineTextNm;
	//GUI End
	public const float fOrthMin = 9;
	/// <summary>
	/// The minimum 9 and maximum 50 bound a range, and the reset value 20 lies inside it.
	/// </summary>
	public const float fOrthMax = 50;
	public const float fOrthMenuResetPos = 20;

	public const float fSizeOfSelectItemRadius = 0.6f;

	public const float fSpeedOnTargetMove = 1.7f;

	public const int iUnlockExtraLevelsAmount = 50;

	public const float fPlanetUnitySize = 3.9f;
	public const float fBounceBackPercentVelocity = 0.5f;

	public const float fDebrisPercentageOfHappening = 0.3f;

	public const float fNewWaveInterestPercentage = 0.4f;

	public const float fSmallExplodeForce = 20;
	public const float fBigExplodeForce = 50;

	/// <summary>
	/// The bump forces grow from 100 to 1500 to 25000, a factor of 15 and then about 16.7.
	/// </summary>
	public const float fTinyBumpForce = 100;
	public const float fSmallBumpForce = 1500;
	public const float fBigBumpForce = 25000;

	public const float fPlanetwalkSpeedEnemy = 5;
	public const float fPlanetwalkSpeedSentry = 40;

	public const int iNormalWaveWaitTime = 30;
		
	public const float fRingPulseValue = 0.002f;
	public const float fTextPulseValueSmall = 0.5f;
	public const float fTextPulseValueBig = 1.52f;
	/// <summary>
	/// 175 starting credits buy one 100-credit item (missile sentry, mine, box, girder or
	/// satellite) but not a 200-credit lazer sentry.
	/// </summary>
	public const int iPlayerStartCredits = 175;
	/// <summary>
	/// Each 3 variant costs ten times its single version, and each Sat version costs its plain
	/// version plus 300, with its 3 variant again ten times that: missile 100, 1000, 400, 4000.
	/// </summary>
	public const int iSentryMissileCost = 100;
	public const int iSentryMissile3Cost = 1000;
	public const int iSatSentryMissileCost = 400;
	public const int iSatSentryMissile3Cost = 4000;

	public const int iSentryLazerCost = 200;
	public const int iSentryLazer3Cost = 2000;
	public const int iSatSentryLazerCost = 500;
	public const int iSatSentryLazer3Cost = 5000;

	public const int iSentryPlazmaCost = 300;
	public const int iSentryPlazma3Cost = 3000;
	public const int iSatSentryPlazmaCost = 600;
	public const int iSatSentryPlazma3Cost = 6000;

	public const int iSentryHomingCost = 300;
	public const int iSentryHoming3Cost = 3000;
	public const int iSatSentryHomingCost = 600;
	public const int iSatSentryHoming3Cost = 6000;

	public const int iSentryBeamCost = 300;
	public const int iSentryBeam3Cost = 3000;
	/// <summary>
	/// The Sat beam prices are spelled Beem, and GetCostOfItem refers to them by these names.
	/// </summary>
	public const int iSatSentryBeemCost = 600;
	public const int iSatSentryBeem3Cost = 6000;

	public const int iSentrySlowerCost = 500;
	public const int iSentryOrbitCost = 500;

	public const int iMineCost = 100;

	public const int iBoxCost = 100;
	public const int iGirderCost = 100;

	public const int iSatCost = 100;
	public const int iRobotCost = 1000;
	public const int iShieldCost = 1000;

	/// <summary>
	/// No item id in the list below maps to this price, so GetCostOfItem never returns it.
	/// </summary>
	public const int iRandomItemCost = 400;

	public const float fPlanetExplosionRadius = 10;
	public const float fPlanetExplosionForce = 150;
	public const float fPlanetExplosionMass = 0.1f;

	public const float fShakeIntesity = 1.5f;
	public const float fShakeDecay = 0.1f;

	public const float fMissileForce = 85;
	public const float fLazerForce = 70;
	public const float fPlazmaForce = 30;
	public const float fProjectileLifeTime = 8;

	public const float fMissileMass = 0.3f;
	public const float fLazerMass = 0.05f;
	public const float fPlazmaMass = 0.1f;

	public const int fFriendlySentryStartShootingDistance = 14;
	public const float fSentryGunMissileHandyCap = 0.7f;
	public const float fSentryGunLazerHandyCap = 0.5f;
	public const float fSentryGunPlazmaHandyCap = 0.5f;
	public const float fSentryGunHomingMissileHandyCap = 0.6f;
	public const float fSentryGunBeemHandyCap = 0.4f;

	public const int iSentryGunMissileDmg = 20;
	public const int iSentryGunLazerDmg = 30;
	public const int iSentryGunPlazmaDmg = 50;
	public const int iSentryGunHomingMissileDmg = 30;
	public const int iSentryGunBeemDmg = 10;
	public const int iSentryGunSlowerLazerDmg = 0;
	public const int iSentryGunOrbitLazerDmg = 0;

	public const float fShieldWeaponTimer = 10;

	/// <summary>
	/// Mine damage of 1000 is twice the 500 base HP of both the big asteroid and the alien
	/// spaceship.
	/// </summary>
	public const int iMineExplodeDmg = 1000;
	public const int iMineExplodeRadius = 10;
	public const int iMineExplodeForce = 50;

	public const int iAlienGunLazerDmg = 5;
	public const float fSpaceshipAlienShootingDistance = 20;
	public const float fSpaceshipAlienReloadSpeed = 2;

	/// <summary>
	/// Each HP base has a per-wave change value below for the same enemy kind.
	/// </summary>
	public const int iSpaceshipAlienHPBase = 500;
	public const int iSmallAsteroidHPBase = 20;
	public const int iBigAsteroidHPBase = 500;

	public const int iSpaceshipAlienHPChangeOverWave = 50;
	public const int iSmallAsteroidHPChangeOverWave = 20;
	public const int iBigAsteroidHPChangeOverWave = 100;


	public const float fPickupPercentageOfHappening = 0.35f;
	/// <summary>
	/// A diamond pickup is worth 8 iron pickups or 4 gold pickups.
	/// </summary>
	public const int iIronPickupValue = 25;
	public const int iGoldPickupValue = 50;
	public const int iDiamondPickupValue = 200;

	public const string sGuiNameFloorEnemy = "Alien";
	public const string sGuiDescriptionFloorEnemy = "Deadly to Ground Units!";
	public const string sGuiNameSpaceShip = "SpaceShip Alien";
	public const string sGuiDescriptionSpaceShip = "Drops Astroids + Aliens!";
	public const string sGuiNameDropperEnemy = "Dropper Alien";
	public const string sGuiDescriptionDropperEnemy = "Drops Aliens!";
	public const string sGuiNameAsteroidStoneSmall = "Small Stone Astroid";
	public const string sGuiNameAsteroidStoneMid = "Mid Stone Astroid";
	public const string sGuiNameAsteroidStoneBig = "Big Stone Astroid";
	public const string sGuiNameAsteroidFireSmall = "Small Fire Astroid";
	public const string sGuiNameAsteroidFireMid = "Mid Fire Astroid";
	public const string sGuiNameAsteroidFireBig = "Big Fire Astroid";
	public const string sGuiNameAsteroidIceSmall = "Small Ice Astroid";
	public const string sGuiNameAsteroidIceMid = "Mid Ice Astroid";
	public const string sGuiNameAsteroidIceBig = "Big Ice Astroid";
	public const string sGuiNameAsteroidDiamondSmall = "Small Diamond Astroid";
	public const string sGuiNameAsteroidDiamondMid = "Mid Diamond Astroid";
	public const string sGuiNameAsteroidDiamondBig = "Big Diamond Astroid";
	public const string sGuiNameAsteroidSpecial = "Special Astroid";
	public const string sGuiNameAsteroidTiny = "Tiny Astroid";
	public const string sGuiDescriptionAsteroid = "Warning!";
	public const string sGuiNameSentryGun = "Sentry Gun";
	public const string sGuiName3XSentryGun = "3X Sentry Gun";
	public const string sGuiDescriptionMissile = "Missile Projectiles";
	public const string sGuiDescriptionLazer = "Lazer Projectiles";
	public const string sGuiDescriptionPlazma = "Plazma Projectiles";
	public const string sGuiDescriptionHoming = "Follows Enemies";
	public const string sGuiDescriptionBeem = "Strong Lazer Beem!";
	public const string sGuiDescriptionOrbit = "Orbit the item";
	public const string sGuiDescriptionSlow = "Slows Attack down";
	public const string sGuiNameSatellite = "Satellite";
	public const string sGuiDescriptionSatellite = "Detect Enemies + Gather Resources";
	public const string sGuiNameMine = "Mine Defence";
	public const string sGuiDescriptionMine = "Blockade";
	public const string sGuiNameBox = "Box";
	public const string sGuiNameGirder = "Girder";
	public const string sGuiDescriptionConstruction = "Building + Blockade";

	/// <summary>
	/// Each weapon text is a header line followed by one percentage per target kind, joined by
	/// sNextLineTextNm, and the whole string stays a constant; for missiles that is 100 for rock
	/// and 70 for every other kind.
	/// </summary>
	public const string sGuiDescMissile = "DMG Percent" + sNextLineTextNm + "100 Rock" + sNextLineTextNm + "70 Ice" + sNextLineTextNm + "70 Lava" + sNextLineTextNm + "70 Diamond" + sNextLineTextNm + "70 Alien";
	public const string sGuiDescLazer = "DMG Percent" + sNextLineTextNm + "50 Rock" + sNextLineTextNm + "100 Ice" + sNextLineTextNm + "50 Lava" + sNextLineTextNm + "50 Diamond" + sNextLineTextNm + "50 Alien";
	public const string sGuiDescPlazma = "DMG Percent" + sNextLineTextNm + "50 Rock" + sNextLineTextNm + "50 Ice" + sNextLineTextNm + "100 Lava" + sNextLineTextNm + "50 Diamond" + sNextLineTextNm + "100 Alien";
	public const string sGuiDescBeam = "DMG Percent" + sNextLineTextNm + "40 Rock" + sNextLineTextNm + "40 Ice" + sNextLineTextNm + "40 Lava" + sNextLineTextNm + "100 Diamond" + sNextLineTextNm + "100 Alien";
	public const string sGuiDescHoming = "DMG Percent" + sNextLineTextNm + "100 Rock" + sNextLineTextNm + "60 Ice" + sNextLineTextNm + "60 Lava" + sNextLineTextNm + "60 Diamond" + sNextLineTextNm + "100 Alien";
	public const string sGuiDescSlower = "Slow Velocity";
	public const string sGuiDescOrbit = "Orbit";
	public const string sGuiDescSat = "Resource";
	public const string sGuiDescSheild = "ArcNet";
	public const string sGuiDescMine = "Proxy Boom!";
	public const string sGuiDescBox = "Building";
	public const string sGuiDescGirder = "Building";
	public const string sGuiDescRobot = "Manual";
	/////////////////////////////////////
	public const int iRobotID = 0;
	/// <summary>
	/// Item ids run from 0 to 27 with no gaps or repeats. GetCostOfItem uses each one as a case
	/// label, so a repeated value stops the switch compiling and a new id without its own case
	/// costs 0.
	/// </summary>
	public const int iSentryMissileID = 1;
	public const int iSentryMissile3ID = 2;
	public const int iSentryLazerID = 3;
	public const int iSentryLazer3ID = 4;
	public const int iSentryPlazmaID = 5;
	public const int iSentryPlazma3ID = 6;
	public const int iSentryHomingID = 7;
	public const int iSentryHoming3ID = 8;
	public const int iSentryBeamID = 9;
	public const int iSentryBeam3ID = 10;
	public const int iSentrySlowerID = 11;
	public const int iSentryOrbitID = 12;
	public const int iSateliteID = 13;
	public const int iMineID = 14;
	public const int iBoxID = 15;
	public const int iGirderID = 16;
	public const int iSatSentryMissileID = 17;
	public const int iSatSentryMissile3ID = 18;
	public const int iSatSentryLazerID = 19;
	public const int iSatSentryLazer3ID = 20;
	public const int iSatSentryPlazmaID = 21;
	public const int iSatSentryPlazma3ID = 22;
	public const int iSatSentryHomingID = 23;
	public const int iSatSentryHoming3ID = 24;
	public const int iSatSentryBeamID = 25;
	public const int iSatSentryBeam3ID = 26;
	public const int iShieldID = 27;


	///////////////////////////////////
	//	0:is a missile
	//	1:is a lazer
	//	2:is a planzma ball
	//	3:is a slower beem
	//	4:is a orbit beem
	//	5:is a damage beem
	//	6:is a follow target
	public const int iMissileProjType = 0;
	public const int iLazerProjType = 1;
	public const int iPlazmaBallProjType = 2;
	public const int iSlowerProjType = 3;
	public const int iOrbitProjType = 4;
	public const int iBeamProjType = 5;
	public const int iHomingProjType = 6;

	////////////////////////////////////
	public const int iAsteroidStoneSmallID = 0;
	/// <summary>
	/// Asteroid ids run from 0 to 14: small, mid and big for each material, then special, tiny and
	/// very tiny.
	/// </summary>
	public const int iAsteroidStoneMidID = 1;
	public const int iAsteroidStoneBigID = 2;
	public const int iAsteroidFireSmallID = 3;
	public const int iAsteroidFireMidID = 4;
	public const int iAsteroidFireBigID = 5;
	public const int iAsteroidIceSmallID = 6;
	public const int iAsteroidIceMidID = 7;
	public const int iAsteroidIceBigID = 8;
	public const int iAsteroidDiamondSmallID = 9;
	public const int iAsteroidDiamondMidID = 10;
	public const int iAsteroidDiamondBigID = 11;
	public const int iSpecialAsteroidID = 12;
	public const int iTinyAsteroidID = 13;
	public const int iVeryTinyAsteroidID = 14;

	/// <summary>
	/// The two alien ids reuse 13 and 14, the same values as the tiny and very tiny asteroid ids,
	/// so an id alone does not show which list it came from.
	/// </summary>
	public const int iSpaceshipAlienID = 13;
	public const int iDropperAlienID = 14;

	/// <summary>
	/// Maps an item id to its credit price, reusing the itemid parameter as the result:
	/// GetCostOfItem(3) matches iSentryLazerID and returns 200, and GetCostOfItem(25) returns the
	/// Sat beam price of 600.
	/// </summary>
	public static int GetCostOfItem(int itemid)
	{
		// These case labels compile only because the ids are const; making them static readonly
		// fields would break this switch.
		switch (itemid)
		{
			case iRobotID:
				itemid = iRobotCost;
				break;
			case iSentryMissileID:
				itemid = iSentryMissileCost;
				break;
			case iSentryMissile3ID:
				itemid = iSentryMissile3Cost;
				break;
			case iSentryLazerID:
				itemid = iSentryLazerCost;
				break;
			case iSentryLazer3ID:
				itemid = iSentryLazer3Cost;
				break;
			case iSentryPlazmaID:
				itemid = iSentryPlazmaCost;
				break;
			case iSentryPlazma3ID:
				itemid = iSentryPlazma3Cost;
				break;
			case iSentryHomingID:
				itemid = iSentryHomingCost;
				break;
			case iSentryHoming3ID:
				itemid = iSentryHoming3Cost;
				break;
			case iSentryBeamID:
				itemid = iSentryBeamCost;
				break;
			case iSentryBeam3ID:
				itemid = iSentryBeam3Cost;
				break;
			case iSentrySlowerID:
				itemid = iSentrySlowerCost;
				break;
			case iSentryOrbitID:
				itemid = iSentryOrbitCost;
				break;
			case iSateliteID:
				itemid = iSatCost;
				break;
			case iMineID:
				itemid = iMineCost;
				break;
			case iBoxID:
				itemid = iBoxCost;
				break;
			case iGirderID:
				itemid = iGirderCost;
				break;
			case iSatSentryMissileID:
				itemid = iSatSentryMissileCost;
				break;
			case iSatSentryMissile3ID:
				itemid = iSatSentryMissile3Cost;
				break;
			case iSatSentryLazerID:
				itemid = iSatSentryLazerCost;
				break;
			case iSatSentryLazer3ID:
				itemid = iSatSentryLazer3Cost;
				break;
			case iSatSentryPlazmaID:
				itemid = iSatSentryPlazmaCost;
				break;
			case iSatSentryPlazma3ID:
				itemid = iSatSentryPlazma3Cost;
				break;
			case iSatSentryHomingID:
				itemid = iSatSentryHomingCost;
				break;
			case iSatSentryHoming3ID:
				itemid = iSatSentryHoming3Cost;
				break;
			case iSatSentryBeamID:
				itemid = iSatSentryBeemCost;
				break;
			case iSatSentryBeam3ID:
				itemid = iSatSentryBeem3Cost;
				break;
			case iShieldID:
				itemid = iShieldCost;
				break;
			default:
				// Any id outside 0 to 27, negatives included, returns 0, so a price of 0 is the
				// only sign that the id was not recognised.
				itemid = 0;
				break;
		}
		return itemid;
	}

}
