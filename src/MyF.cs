/*
 * A static store of game-wide constants, shared scratch fields and helper methods for a Unity 2D
 * game, covering object, tag, layer and prefab names, numeric thresholds, and helpers for
 * transforms, sprites, physics, math and name classification. Start must run once before the rest
 * is used, because it creates the lists and the StringBuilder and fills the colors, smoke
 * gradients, scale vectors and Z-axis rotations that other members read. Many helpers write their
 * intermediate results to static fields such as m_vModablePosV3, collidersMod, bsc, ps and the
 * per-method bools rather than to locals, so those fields hold only the last call's values and
 * calls from more than one thread would overwrite each other. The explosion helpers combine
 * Physics2D circle overlaps with the name-check switches at the end to decide which bodies get
 * pushed, how hard, and which enemies take damage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Every member is static, so all values are shared process-wide, and the methods marked with this
/// can be called as members of Unity types such as Transform, Rigidbody2D and SpriteRenderer.
/// </summary>
public static class MyF{
	/// <summary>
	/// Selects the input source in GetClosestGToFromScreenToWorld: true reads the mouse position,
	/// and false reads the first touch.
	/// </summary>
	public static bool bOnPC = false;
	public const string sRateButtonAndroidLink = "https://play.google.com/store/apps/details?id=com.examplestudio.BikeBit";
	public const string sRateButtonAppleLink = "https://play.google.com/store/apps/details?id=com.examplestudio.BikeBit";
	//game state
	public static int iGameState;
	/// <summary>
	/// The two game-state values defined here are 0 for menu and 1 for play.
	/// </summary>
	public const int 	iMenuState=0,
				iPlayState=1;
	public const float fGameTimeScale=1f;
	//how many times to show ad when a player dies
	public const int iAmountOfDeathAdverts = 5;
	/// <summary>
	/// Gravity constant used by CalcGravity and CalcOrbit, set to Earth's surface gravity in m/s²
	/// rather than to a universal constant.
	/// </summary>
	public const float fBigCgravity=9.81f;
	//max line segments
	public static int iLineSegmentNum=80;

	/// <summary>
	/// Created in Start. ClearString below empties a builder in place, so this one can be reused
	/// without allocating a new one.
	/// </summary>
	public static StringBuilder m_sbText;

	public static List<GameObject>m_gModableList;

	/// <summary>
	/// The Modable fields are shared scratch slots. Helpers such as CircleClamp,
	/// UpdateLineRendererFunc and SetRenderAlphaToggle overwrite m_vModablePosV3 or m_cModableColor
	/// on every call, so a value read from them belongs to the last writer only.
	/// </summary>
	public static AnimatedObject m_gModableAnimatedObject;   
	public static BSCollisionNSetup m_gModableBSObject;

	public static UnityEngine.UI.Image m_gModableGUITexture;
	public static UnityEngine.UI.Text m_gModableGUIText;
	public static Transform m_gModableTransform;

	public static GameObject gModableGameObject;

	public static string m_sModableTagString;

	public static string m_sModableString;
	public static float m_fModableFloat;
	public static int m_fModableINT;

	public static Vector3 m_vModablePosV3;

	public static Vector2 m_vModablePosV2;

	public static Quaternion m_qModableQion;

	public static Color m_cModableColor;

	/// <summary>
	/// Tinted colors built in Start at 10 percent alpha. Until Start runs they keep the default
	/// Color, with all four channels at zero.
	/// </summary>
	public static Color cRedTrans;

	public static Color cWhiteTrans;

	public static Color cBlueTrans;

	public static Color cGreenTrans;

	public static Color cOrangeTrans;

	public static Color cOrange;

	/// <summary>
	/// Filled in Start. Each gradient fades from its tint through white at the midpoint to gray,
	/// while alpha drops from 0.1 to 0.02.
	/// </summary>
	public static Gradient gGreenSmokeGradient;
	public static Gradient gRedSmokeGradient;
	public static Gradient gBlueSmokeGradient;
	public static Gradient gWhiteSmokeGradient;

	/// <summary>
	/// The percent names hold fractions, so fiftyPercent is 0.5 and halfPercent has the same value.
	/// OneAndaHalfPercent is 1.5, used as a multiplier.
	/// </summary>
	public const float OneAndaHalfPercent=1.5f;   
	public const float halfPercent=0.5f;
	public const float fifteenPercent=0.15f;
	public const float tenPercent=0.1f;
	public const float twentyPercent=0.2f;
	public const float thirtyPercent=0.3f;
	public const float fourtyPercent=0.4f;
	public const float fiftyPercent=0.5f;
	public const float sixtyPercent=0.6f;
	public const float seventyPercent=0.7f;
	public const float eightyPercent=0.8f;
	public const float nintyPercent=0.9f;
	public const float onePercent=0.01f;
	public const float twoPercent=0.02f;
	public const float threePercent=0.03f;
	public const float fourPercent=0.04f;
	public const float fivePercent=0.05f;
	public const float sixPercent=0.06f;
	public const float sevenPercent=0.07f;
	public const float eightPercent=0.08f;
	public const float ninePercent=0.09f;
	public const float fZero=0;
	public const float fOne=1f;
	public const float fTwo=2f;
	public const float fThree=3f;
	public const float fFour=4f;
	public const float fFive=5f;
	public const float fSix=6f;
	public const float fSeven=7f;
	public const float fEight=8f;
	public const float fNine=9f;
	public const float fTen=10f;
	/// <summary>
	/// Integer twins of the float constants above. Being compile-time constants, iZero through
	/// iThree can serve as case labels in GetPetPosition.
	/// </summary>
	public const int iZero=0;
	public const int iOne=1;
	public const int iTwo=2;
	public const int iThree=3;
	public const int iFour=4;
	public const int iFive=5;
	public const int iSix=6;
	public const int iSeven=7;
	public const int iEight=8;
	public const int iNine=9;
	public const int iTen=10;            
	public const int Eleven=11;
	public const int Twelve=12;
	public const int Thirteen=13;
	public const int Fourteen=14;
	public const int Fifteen=15;
	public const int Sixteen=16;
	public const int Seventeen=17;
	public const int Eighteen=18;
	public const int Nineteen=19;
	public const int Twenty=20;
	public const int TwentyOne=21;
	public const int TwentyTwo=22;
	public const int TwentyThree=23;
	public const int TwentyFour=24;
	public const int TwentyFive=25;
	public const int TwentySix=26;
	public const int TwentySeven=27;
	public const int Twentyeight=28;
	public const int Twentynine=29;
	public const int Thirty=30;
	public const int Fourty=40;
	public const int FourtyFive=45;
	public const int Fifty=50;
	public const int Sixty=60;
	public const int Seventy=70;
	public const int Eighty=80;
	public const int Ninty=90;
	public const int OneHundred=100;
	public const int TwoHundred=200;
	public const int FourHundred=400;
	/// <summary>
	/// Degrees in a full turn. ClampAngle adds or subtracts it once to bring an angle back toward
	/// the -360 to 360 span.
	/// </summary>
	public const int FullRotation=360;

	/// <summary>
	/// Pool for the no-duplicate draws. PrimeRandomNoDups fills it, GetRandomNoDups and
	/// GetInlineNoDups remove from it, and indexget and GotNumber hold the last draw.
	/// </summary>
	public static List<int> iRandomList;
	public static int indexget;
	public static int GotNumber;

	/// <summary>
	/// Rotations about Z prepared in Start. The m after Z marks a negative angle, so m_qEulerZm90
	/// is a -90 degree turn.
	/// </summary>
	public static Quaternion m_qIdentity;

	public static Quaternion m_qEulerZ45;

	public static Quaternion m_qEulerZ80;

	public static Quaternion m_qEulerZm80;

	public static Quaternion m_qEulerZ90;

	public static Quaternion m_qEulerZm90;

	public static Quaternion m_qEulerZ50;

	public static Quaternion m_qEulerZm50;

	public const float fiftyfivePercent=0.55f;
	public const float SeventyFivePercent=0.75f;
	public const int ci180=180;
	public const int ci90=90;

	public const bool isTrue=true;
	public const bool isFalse=false;

	/// <summary>
	/// Uniform scale vectors set in Start, with all three axes equal. ResetTransform reads
	/// vFullScale.
	/// </summary>
	public static Vector3 vQuadScale;
	public static Vector3 vDoubleScale;
	public static Vector3 vFullPlusHalfScale;
	public static Vector3 vFullPlusQuarterScale;
	public static Vector3 vFullScale;
	public static Vector3 vHalfScale;
	public static Vector3 vQuarterScale;
	public static Vector3 vFourtyPercentScale;
	public static Vector3 vThirtyPercentScale;

	//collision consts
	public const float  VVVSmallCollision=0.5f,
				VVSmallCollision=1f,
				VSmallCollision=1.5f,
				SmallCollision=2f,
				MediumCollision=2.5f,
				HardCollision=3f,
				VHardCollision=5f,
				LandingDotPro=0.85f,
				fLookingAngleForGunShooting=0.98f,
				fLookingAngleForGunShootingManual=0.8f;

	//gameobject names
	public const string sPlayerNm="Player",
				sGroundNm="Ground",
				sBarrierNm="BitStop",
				sBitOilNm="BitRampOil",
				sDaySquareNm="Day",
				sDayToNightSquareNm="DayToNight",
				sNightSquareNm="Night",
				sNightToDaySquareNm="NightToDay",
				sDirtSquareNm="Dirt",
				sBitDirtNm="BitRampHard",
				sBitSandNm="BitRampSand",
				sBitWaterNm="BitRampWater",
				sBitStoneNm="BitRampStone",
				sBitGrassNm="BitRampGrass",
				sBitIceNm="BitRampIce",
				sBitSnowNm="BitRampSnow",
				sBitRainNm="BitRampRain",
				sCloudNm="Cloud",
				sBirdNm="Bird",
				sBitBushNm="BitBush",
				sBitBush2Nm="BitBush2",
				sBitBush3Nm="BitBush3",
				sBitBush4Nm="BitBush4",
				sBitBush5Nm="BitBush5",
				sBitBush6Nm="BitBush6",
				sBitBush7Nm="BitBush7",
				sBitBush8Nm="BitBush8",
				sBitObsticalNm="BitObstical",
				sBitObstical2Nm="BitObstical2",
				sBitObstical3Nm="BitObstical3",
				sBitObstical4Nm="BitObstical4",
				sBitSceneryNm="Scenery",
				sBitScenery2Nm="Scenery2",
				sBitScenery3Nm="Scenery3",
				sBitMileStoneNm="MileStone",
				sCoinNm="Coin";

	/// <summary>
	/// Tier thresholds in rising order, from 50 up to 1000.
	/// </summary>
	public const int 	iBronze=50,
				iSilver=100,
				iGold=200,
				iPlatinum=500,
				iDiamond=1000;   
	public const string sRootScriptGO="RootManager",
				sGameManagerScriptGO="GameManager",
				sForegroundLayerNm="FG",
				sBackgroundLayerNm="BG";

	//projectile types
	public const int 	iProjectile=0,
				iLazer=1,
				iPlazmaBall=2;

	//orbital stats
	public const float 	fMinOrbitDist=14f,
				fGravityDist=60f,
				fAtmosphereDist=13f;

	//tag names
	public const string sPlayerTag="Player",
				sPlanetTag="Planet",
				sOrbTag="Orb",
				sPickupTag="Pickup";

	//layer names
	public const string sPlanetLayerName="Ground",
				sFriendLayerNm="Friend",
				sEnemyLayerNm="Enemy",
				sParticalEffectLayerNm="ParticalEffect",
				sPlayerBulletLayerNm="Bullet",
				sEnemy2LayerNm="Enemy2",
				sFriend2LayerNm="Friend2",
				sFriend3LayerNm="Friend3",
				sEnemyBulletLayerNm="EnemyBullet";

	//Prefab names
	public const string sRocketManNm="PlayerRocketMan",
				sPlanetNm="Planet",
				sMoonNm="Moon",
				sGoldBarNm="GoldBar",
				sIronBarNm="IronBar",
				sDiamondBarNm="DiamondBar",
				sPlanetAtmosphereNm="Atmosphere",
				sPlanetCloudNm="Cloud",
				sBoxDieNm="BoxDie",
				sBlackHoleNm="BlackHole",
				sPresentNthNm="PresentN",
				sPlazmaBallNm="PlazmaBall",
				sMissileNm="Missile",
				sLazerNm="Lazer",
				sSlowerLazerNm="SlowerLazer",
				sOrbitLazerNm="OrbitLazer",
				sMineSatNm="Sat",
				sSatComNm="SatCom",
				sSentryGunNm="SentryGun",
				sSentrySatNm="SentrySat",
				sBoxNm="Box",
				sBlockadeNm="Blockade",
				sStandingSentryGunNm="StandingSentryGun",
				sShieldWeaponNm="ShieldWeapon",
				sAsteroidNthNm="AstroidN",
				sFloorEnemyNm="FloorEnemy",
				sFlyingShipEnemyNm="FlyingEnemy",
				sFlyingEnemy2Nm="FlyingEnemy2";

	//anim names
	public const string sNoMovementNm="No movement",
				sUpNm="Up",
				sDownNm="Down",
				sLeftNm="Left",
				sRightNm="Right",
				sUpRightNm="UpRight",
				sUpLeftNm="UpLeft",
				sDownRightNm="DownRight",
				sDownLeftNm="DownLeft",
				sRightUpNm="RightUp",
				sRightDownNm="RightDown",
				sLeftUpNm="LeftUp",
				sLeftDownNm="LeftDown";

/// <summary>
/// Must run once before the rest of the class is used. It creates iRandomList and m_sbText, which
/// PrimeRandomNoDups and other callers use without null checks, and fills every static color,
/// gradient, scale and rotation. Calling it again replaces the lists with empty ones.
/// </summary>
public static void Start(){
	m_gModableList=new List<GameObject>();
	iRandomList=new List<int>();
	m_sbText=new StringBuilder();
	m_sModableString=string.Empty;
	m_fModableFloat=0;
        m_vModablePosV2=Vector2.zero;
	m_vModablePosV3=Vector3.zero;
	// Starts the shared quaternion scratch at a 45 degree Z turn, the same value as m_qEulerZ45.
	m_qModableQion = Quaternion.Euler(new Vector3(0, 0, 45));
	m_cModableColor = Color.white;
	// Orange is full red, 40 percent green and no blue. The Trans variants below repeat their tint
	// at 10 percent alpha.
	cOrange = new Color(1,.4f,0,1);
	cRedTrans = new Color(1, 0, 0, tenPercent);
	cWhiteTrans = new Color(1, 1, 1, tenPercent);
	cBlueTrans = new Color(0, 0, 1, tenPercent);
	cGreenTrans = new Color(0, 1, 0, tenPercent);
	cOrangeTrans = new Color(1, .4f, 0, tenPercent);
	//add transition color fade to smoke color for particle emitter
	gGreenSmokeGradient = new Gradient();
	// SetKeys takes the color keys and alpha keys separately, with times running from 0 to 1 along
	// the gradient. The color keys sit at 0, 0.5 and 1, and the alpha keys at 0 and 1.
	gGreenSmokeGradient.SetKeys(new GradientColorKey[]{new GradientColorKey(Color.green,fZero),
		new GradientColorKey(Color.white,halfPercent),
		new GradientColorKey(Color.gray,fOne)},
		new GradientAlphaKey[]{new GradientAlphaKey(tenPercent,fZero),
		new GradientAlphaKey(twoPercent,fOne)});
	gRedSmokeGradient = new Gradient();
	gRedSmokeGradient.SetKeys(new GradientColorKey[]{new GradientColorKey(Color.red,fZero),
		new GradientColorKey(Color.white,halfPercent),
		new GradientColorKey(Color.gray,fOne)},
		new GradientAlphaKey[]{new GradientAlphaKey(tenPercent,fZero),
		new GradientAlphaKey(twoPercent,fOne)});
	gBlueSmokeGradient = new Gradient();
	gBlueSmokeGradient.SetKeys(new GradientColorKey[]{new GradientColorKey(Color.blue,fZero),
		new GradientColorKey(Color.white,halfPercent),
		new GradientColorKey(Color.gray,fOne)},
		new GradientAlphaKey[]{new GradientAlphaKey(tenPercent,fZero),
		new GradientAlphaKey(twoPercent,fOne)});
	gWhiteSmokeGradient = new Gradient();
	gWhiteSmokeGradient.SetKeys(new GradientColorKey[]{new GradientColorKey(Color.white,fZero),
		new GradientColorKey(Color.white,halfPercent),
		new GradientColorKey(Color.gray,fOne)},
		new GradientAlphaKey[]{new GradientAlphaKey(tenPercent,fZero),
		new GradientAlphaKey(twoPercent,fOne)});

	vQuadScale = new Vector3(4, 4, 4);
	vDoubleScale = new Vector3(2, 2, 2);
	vFullPlusHalfScale = new Vector3(1.5f, 1.5f, 1.5f);
	vFullScale = new Vector3(1, 1, 1);
	vHalfScale = new Vector3(.5f, .5f, .5f);
	vQuarterScale = new Vector3(.25f, .25f, .25f);
	
	vFourtyPercentScale =new Vector3(fourtyPercent, fourtyPercent, fourtyPercent);
	vThirtyPercentScale =new Vector3(thirtyPercent, thirtyPercent, thirtyPercent);
	vFullPlusQuarterScale = new Vector3(1.25f, 1.25f, 1.25f);

	m_qIdentity = Quaternion.identity;
	m_qEulerZ45 = Quaternion.Euler(new Vector3(0, 0, 45));
	m_qEulerZ80 = Quaternion.Euler(new Vector3(0, 0, 80));
	m_qEulerZ90 =Quaternion.Euler(new Vector3(0, 0, 90));
	m_qEulerZ50 =Quaternion.Euler(new Vector3(0, 0, 50));            
	m_qEulerZm80 =Quaternion.Euler(new Vector3(0, 0, -80));
	m_qEulerZm90 =Quaternion.Euler(new Vector3(0, 0, -90));
	m_qEulerZm50 =Quaternion.Euler(new Vector3(0, 0, -50));
	// Resets the private scratch vector that SetTransformPosition packs its coordinates into.
	SetPosVmod = Vector3.zero;
	}

	//for use to create random unique indexes for creating non dup map floors
public static void PrimeRandomNoDups (int min, int max){

	// Clearing first makes each call start a fresh pool, even if values from the previous priming
	// were never drawn. Both bounds are inclusive: min 1 and max 4 adds 1, 2, 3 and 4, while a min
	// above max leaves the pool empty.
	iRandomList.Clear ();
	for (var i = min; i <= max; i++) {
		iRandomList.Add (i);
	}
}

/// <summary>
/// Draws a random remaining value and removes it, so each primed value comes out once per priming.
/// With pool {1,2,3,4} and a roll of index 2, it returns 3 and leaves {1,2,4}.
/// </summary>
public static int GetRandomNoDups(){

	// The int overload of Random.Range excludes its maximum, so the index always falls inside the
	// list. On an empty pool it returns 0 and the indexer throws ArgumentOutOfRangeException, so
	// draws must not outnumber the primed values.
	indexget = Random.Range (0, iRandomList.Count);		
	GotNumber = iRandomList [indexget];
	iRandomList.RemoveAt (indexget);
	return GotNumber;
}
/// <summary>
/// Takes values in pool order from the front instead of at random. After PrimeRandomNoDups(1, 4),
/// successive calls return 1, 2, 3 and 4. An empty pool throws from the indexer, as in
/// GetRandomNoDups.
/// </summary>
public static int GetInlineNoDups(){
	GotNumber = iRandomList [0];
	iRandomList.RemoveAt (0);
	return GotNumber;
}

public static void DoSomething () {
    Debug.Log("myFunc.DoSomthing");
}

public static T GenericMethod<T>(T param) {
    return param;
}

/// <summary>
/// Coroutine extension that hides the object for 0.05 seconds and then shows it again. It runs only
/// when passed to StartCoroutine. Start it from a MonoBehaviour on another object, because Unity
/// stops the coroutines of a component whose GameObject is deactivated, which would leave go
/// hidden.
/// </summary>
public static IEnumerator BlinkGameObject(this GameObject go){
	go.SetActive (false);
	yield return new WaitForSeconds(.05f);
	go.SetActive (true);
}
/// <summary>
/// Changes the active state only when it differs. A null or destroyed object is skipped through
/// Unity's object-to-bool check, and the ref does not change which object the caller holds.
/// </summary>
public static void SetIfNotG(ref GameObject go, bool bToggle){
	if(go){
		if(go.activeSelf==bToggle){
			return;
		}else{
			go.SetActive(bToggle);		
		}
	}
}

/// <summary>
/// Leaves bo equal to bToggle, because flipping a bool that differs from bToggle is the same as
/// assigning bToggle.
/// </summary>
public static void SetIfNotB(ref bool bo, bool bToggle){
		if(bo==bToggle){
			return;
		}else{
			bo=!bo;
		}
}

/// <summary>
/// Logs every current touch with its finger id, phase and screen position. It only reads Input and
/// changes no state.
/// </summary>
public static void TouchData()
    {  
        if (Input.touches.Length > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        Debug.Log("Phase Began:ID:" + touch.fingerId + ":Pos:" + touch.position);
                        break;
                    case TouchPhase.Moved:
                        Debug.Log("Phase Moved:ID:" + touch.fingerId + ":Pos:" + touch.position);
                        break;
                    case TouchPhase.Stationary:
                        Debug.Log("Phase Stationary:ID:" + touch.fingerId + ":Pos:" + touch.position);
                        break;
                    case TouchPhase.Ended:
                        Debug.Log("Phase Ended:ID:" + touch.fingerId + ":Pos:" + touch.position);
                        break;
                    case TouchPhase.Canceled:
                        Debug.Log("Phase Canceled:ID:" + touch.fingerId + ":Pos:" + touch.position);
                        break;
                    default:
                        break;
                }
            }
        }
    }
    
/// <summary>
/// Draws red, green and blue independently between 0 and 0.9 and sets alpha to 1, so the result is
/// never pure white. The change is made on the Material passed in, so every renderer sharing that
/// material shows it.
/// </summary>
public static void MaterialColorToRandom(this Material MaterialToChange){
	MaterialToChange.color= new Color(Random.Range(fZero, MyF.nintyPercent),
		Random.Range(fZero, MyF.nintyPercent),
		Random.Range(fZero, MyF.nintyPercent),fOne);
}

/// <summary>
/// Reused by SetTransformPosition to pack the three floats into one Vector3 on each call.
/// </summary>
static Vector3 SetPosVmod;

/// <summary>
/// Writes the local position when the transform has a parent and the world position otherwise, so
/// the same x, y, z mean parent-relative or world coordinates depending on the hierarchy. The
/// inequality test skips the write when the value already matches, and Unity's Vector3 comparison
/// treats very close vectors as equal.
/// </summary>
public static void SetTransformPosition(this Transform TransformToChange, float x,float y,float z){
	    SetPosVmod.Set(x, y,z);
		if(TransformToChange.parent)
        {
			if (TransformToChange.localPosition!=SetPosVmod){
				TransformToChange.localPosition = SetPosVmod;
			}
        }
        else
        {
			if(TransformToChange.position!=SetPosVmod)
            TransformToChange.position = SetPosVmod;
        }

}

/// <summary>
/// Mixes spaces: position and rotation are set in world space, while scale is set locally from
/// vFullScale. If Start has not run, vFullScale is still zero and the object ends up with zero
/// scale.
/// </summary>
public static void ResetTransform(this Transform TransformToChange){
	TransformToChange.position =Vector3.zero;
	TransformToChange.rotation = m_qIdentity;
	TransformToChange.localScale = vFullScale;
}

/// <summary>
/// Rolls each axis separately, so the point can land anywhere in the cube spanning Min to Max on
/// all three axes.
/// </summary>
public static void RandomTransformPos3D(this Transform TransformToChange,float Min, float Max){
	TransformToChange.position= new Vector3( Random.Range(Min, Max),
		Random.Range(Min, Max),
		Random.Range(Min, Max));
}

    /// <summary>
    /// Randomizes x and y only and keeps the current z.
    /// </summary>
    public static void RandomTransformPos2D(this Transform TransformToChange, float Min, float Max)
    {
        TransformToChange.position = new Vector3(Random.Range(Min, Max),
            Random.Range(Min, Max), TransformToChange.position.z);
    }

/// <summary>
/// Sets x and y each from Random.value, in the range 0 to 1 inclusive, and keeps the current z.
/// </summary>
public static void Random01TransformPos2D(this Transform TransformToChange,float Min, float Max){
	TransformToChange.position= new Vector3( Random.value,
		Random.value,
		TransformToChange.position.z);
}

/// <summary>
/// Returns the average of the points. For (0,0,0) and (2,4,0), the sum (2,4,0) divided by 2 gives
/// (1,2,0). An empty list divides the zero vector by 0, which gives NaN components, and a null list
/// throws.
/// </summary>
public static Vector3 FindMiddlePosition(List < Vector3 > centerPoints)
        {
            //  Mid Point
            Vector3 vAdd = Vector3.zero;
            int num = centerPoints.Count;

            foreach (Vector3 v in centerPoints)
            {
                vAdd = vAdd + v;
            }

            vAdd = vAdd / num;
            return vAdd;
   }


/// <summary>
/// Empties the builder in place. On the first pass Remove(0, Length) deletes everything, so Length
/// drops to 0 and the loop ends after one iteration. An already empty builder is left alone.
/// </summary>
public static void ClearString(this StringBuilder StringToChange){
		if (StringToChange.Length > 0)
               {
                for (int i = 0; i < StringToChange.Length; i++)
                       {
                           StringToChange.Remove(i, StringToChange.Length);
                       }
               }
           
}

/// <summary>
/// Attraction using fBigCgravity as the constant. With masses 2 and 10, distance 2 and scaler 1,
/// the result is 9.81 × 20 / 4 = 49.05. Equal positions make the distance 0, and the result is
/// infinite for nonzero masses.
/// </summary>
public static float CalcGravity(float smallmass,float bigmass, Vector3 smallpos, Vector3 bigpos,float scaler){
 //F = G*m1*m2/d*d
	return fBigCgravity * ((smallmass * bigmass) / Mathf.Pow(Vector3.Distance(smallpos, bigpos), 2))*scaler;
}

public static float CalcOrbit(float smallmass,float bigmass, Vector3 smallpos, Vector3 bigpos,float scaler){
//CGravity *Mass / length * Mass
	scaler=smallmass*(scaler*smallmass);    
	// The operators evaluate left to right, so the expression is ((G × bigmass) / d) × scaler, and
	// the scaler multiplies rather than divides. With bigmass 10, distance 10, smallmass 1 and
	// scaler 1, the result is sqrt(9.81), about 3.13.
	return Mathf.Sqrt(fBigCgravity * bigmass / Vector3.Distance(smallpos, bigpos) * scaler);
}

    /// <summary>
    /// Pushes the body straight away from the explosion point, scaled by a linear falloff of 1 -
    /// distance/radius. At distance 4 with radius 10 the factor is 0.6, and at the edge it is 0. A
    /// body exactly at the centre has a zero direction and gets no push.
    /// </summary>
    public static void AddExplosionForce(this Rigidbody2D body,float explosionForce, Vector3 explosionPosition, float explosionRadius)
    {
        if (body)
        {
            Vector3 dir = (body.transform.position - explosionPosition);
            float wearoff = fOne - (dir.magnitude / explosionRadius);
            body.AddForce(((dir.normalized) * explosionForce * wearoff));
        }
    }
    /// <summary>
    /// Shared scratch for the explosion helpers. Each call overwrites these, so afterwards they
    /// hold only the last collider and components examined.
    /// </summary>
    public static Collider2D[] collidersMod;
    static Rigidbody2D rMod;
    public static SpriteRenderer sr;
    public static BSCollisionNSetup bsc;
    public static PlayerS ps;
                    
    /// <summary>
    /// Finds every collider in the circle and sets each qualifying body's mass to fmass before
    /// pushing it. Every affected object therefore ends with the same mass, and equal force gives
    /// equal acceleration. The mass change stays in effect after the explosion.
    /// </summary>
    public static void AddExplosionForceManyBodiesChangeMass(Vector2 pos, float radius, float power, float fmass)
        {
            collidersMod = Physics2D.OverlapCircleAll(pos, radius);
	    for (int i = 0; i < collidersMod.Length; i++)
            {
                Collider2D hit = collidersMod[i];
                if (hit)
                {
                    bsc = hit.GetComponentInChildren<BSCollisionNSetup>();
                    if(bsc){
						// Skips an object entirely if its main sprite renderer is disabled, if it
						// is not flagged as having a Rigidbody2D, or if it is marked as a
						// projectile.
						if(bsc.srMainBodyLink.enabled && bsc.ThisAnimatedObjectLink.bHasRig2d && !bsc.bisProjectile){
							bsc.ThisAnimatedObjectLink.rMyRig2D.mass=fmass;
							bsc.ThisAnimatedObjectLink.rMyRig2D.AddExplosionForce(power, pos, radius);
                    }
                }else{
						// Only colliders without a BSCollisionNSetup reach the player check, and a
						// player with a visible sprite gets the same mass change and push.
						ps = hit.GetComponentInChildren<PlayerS>();
						if(ps && ps.srLink.enabled){
							ps.rbMyRig2D.mass = fmass;
							ps.rbMyRig2D.AddExplosionForce(power, pos, radius);
                        }
                    }
            }

            }
        }

    /// <summary>
    /// Runs the same circle scan without touching mass, but the push depends on what was hit.
    /// Enemies take full power, iron, gold and diamond bars take a tenth, friendly targets take
    /// full power, and any other object gets no push.
    /// </summary>
    public static void AddExplosionForceManyBodiesNotChangingMass(Vector2 pos, float radius, float power)
    {
        collidersMod = Physics2D.OverlapCircleAll(pos, radius);
	for (int i = 0; i < collidersMod.Length; i++)
        {
            Collider2D hit = collidersMod[i];
            if (hit)
            {
                bsc = hit.GetComponentInChildren<BSCollisionNSetup>();
                if(bsc){
					if(bsc.ThisAnimatedObjectLink.bHasRig2d && bsc.srMainBodyLink.enabled){
						if(bsc.bisEnemyItem){
							bsc.ThisAnimatedObjectLink.rMyRig2D.AddExplosionForce(power, pos, radius);
						}else{
							// The name checks compare sTranName exactly, so an object whose name
							// does not match a prefab constant gets no push.
							if(isPickUpItemNm(bsc.ThisAnimatedObjectLink.sTranName)){
								bsc.ThisAnimatedObjectLink.rMyRig2D.AddExplosionForce(power * tenPercent, pos, radius);
							}else{
								if(isFriendTargetItemNm(bsc.ThisAnimatedObjectLink.sTranName)){
									bsc.ThisAnimatedObjectLink.rMyRig2D.AddExplosionForce(power, pos, radius);
								}
							}
						}             
                    }
                }else{
					ps = hit.GetComponentInChildren<PlayerS>();
					if(ps && ps.srLink.enabled){
						ps.rbMyRig2D.AddExplosionForce(power, pos, radius);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Pushes every live enemy in the circle and applies damage in three distance bands. Example
    /// with dmg 40 and radius 10: a hit at distance 3 takes 40, at 6 takes 30, and at 9 takes 20.
    /// </summary>
    public static void AddExplosionForceManyBodiesNotChangingMassNDamage(Vector2 pos, float radius, float power,int dmg)
    {     
        // The damage bands measure from the owning object's transform position, not the collider
        // surface. Any enemy at or beyond 75 percent of the radius lands in the half-damage band.
        collidersMod = Physics2D.OverlapCircleAll(pos, radius); 
        for (int i = 0; i < collidersMod.Length; i++)
        {
            Collider2D hit = collidersMod[i];
		// Tests activeSelf on each collider's object rather than testing for null. The player
		// branch below also requires the player object to be active.
		if (hit.gameObject.activeSelf)
            {               
                bsc = hit.GetComponentInChildren<BSCollisionNSetup>();
                if(bsc){
				// Dead enemies, enemies with a hidden main sprite, and objects without a
				// Rigidbody2D reference get neither push nor damage.
				if(bsc.ThisAnimatedObjectLink.rMyRig2D && bsc.srMainBodyLink.enabled && bsc.bisAlive){
						if(bsc.bisEnemyItem){							
							bsc.ThisAnimatedObjectLink.rMyRig2D.AddExplosionForce(power, pos, radius);
							float distofhit = Vector3.Distance(bsc.tMyTran.position, pos);
							if(distofhit<radius*halfPercent){
								bsc.RootLink.CameraMgrLink.CanvasTextPopUp(bsc.tMyTran.position,
									Color.green,36,TowerDefenceVariables.sMinusSign+dmg.ToString());
								bsc.DoHitAndDie(dmg);
							}else 
							if(distofhit<(radius * MyF.SeventyFivePercent)){								
							bsc.RootLink.CameraMgrLink.CanvasTextPopUp(bsc.tMyTran.position,
									Color.green,36,TowerDefenceVariables.sMinusSign+(dmg * MyF.SeventyFivePercent).ToString());
								// DoHitAndDie takes integer damage, and Mathf.RoundToInt sends
								// halves to the even integer. With dmg 5, the 75 percent band
								// gives 3.75, which rounds to 4, and the half band gives 2.5,
								// which rounds to 2.
								bsc.DoHitAndDie(Mathf.RoundToInt(dmg * MyF.SeventyFivePercent));
							}else{
							bsc.RootLink.CameraMgrLink.CanvasTextPopUp(bsc.tMyTran.position,
									Color.green,36,TowerDefenceVariables.sMinusSign+(dmg*halfPercent).ToString());
								bsc.DoHitAndDie(Mathf.RoundToInt(dmg*halfPercent));
							}                        
						}else{
							if(isPickUpItemNm(bsc.ThisAnimatedObjectLink.sTranName)){
								// Bars get half power here, compared with a tenth in
								// AddExplosionForceManyBodiesNotChangingMass.
								bsc.ThisAnimatedObjectLink.rMyRig2D.AddExplosionForce(power*halfPercent, pos, radius);
							}else{
								if(isFriendTargetItemNm(bsc.ThisAnimatedObjectLink.sTranName)){
									bsc.ThisAnimatedObjectLink.rMyRig2D.AddExplosionForce(power, pos, radius);
								}
							}
						}             
                }
                }else{
					// As in the other explosion helpers, only colliders without a
					// BSCollisionNSetup are checked for a player.
					ps = hit.GetComponentInChildren<PlayerS>();
					if(ps && ps.gPlayer.activeSelf){
						ps.rbMyRig2D.AddExplosionForce(power, pos, radius);
                }
            }
            }
        }
    }
    
    /// <summary>
    /// Scratch state for GetClosestGToFromScreenToWorld. gCheckHitObj keeps the previous pick until
    /// the next call clears it.
    /// </summary>
    static UnityEngine.Vector3 posoftouch;
    static GameObject gCheckHitObj;
    //for grabbing whats hit on tap or swipe during movement check
    public static GameObject GetClosestGToFromScreenToWorld(Camera Cam)
    {
        // Cleared first, so a tap that hits nothing returns null rather than the previous call's
        // object.
        if (gCheckHitObj != null)
        {
            gCheckHitObj = null;
        }
        // Touch builds read Input.touches[0] without checking the count, so this must only be
        // called while at least one finger is down.
        if(bOnPC){
           posoftouch = Cam.ScreenToWorldPoint(Input.mousePosition);
        }else{
           posoftouch = Cam.ScreenToWorldPoint(Input.touches[0].position);
        }
        // Searches a 0.5-unit circle around the tapped world point. Distances are measured to each
        // collider's transform position rather than its surface, and the starting best of 100 is
        // beaten by any transform closer than that.
        colliders = Physics2D.OverlapCircleAll(posoftouch, halfPercent);
        if (colliders.Length > iZero)
        {
            fClosestDist = OneHundred;
            for (int i = 0; i < colliders.Length; i++)
            {
                Collider2D col = colliders[i];
                if (col)
                {
                    fThisDist = Vector3.Distance(col.transform.position, posoftouch);
                    if (fThisDist < fClosestDist)
                    {
                        fClosestDist = fThisDist;
                        gCheckHitObj = col.gameObject;
                    }
                }
            }
        }
        return gCheckHitObj;
    }

    static Collider2D[] colliders;
    static float fClosestDist;
    static float fThisDist;
    static float _oscillateRange;
    static float _oscillateOffset; 
    /// <summary>
    /// Maps a sine wave onto the range. For start 2 and end 6, the half-span is 2 and the centre is
    /// 4, so the value swings between 2 and 6. Speed is in radians per second of Time.time, so one
    /// full cycle takes 2π / Speed seconds.
    /// </summary>
    public static float CreateOscillatingFloat(float _startRange, float _endRange, float Speed){
	_oscillateRange = (_endRange - _startRange) * halfPercent;
	_oscillateOffset = _oscillateRange + _startRange;
	return _oscillateOffset + Mathf.Sin(Time.time * Speed) * _oscillateRange;
   }

    /// <summary>
    /// Angles are Euler degrees applied about the pivot. Rotating point (1,0,0) about the origin by
    /// (0,0,90) gives (0,1,0).
    /// </summary>
    public static Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot, Vector3 angles)
    {
        Vector3 dir = point - pivot; // get point direction relative to pivot
        dir = Quaternion.Euler(angles) * dir; // rotate it
        point = dir + pivot; // calculate rotated point
        return point; // return it
    }

    /// <summary>
    /// Returns true when the values differ by strictly less than the tolerance, which defaults to
    /// 0.01. A difference exactly equal to the tolerance returns false.
    /// </summary>
    public static bool IsApproximately(float a, float b, float tolerance=onePercent) {
		return Mathf.Abs(a - b) < tolerance;
	}

		//Finds the greatest common divisor
	public static int GCD(int a, int b) {
		int Remainder;

		// Uses Euclid's algorithm. GCD(12, 18) steps through (18, 12), (12, 6) and (6, 0), then
		// returns 6. GCD(a, 0) returns a, and GCD(0, 0) returns 0.
		while (b != 0) {
			Remainder = a % b;
			a = b;
			b = Remainder;
		}

		return a;
	}
	//find if value is a mutiple of c
		public static bool CheckValueIsMultipleOF(int value, int multiple){
			// A multiple of 0 throws DivideByZeroException from the % operator. Any remainder of 0
			// counts, so -6 is a multiple of 3 and 0 is a multiple of every nonzero number.
			if (value % multiple == iZero) {
				return true;
			}else{
				return false;
			}
		}

		/// <summary>
		/// Unclamped: percent 0 gives start and 1 gives end, while values outside 0 to 1
		/// extrapolate. With start 0, end 1 and percent 2, the result is 2.
		/// </summary>
		public static Vector3 Lerp(Vector3 start, Vector3 end, float percent) { 
			return (start + percent * (end - start)); 
		}

		//to stop cam problems

	public static float ClampAngle(float angle, float min, float max) { 
                // Applies a single wrap step before clamping, so -400 becomes -40 and 400 becomes
                // 40. Values beyond ±720 are still outside the span after that one step, for
                // example 800 becomes 440.
                if (angle < -FullRotation) angle += FullRotation; 
		if (angle > FullRotation) angle -= FullRotation; 
		return Mathf.Clamp (angle, min, max); 
	} 

	/// <summary>
	/// Shortens the velocity to fClamp only when the body is moving faster, keeping its direction.
	/// The Vector2 velocity passes through Vector3.ClampMagnitude by implicit conversion, with z
	/// set to 0.
	/// </summary>
	public static void ClampVelocity2D(this Rigidbody2D rig2d, float fClamp){
		if(rig2d.velocity.magnitude>fClamp)
			rig2d.velocity=Vector3.ClampMagnitude(rig2d.velocity,fClamp);               
	}
	
   /// <summary>
   /// Wraps to the opposite end instead of clamping. With min 0 and max 10, 12 becomes 0 and -1
   /// becomes 10, and the final Clamp leaves in-range values as they are.
   /// </summary>
   public static float ClampFloat(float ffloat, float min, float max)
   {
      if (ffloat > max) ffloat = min;
      if (ffloat < min) ffloat = max;
      return Mathf.Clamp(ffloat, min, max);
   } 

		/// <summary>
		/// Cycles the int through 0 to MaxIncrement - 1 and back, so MaxIncrement 3 gives 0, 1, 2,
		/// 0. As a ref extension it changes the caller's variable directly, so it must be called on
		/// a variable, not on a value.
		/// </summary>
		public static void IncrementPivotTillChange(this ref int pivot,int MaxIncrement){
			pivot++;
		if(pivot>=MaxIncrement)pivot=0;                
	}

		//maths
		public static float round(this float x,int decimalPlaces){
			// Scales by 10 to the power decimalPlaces, rounds, and scales back. 3.14159 with 2
			// places becomes 314.159, rounds to 314, and returns 3.14. Mathf.Round sends .5 to the
			// even neighbour, and float precision can leave extra digits when printed.
			return Mathf.Round(x * Mathf.Pow(fTen, decimalPlaces)) / Mathf.Pow(fTen, decimalPlaces);
		}

		public static float roundFloat(float x,int decimalPlaces){
			// Same arithmetic as the round extension above, written as a plain static call.
			return Mathf.Round(x * Mathf.Pow(fTen, decimalPlaces)) / Mathf.Pow(fTen, decimalPlaces);

		}

    	public static float roundFloatone(float x)
    	{
        	// One-decimal case: 2.46 becomes 24.6, rounds to 25, and returns 2.5.
        	return Mathf.Round(x * fTen) / fTen;
    	}

		public static bool IsFloatInMinMax(float x,int min,int max){                
			// Both bounds are exclusive. With min 0 and max 10, the values 0 and 10 return false,
			// while 0.1 returns true.
			if(x > min &&
					x < max)
									{
											return true;
					}
			return false;
		}


       public static void IsBooleanSwitch(ref bool boolean){
		// Only turns true into false; a false value stays false.
		if(boolean==true)
                {
                       boolean=!boolean;
               	}  	
		}

        public static void CircleClamp(Transform Target, Vector3 vPivot, float fSize)
        {
            // Keeps Target within fSize of the pivot while preserving its own z. With the pivot at
            // the origin, size 5 and the target at (6, 8), the offset length is 10, so the target
            // moves to (3, 4). The clamp measures the full 3D offset, so a z difference from the
            // pivot counts toward the length before z is restored.
            allowedPos2 = Target.position - vPivot;
            allowedPos2 = Vector3.ClampMagnitude(allowedPos2, fSize);
            m_vModablePosV3 = vPivot + allowedPos2;
            m_vModablePosV3.z = Target.position.z;
            Target.position = m_vModablePosV3;
        }

	static Vector3 allowedPos2;

    public static Vector3 CircleClamp(Vector3 Target, Vector3 vPivot, float fSize)
    {
        // Returns a clamped copy using the same arithmetic and moves nothing. The result also
        // stays in m_vModablePosV3 until the next writer.
        allowedPos2 = Target - vPivot;
        allowedPos2 = Vector3.ClampMagnitude(allowedPos2, fSize);
        m_vModablePosV3 = vPivot + allowedPos2;
        m_vModablePosV3.z = Target.z;
        return m_vModablePosV3;
    }

		public static JointMotor2D SetEngine(JointMotor2D engine, float power){
			// JointMotor2D is a struct, so this edits a copy. The caller must assign the returned
			// value back to the joint's motor for the new speed to take effect.
			if(engine.motorSpeed!=power){
				 engine.motorSpeed = power;
			}
			return engine;
		}

		public static bool CheckFrictionOn2DPhyMat(PhysicsMaterial2D Material, float fFriction)
   {
       // Uses exact float comparison, so a friction that differs by even a tiny amount reports
       // false.
       if (Material.friction != fFriction)
       {
           return false;
       }
       return true;
   }

    public static PhysicsMaterial2D SetFrictionOn2DPhyMat(PhysicsMaterial2D Material, float fFriction)
    {
        // PhysicsMaterial2D is a reference to a shared asset, so the new friction applies to every
        // collider that uses this material.
        if (Material.friction != fFriction)
        {
            Material.friction = fFriction;
        }
        return Material;
    }

    public static int ElseIfNStage(int ifelsesize, float value, float s1, float s2, float s3, float s4, float s5){
			// Returns the first band whose threshold is above value, checking from s1 upward and
			// stopping after ifelsesize bands; 0 means no band matched. With ifelsesize 3 and
			// thresholds 10, 20, 30, 40, 50, value 5 gives 1, 25 gives 3, and 35 gives 0 because
			// band 4 is beyond the size. A value below s1 always returns 1, so the thresholds need
			// to rise.
			int stage=iZero;
			if(value<(s1)){
				if(stage!=iOne)stage=iOne;           				
			}else if(value<(s2)&& ifelsesize>iOne){
				if(stage!=iTwo)stage=iTwo;
			}else if(value<(s3)&& ifelsesize>iTwo){
				if(stage!=iThree)stage=iThree;
			}else if(value<(s4) && ifelsesize>iThree){
				if(stage!=iFour)stage=iFour;
			}else if(value<(s5) && ifelsesize>iFour && stage!=iFive){
				stage=iFive;
			}
			return stage;
		}

    public static void SetupOrderNSprite(this SpriteRenderer srLink, string LayerNm,int iLayerOrder, Sprite sSprite)
    {
        // Each setter runs only when its value differs. A null sprite leaves the current sprite in
        // place, but the layer name and order are still applied.
        if (sSprite)
        {
            if (srLink.sprite != sSprite)
            {
                srLink.sprite = sSprite;
            }
        }
        if (srLink.sortingLayerName != LayerNm)
        {
            srLink.sortingLayerName = LayerNm;
        }
        if (srLink.sortingOrder != iLayerOrder)
        {
            srLink.sortingOrder = iLayerOrder;
        }
    }

    public static void GetSetupOrderNSprite(this GameObject go, string LayerNm,int iLayerOrder, Sprite sSprite)
    {
        // GameObject form of SetupOrderNSprite that looks up the SpriteRenderer itself. When none
        // is attached, it logs the object's name instead of throwing.
        SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
        if (sr)
        {

            if (sSprite)
            {
                if (sr.sprite != sSprite)
                {
                    sr.sprite = sSprite;
                }
            }
            if (sr.sortingLayerName != LayerNm)
            {
                sr.sortingLayerName = LayerNm;
            }
            if (sr.sortingOrder != iLayerOrder)
            {
                sr.sortingOrder = iLayerOrder;
            }
        }
        else
        {
            Debug.Log("No Sprite Renderer Attatched:" + go.name);
        }
    }

    public static void setSprite(ref SpriteRenderer sr, Sprite s)
    {
        // A null sprite is ignored, so this cannot clear a renderer. The ref does not change which
        // renderer the caller holds.
        if (s)
        {
            if (sr.sprite != s)
            {
                sr.sprite = s;
            }
        }
    }
    //very useful for grabbing used, but first child frame for start up
    public static void getSpriteFromSet(ref SpriteRenderer sr, Sprite[] sArray, int iSpriteInSet)
    {
        if (sr)
        {
            if (sArray.Length > 0)
            {
                // iSpriteInSet is not range-checked, so an index at or past the array length
                // throws IndexOutOfRangeException. A null array throws at the Length test.
                setSprite(ref sr, sArray[iSpriteInSet]);
            }
            else
            {
                Debug.Log("No sprites in array");
            }
        }
        else
        {
            Debug.Log("No Sprite Renderer");
        }
    }

    public static void SetRenderAlphaToggle(this SpriteRenderer srLink, bool bOn)
    {
        // Changes only alpha, to fully opaque or fully transparent, and keeps RGB. The color
        // passes through m_cModableColor, which afterwards holds this renderer's color.
        m_cModableColor = srLink.color;
        if (bOn)
        {
            if (m_cModableColor.a != fOne)
            {
                m_cModableColor.a = fOne;
            }
        }
        else
        {
            if (m_cModableColor.a != fZero)
            {
                m_cModableColor.a = fZero;
            }
        }
        srLink.color = m_cModableColor;
    }

    public static void SetRenderOrder(this SpriteRenderer srLink,int iLayerOrder){
        if (srLink.sortingOrder != iLayerOrder)
        {
            srLink.sortingOrder = iLayerOrder;
        }

}

/// <summary>
/// Links a CubeScript on go to the given manager and player, copies go's name into it, and caches
/// go's SpriteRenderer, which is null when none is attached. Without a CubeScript, it only logs.
/// </summary>
public static void SetupCubeScript(this GameObject go,GameManager gm, myPlayerS ps,float speed){
	CubeScript bW = go.GetComponent<CubeScript> ();
	if (bW) {
		bW.sName = go.name;
		bW.playerSLink = ps;
		bW.GameMgrLink= gm;
		bW.moveSpeed = speed;
		bW.srLink=go.GetComponent<SpriteRenderer>();
                		
	}else{
		Debug.Log("No CubeScript attatched:"+go.name);
	}
}


public static void SetGameObjectCollisionLayer(this GameObject gThis, string sLayerName)
{
    // An unknown layer name is logged and the layer is left as it was. NameToLayer is called up to
    // three times with the same name.
    if (LayerMask.LayerToName(LayerMask.NameToLayer(sLayerName)) != "")
    {
        if (gThis.layer != LayerMask.NameToLayer(sLayerName))
        {
            gThis.layer = LayerMask.NameToLayer(sLayerName);
        }
    }
    else
    {
        Debug.Log("No Col Layer Named:" + sLayerName);
    }

}

public static void AttatchTransformToTransform(this Transform tr, Transform trTarget){
	if(trTarget == null){
		Debug.Log("Attatch trTarget Null");
	}else{
		// worldPositionStays false keeps the local position, rotation and scale, so the object
		// takes the same offset under the new parent instead of staying where it was in the world.
		tr.SetParent(trTarget, false);
	}
}

public static void DetatchTransformFromTransform(this Transform tr){
	if(tr.parent == null){
		Debug.Log("Nothing To Detatch From");
	}else{
		// Assigning parent null keeps the world position, so the detached object stays where it
		// was in the world.
		tr.parent=null;
	}
}
    /// <summary>
    /// Calculates the direction that a projectile should be fired, such that it hits the target. Returns Vector3.zero if the target cannot be hit.
    /// </summary>
    /// <param name="a_MuzzlePosition">World space position of the projectile muzzle.</param>
    /// <param name="a_ProjectileSpeed">Projectile speed.</param>
    /// <param name="a_TargetPosition">World space position of the target.</param>
    /// <param name="a_TargetVelocity">World space velocity of the target.</param>
    private static Vector3 CalculateProjectileDirection(Vector3 a_MuzzlePosition, float a_ProjectileSpeed, Vector3 a_TargetPosition, Vector3 a_TargetVelocity)
    {
    // 1. We set the Y-components to 0, because we are not going to do complex projectile
    // physics with gravity and so on.
    a_TargetPosition.y = fZero;
    a_MuzzlePosition.y = fZero;
    a_TargetVelocity.y = fZero;

    // 2. The desired travel direction will be the normal vector to the direction from the
    // muzzle to the target.
    Vector3 normal = Vector3.Cross(a_TargetPosition - a_MuzzlePosition, Vector3.down).normalized;

    // 3. The effective travel speed of the target is found by projecting the target's
    // movement vector on the normal.
    Vector3 projection = Vector3.Project(a_TargetVelocity, normal);

    // 4. The required heading angle can be calculated by using the inverse cosine function.
    // The required heading angle is where the projectiles direction is equal to the targets
    // effective movement direction.
    float angle = Mathf.Acos(projection.magnitude / a_ProjectileSpeed) / Mathf.PI * 180f;

    // Vector3.Angle returns 0 to 180 degrees, so a value above 90 means the target's velocity has
    // a component against the normal.
    if (Vector3.Angle(normal, a_TargetVelocity) > 90f)
    {
        // Correct the direction when the target is travelling in the wrong direction.
        angle = 180f - angle;
    }

    // 5. The final direction is calculated by doing a coordinate shift and scaling the
    // vector by the projectile speed.
    Vector3 direction = Quaternion.AngleAxis(angle, -Vector3.up) * normal;
    // Turning about the up axis keeps the vector in the XZ plane. Scaling by speed makes the
    // result a velocity rather than a unit direction.
    direction *= a_ProjectileSpeed;

    return direction;
}

    static Vector3 vDirMod;

public static bool bCheckLookingAtTarget(Transform tLookingFrom, Vector3 vFrom, Vector3 vTarget ,float fSightAngle)
    {
        // Compares the cosine of the angle between the transform's up axis and the direction from
        // vFrom to vTarget. A threshold of 0.98 accepts targets within about 11.5 degrees of up,
        // and 0.8 within about 37. The origin is vFrom, not the transform's position.
        vDirMod = (vTarget - vFrom).normalized;

        if(Vector3.Dot(vDirMod,tLookingFrom.up)>fSightAngle)
        {
            return true;
        }
        return false;
    }

    //used by LookatDir func
    static Quaternion qu;

    public static Quaternion LookatDir(Vector3 dir, Vector3 axis)
    {
        // A zero direction skips LookRotation and returns identity instead. Zeroing x and y keeps
        // only the z and w parts of the rotation.
        if (dir != Vector3.zero)
        {
            qu = Quaternion.LookRotation(dir, axis);
            qu.x = qu.y = 0;
        }
        else
        {
            qu = Quaternion.Euler(Vector3.zero);
        }

        return qu;
    }

    public static void SetupLineRendererFunc(ref LineRenderer lineRenderer,Transform tr,Color c1,Color c2,float width,int numSegments)
    {
	// Adds a new LineRenderer to tr's object and returns it through the ref. It reserves
	// numSegments + 1 points so UpdateLineRendererFunc can repeat the first point at the end and
	// close the loop. With useWorldSpace off, the points are local to tr and move with it.
	lineRenderer = tr.gameObject.AddComponent<LineRenderer>();
	lineRenderer.material = new Material(Shader.Find("Mobile/Particles/Additive"));
	lineRenderer.startColor = c1;
	lineRenderer.endColor = c2;
	lineRenderer.startWidth = width;
	lineRenderer.endWidth = width;
	lineRenderer.positionCount = numSegments + iOne;
	lineRenderer.useWorldSpace = false;
    }

    public static void UpdateLineRendererFunc(LineRenderer lineRenderer , float radius,int numSegments)
    {
        // Places numSegments + 1 points on a circle in the XY plane, the last one back at angle
        // 2π. With 4 segments and radius 1, the points are (1,0), (0,1), (-1,0), (0,-1) and (1,0),
        // up to float error. The renderer needs at least that many positions, which
        // SetupLineRendererFunc provides when given the same count.
        float step = fTwo * Mathf.PI / numSegments;
        float angle = fZero;

        for (int i = 0; i < (numSegments + iOne); i++)
        {
            m_vModablePosV3.x = radius * Mathf.Cos(angle);
            m_vModablePosV3.y = radius * Mathf.Sin(angle);
            m_vModablePosV3.z = fZero;

            lineRenderer.SetPosition(i, m_vModablePosV3);

            angle += step;
        }
    }

    public static Vector3 GetPetPosition(Vector3 yourpos, float PetWidth, Vector3 petPos, int petNum)
    {
        // Returns one of four diagonal slots around yourpos, offset by PetWidth on both axes: 0
        // up-left, 1 up-right, 2 down-left, 3 down-right. With yourpos at (0,0) and width 1, pet 2
        // goes to (-1,-1). Any other number returns petPos unchanged, and z always comes from
        // petPos.
        switch (petNum)
        {//set positions
            case iZero: petPos.x = yourpos.x - PetWidth; petPos.y = yourpos.y + PetWidth; break;
            case iOne: petPos.x = yourpos.x + PetWidth; petPos.y = yourpos.y + PetWidth; break;
            case iTwo: petPos.x = yourpos.x - PetWidth; petPos.y = yourpos.y - PetWidth; break;
            case iThree: petPos.x = yourpos.x + PetWidth; petPos.y = yourpos.y - PetWidth; break;
            default: break;
        }

        return petPos;
    }

    public static float CalcScaleOfSpriteGivenDist(int iSize, int iPixUnit, float fDist)
    {
        // iSize / iPixUnit is integer division, so 256 pixels at 100 per unit gives 2, halved to
        // 1, and fDist 3 returns 3. When iSize is smaller than iPixUnit, the quotient is 0 and the
        // float division returns infinity.
        return fDist / ((iSize / iPixUnit) / fTwo);
    }

    /// <summary>
    /// Object name matched by isSelectableItemNm and isMoveObjNm alongside the prefab names.
    /// </summary>
    const string sCubeName="Cube";

    /// <summary>
    /// Each name check below works the same way: it resets its own static bool, switches on the
    /// exact, case-sensitive name, and returns true only for the listed names. Because the bool is
    /// static, the last result stays readable after the call.
    /// </summary>
    public static bool isSelectableItemNm(string sName){
	bToggleSelectableObjNm=false;
	switch(sName){            
            default: bToggleSelectableObjNm= false; break;
		case sCubeName: bToggleSelectableObjNm= true; break;
		case sRocketManNm: bToggleSelectableObjNm= true; break;
		case sBoxNm: bToggleSelectableObjNm= true; break;
		case sSatComNm: bToggleSelectableObjNm= true; break;
		case sMineSatNm: bToggleSelectableObjNm= true; break;
		case sSentryGunNm: bToggleSelectableObjNm= true; break;
		case sSentrySatNm: bToggleSelectableObjNm= true; break;
		case sFloorEnemyNm: bToggleSelectableObjNm= true;break;
		case sFlyingShipEnemyNm: bToggleSelectableObjNm= true; break;
		case sFlyingEnemy2Nm: bToggleSelectableObjNm= true; break;
		case sAsteroidNthNm: bToggleSelectableObjNm= true; break;
	}
	return bToggleSelectableObjNm;
    }
    static bool bToggleSelectableObjNm;

/// <summary>
/// Subset of the selectable names; the player, the enemies and the asteroids are selectable but not
/// listed here.
/// </summary>
public static bool isMoveObjNm(string sName){
	bToggleMovingObjNm=false;
	switch(sName){            
            default: bToggleMovingObjNm= false; break;
		case sCubeName: bToggleMovingObjNm= true; break;
		case sBoxNm: bToggleMovingObjNm= true; break;
		case sSatComNm: bToggleMovingObjNm= true; break;
		case sMineSatNm: bToggleMovingObjNm= true; break;
		case sSentryGunNm: bToggleMovingObjNm= true; break;
		case sSentrySatNm: bToggleMovingObjNm= true; break;
	}
	return bToggleMovingObjNm;
    }
    static bool bToggleMovingObjNm;
    
    /// <summary>
    /// Friendly projectiles plus friendly placed objects. The projectile names here also appear in
    /// isProjectileItemNm.
    /// </summary>
    public static bool isFriendItemNm(string sName){
	bisFriendObjTrigger=false;
	switch(sName){            
            default: bisFriendObjTrigger= false; break;
		case sPlazmaBallNm: bisFriendObjTrigger= true; break;
		case sMissileNm: bisFriendObjTrigger= true; break;
		case sLazerNm: bisFriendObjTrigger= true; break;
		case sSlowerLazerNm: bisFriendObjTrigger= true; break;
		case sOrbitLazerNm: bisFriendObjTrigger= true; break;
		case sSatComNm: bisFriendObjTrigger= true; break;
		case sMineSatNm: bisFriendObjTrigger= true; break;
		case sSentryGunNm: bisFriendObjTrigger= true; break;
		case sSentrySatNm: bisFriendObjTrigger= true; break;
		case sBoxNm: bisFriendObjTrigger= true; break;
	}
	return bisFriendObjTrigger;
    }
    static bool bisFriendObjTrigger;
    
   /// <summary>
   /// The friendly placed objects without the projectiles. The explosion helpers give these names
   /// full push.
   /// </summary>
   public static bool isFriendTargetItemNm(string sName){
	bisFriendTargetObjTrigger=false;
	switch(sName){            
            default: bisFriendTargetObjTrigger= false; break;
		case sSatComNm: bisFriendTargetObjTrigger= true; break;
		case sMineSatNm: bisFriendTargetObjTrigger= true; break;
		case sSentryGunNm: bisFriendTargetObjTrigger= true; break;
		case sSentrySatNm: bisFriendTargetObjTrigger= true; break;
		case sBoxNm: bisFriendTargetObjTrigger= true; break;
	}
	return bisFriendTargetObjTrigger;
    }
    static bool bisFriendTargetObjTrigger;

/// <summary>
/// Unlike the other checks, this list also includes the bar pickups, presents and BoxDie besides
/// enemies and friendly objects.
/// </summary>
public static bool DontMakeGroundItems(string sName){
	bNotGroundLayerTrigger=false;
	switch(sName){            
            default: bNotGroundLayerTrigger= false; break;
		case sAsteroidNthNm: bNotGroundLayerTrigger= true;break;
		case sFloorEnemyNm: bNotGroundLayerTrigger= true;break;
		case sFlyingShipEnemyNm: bNotGroundLayerTrigger= true;break;
		case sFlyingEnemy2Nm: bNotGroundLayerTrigger= true;break;
		case sPlazmaBallNm: bNotGroundLayerTrigger= true;break;
		case sMissileNm: bNotGroundLayerTrigger= true;break;
		case sLazerNm: bNotGroundLayerTrigger= true;break;
		case sSlowerLazerNm: bNotGroundLayerTrigger= true;break;
		case sOrbitLazerNm: bNotGroundLayerTrigger= true;break;
		case sSatComNm: bNotGroundLayerTrigger= true;break;
		case sMineSatNm: bNotGroundLayerTrigger= true;break;
		case sSentryGunNm: bNotGroundLayerTrigger= true;break;
		case sSentrySatNm: bNotGroundLayerTrigger= true;break;
		case sBoxNm: bNotGroundLayerTrigger= true;break;
		case sPresentNthNm: bNotGroundLayerTrigger= true;break;
		case sIronBarNm: bNotGroundLayerTrigger= true;break;
		case sGoldBarNm: bNotGroundLayerTrigger= true;break;
		case sDiamondBarNm: bNotGroundLayerTrigger= true;break;
		case sBoxDieNm: bNotGroundLayerTrigger= true;break;
	}
	return bNotGroundLayerTrigger;
   }
   static bool bNotGroundLayerTrigger;

public static bool isProjectileItemNm(string sName){
	bisProjectileTrigger=false;
	switch(sName){            
            default: bisProjectileTrigger= false; break;
		case sMissileNm: bisProjectileTrigger= true; break;
		case sLazerNm: bisProjectileTrigger= true;break;
	 	case sPlazmaBallNm: bisProjectileTrigger= true; break;
		case sSlowerLazerNm: bisProjectileTrigger= true; break;
		case sOrbitLazerNm: bisProjectileTrigger= true;break;
	}
	return bisProjectileTrigger;
   }
   static bool bisProjectileTrigger;

/// <summary>
/// Projectiles, friendly placed objects, boxes, presents, the blockade, floor enemies and
/// asteroids; the flying enemies are not included.
/// </summary>
public static bool DontMakePlanetParent(string sName){
	bNotPlanetParentTrigger=false;
	switch(sName){            
            default: bNotPlanetParentTrigger= false; break;
		case sMissileNm: bNotPlanetParentTrigger= true; break;
		case sLazerNm: bNotPlanetParentTrigger= true;break;
	 	case sPlazmaBallNm: bNotPlanetParentTrigger= true; break;
		case sSlowerLazerNm: bNotPlanetParentTrigger= true; break;
		case sOrbitLazerNm: bNotPlanetParentTrigger= true;break;
		case sSatComNm: bNotPlanetParentTrigger= true;break;
		case sMineSatNm: bNotPlanetParentTrigger= true;break;
		case sSentryGunNm: bNotPlanetParentTrigger= true;break;
		case sSentrySatNm: bNotPlanetParentTrigger= true;break;	
		case sBoxDieNm: bNotPlanetParentTrigger= true;break;
		case sBlockadeNm: bNotPlanetParentTrigger= true;break;
		case sBoxNm: bNotPlanetParentTrigger= true;break;
		case sPresentNthNm: bNotPlanetParentTrigger= true;break;
		case sFloorEnemyNm: bNotPlanetParentTrigger= true;break;
		case sAsteroidNthNm: bNotPlanetParentTrigger= true;break;
	}
	return bNotPlanetParentTrigger;
   }
   static bool bNotPlanetParentTrigger;
    
   /// <summary>
   /// Enemies and asteroids only; the player and friendly objects are not included.
   /// </summary>
   public static bool isTargetItemNm(string sName){
	bisTargetTrigger=false;
	switch(sName){            
            default: bisTargetTrigger= false; break;
		case sFlyingShipEnemyNm: bisTargetTrigger= true; break;
		case sFlyingEnemy2Nm: bisTargetTrigger= true; break;
		case sFloorEnemyNm: bisTargetTrigger= true; break;
		case sAsteroidNthNm: bisTargetTrigger= true; break;
	}
	return bisTargetTrigger;
    }
    static bool bisTargetTrigger;

   /// <summary>
   /// The three bar pickups. The explosion helpers scale their push down for these names.
   /// </summary>
   public static bool isPickUpItemNm(string sName){
	bisPickUpTrigger=false;
	switch(sName){            
            default: bisPickUpTrigger= false; break;
		case sIronBarNm: bisPickUpTrigger= true; break;
		case sGoldBarNm: bisPickUpTrigger= true;break;
		case sDiamondBarNm: bisPickUpTrigger= true;break;
	}
	return bisPickUpTrigger;
   }
   static bool bisPickUpTrigger;

   /// <summary>
   /// True only for the two sentry prefab names.
   /// </summary>
   public static bool isSentryGunItemNm(string sName){
	bisSentryGun=false;
	switch(sName){            
            default: bisSentryGun= false; break;
		case sSentryGunNm: bisSentryGun= true; break;
		case sSentrySatNm: bisSentryGun= true; break;
		
	}
	return bisSentryGun;
    }
    static bool bisSentryGun;

  /// <summary>
  /// Three of the friendly target names; the mine satellite and box are not included.
  /// </summary>
  public static bool isFriendPickupItemNm(string sName){
	bisPickupFriend=false;
	switch(sName){      	
            default: bisPickupFriend= false; break;
		case sSatComNm: bisPickupFriend= true; break;
		case sSentryGunNm: bisPickupFriend= true; break;
		case sSentrySatNm: bisPickupFriend= true;break;		
	}
	return bisPickupFriend;
   }
   static bool bisPickupFriend;
}
