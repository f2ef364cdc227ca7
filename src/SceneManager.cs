/*
 * Runs the scene for a planet-defence game. It fills object pools, shows two logo screens, builds
 * either a menu background scene or a play scene with one to three planets, and sends waves of
 * asteroids and alien ships out of pooled black holes placed on fixed spawn rings around the
 * camera centre. doAwake, doStartSetup, doUpdate, doLateUpdate and doFixedUpdate are plain public
 * methods rather than Unity message methods, and the pools that doAwake fills are used by every
 * scene that doStartSetup leads to. A countdown coroutine starts each play wave; each wave
 * generator coroutine counts itself in iWavesCountActive, and the last one to end sets bDonewaves,
 * which lets the next countdown start. Touch and mouse picks select presents, pickups, the player
 * robot or friendly items, drive the robot's move and shoot rings, and feed the buy, repair,
 * upgrade and sell actions that change credits held by RootLink's game manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic ;

public class SceneManager : MonoBehaviour 
{

	//_______________________________________________
	//#1.0  --  GLOBAL/LINKED/LINKS/SCENE  --  1.0#
	[System.NonSerialized]public Root RootLink;
	//_______________________________________________

	private void aOnDrawGizmos()// draws sphere around player ship at 
	{					  	 // the cliking rang and the moving
	//  // ranges 
		if(bRobotCreated ) //  if robot is create 
		{
			Gizmos.color = Color.blue; // sets color
			// draw blue sphere at range
			// for moving.. x, y, z, radius
			Gizmos.DrawWireSphere(RocketManScriptLink.tMyTran.position, 
								  RocketManScriptLink.fMoveRing );		
			Gizmos.color = Color.red;// sets color
			// draw red sphere at range  
			// for shooting .. x, y, z, radius
			Gizmos.DrawWireSphere(RocketManScriptLink.tMyTran.position, 
								  RocketManScriptLink.fShootRing );
		}
	}
	// AWAKE FUNCTION ------------------------------------
	public void doAwake(){
		
		// Only the pools are built here; planets, sentries and waves are all drawn from them
		// later, starting with the menu scene that doStartSetup leads to.
		PoolingSetup();
	}
	
	/// <summary>
	/// Sets up the session once the pools exist. It lays out three fixed planet slots and their
	/// camera centres, then starts the first logo screen, which chains to the second and then to
	/// the menu scene.
	/// </summary>
	public void doStartSetup(){   // sets setup on 
							    // game startup
		// sets up Mass planets to chose from 
		lFriendPool = new List<BSCollisionNSetup>();
		lEnemyPool = new List<BSCollisionNSetup>() ;
		// planets on screen
		vPlanet1StartPos = Vector3.zero ;
		// Slot 2 is 20 units right of slot 1. Slot 3 is at (10, 16.4) from slot 1, so the three
		// slots form a nearly equilateral triangle with sides of 20 and about 19.2.
		vPlanet2StartPos = new Vector3(vPlanet1StartPos.x+20, 
		                               vPlanet1StartPos.y, 
		                               vPlanet1StartPos.z);
		vPlanet3StartPos = new Vector3(vPlanet1StartPos.x+10, 
		                               vPlanet1StartPos.y+16.4f, 
		                               vPlanet1StartPos.z);
		middlePos1 = vPlanet1StartPos ;
		List<Vector3> temp = new List<Vector3>() ;
		temp.Add(vPlanet1StartPos);
		temp.Add(vPlanet2StartPos) ;
		// middlePos2 is whatever MyF.FindMiddlePosition returns for slots 1 and 2.
		// CreateGoodPlanetPlayScene uses it as the camera centre for a two-planet game.
		middlePos2 = MyF.FindMiddlePosition(temp) ;
		temp.Clear();
		temp.Add(vPlanet1StartPos);
		temp.Add(vPlanet2StartPos) ;
		temp.Add(vPlanet3StartPos) ;
		// The list is cleared above, so the three-planet centre is taken over exactly slots 1, 2
		// and 3.
		middlePos3 = MyF.FindMiddlePosition(temp) ;
		// camera pos 
		CameraMenuPos = vPlanet1StartPos;
		// Play and menu camera positions both start on slot 1. CreateGoodPlanetPlayScene moves
		// CameraPlayPos to the middle position that matches the planet count.
		CameraPlayPos = CameraMenuPos ;
		
		// With fLogoScreenWait at 3 seconds, the menu scene is built about 6 seconds after this
		// call: 3 seconds on logo 1, then 3 on logo 2.
		StartCoroutine(DoLogoScreenNth(fLogoScreenWait,1)) ;
	}

		
	/// <summary>
	/// Only created here. This class does not read or fill lFriendPool.
	/// </summary>
	public List<BSCollisionNSetup> lFriendPool;// instance of created
 	/// <summary>
 	/// Read each play frame by SetWarningGuiTriggers for the off-screen warning bars. The wave
 	/// gates also require it to be empty before a new wave or countdown starts.
 	/// </summary>
 	public List<BSCollisionNSetup> lEnemyPool; // items in world

	public PhysicsMaterial2D pmOrb ;

	[Header("Box Sprites")]
	public Sprite sBoxSprite;
	public Sprite sGirderSprite ;

	[Header("Asteroid Sprites")]
	public Sprite sRockAsteroid;
	public Sprite sFireAsteroid;
	public Sprite sIceAsteroid;
	public Sprite sDiamondAsteroid;
	public Sprite sSpecialAsteroid;
	
	[Header("Asteroid Damage Sprites")]
	public Sprite sRockAsteroidDMG;
	public Sprite sFireAsteroidDMG;
	public Sprite sIceAsteroidDMG;
	public Sprite sDiamondAsteroidDMG;
	public Sprite sSpecialAsteroidDMG;

	[Header("Robot Gun Body Sprites")]
	public Sprite sMissileGunBodySprite;
	public Sprite sMissileGunBodyDMGSprite;
	public Sprite sLazerGunBodySprite;
	public Sprite sLazerGunBodyDMGSprite;
	public Sprite sPlazmaGunBodySprite;
	public Sprite sPlazmaGunBodyDMGSprite;

	[Header("Robot Advance Gun Body Sprites")]
	public Sprite sHomingGunBodySprite;
	public Sprite sHomingGunBodyDMGSprite;
	public Sprite sBeemGunBodySprite;
	public Sprite sBeemGunBodyDMGSprite;
	public Sprite sSlowerGunBodySprite;
	public Sprite sSlowerGunBodyDMGSprite;
	public Sprite sOrbitGunBodySprite;
	public Sprite sOrbitGunBodyDMGSprite;


	[Header("Surp Gun Body Sprites")]
	public Sprite sSatMissileGunBodySprite;
	public Sprite sSatMissileGunBodyDMGSprite;
	public Sprite sSatLazerGunBodySprite;
	public Sprite sSatLazerGunBodyDMGSprite;
	public Sprite sSatPlazmaGunBodySprite;
	public Sprite sSatPlazmaGunBodyDMGSprite;
	
	public Sprite sSatHomingGunBodySprite;
	public Sprite sSatHomingGunBodyDMGSprite;
	public Sprite sSatBeemGunBodySprite;
	public Sprite sSatBeemGunBodyDMGSprite;
	
	[Header("Robot Gun Sprites")]	
	public Sprite sMissileGunSprite;
	public Sprite sLazerGunSprite;
	public Sprite sPlazmaGunSprite;
	public Sprite sRedMissileGunSprite;
	public Sprite sPurpleMissileGunSprite;

	[Header("AI Enemy Sprites")]
	public Sprite[] saFloorEnemy ;
	public Sprite[] saFlyingEnemy;
	public Sprite[] saFlyingEnemy2;
	public Sprite[] saFlyingEnemyDMG;

	[Header("Iron, Gold, Diamond")]
	public Sprite[] saIronBarTwinkle;
	public Sprite[] saGoldBarTwinkle;
	public Sprite[] saDiamondTwinkle;
	

	[Header("Explosion Sprites")]
	[Header("Black Hole Sprites")]
	[Header("Preset Sprites")]
	public Sprite[] saPresetAnimation ;

	[Header("Fireball Sprites")]
	[Header("Fire Balls Prefabs")]
	public GameObject OrbPrefab;

	[Header("Explosion Prefabs")]
	public GameObject OnPlanetExplosionPrefab;
	public GameObject BigRedExplosionPrefab;
	public GameObject BigBlueExplosionPrefab;
	public GameObject BigGreenExplosionPrefab;
	public GameObject SmallRedExplosionPrefab;
	public GameObject SmallBlueExplosionPrefab;
	public GameObject SmallGreenExplosionPrefab;
	public GameObject SmallPinkExplosionPrefab;
	public GameObject SmallOrangeExplosionPrefab;
	public GameObject BulletHit1ExplosionPrefab;
	public GameObject BulletHit2ExplosionPrefab;

	public GameObject RedBlackHolePrefab;
	
	[Header("Enemy Prefabs")]
	public GameObject FloorEnemyPrefab; 
	public GameObject FlyingEnemyPrefab;
	public GameObject FlyingEnemy2Prefab;

	[Header("Probs Prefabs")]
	public GameObject MuiltTypeAsteroidPrefab;
	public GameObject MuiltTypePresentPrefab;
	
	[Header("Shootables")]
	public GameObject MissilePrefab;
	public GameObject LazerPrefab ;
	public GameObject CannonBallPrefab ;
	public GameObject SlowerLazerPrefab ;
	public GameObject OrbitLazerPrefab ;
	public GameObject SentrySatPrefab;
	
	[Header("Robo Bt's")]
	public GameObject MinePrefab ;
	public GameObject SentryPrefab ;
	public GameObject StandingSentryPrefab ;
	public GameObject gShieldPrefab ;

	[Header("Orbit Item Prefabs")]
	public GameObject GoldBarPrefab;
	public GameObject IronBarPrefab ;
	public GameObject DiamondBarPrefab;
	public GameObject BoxPrefab ;
	public GameObject SatalitePrefab ;
	
	[Header("Player Prefabs")]
	public GameObject BlockadePrefab;
	public GameObject BlackHolePrefab;
	/// <summary>
	/// Prefab used by PresentItem when the robot present is opened.
	/// </summary>
	public GameObject m_gPlayerPrefab ;
	/// <summary>
	/// Holds the robot object last created by PresentItem.
	/// </summary>
	public GameObject gRocketMAnPlayerMod ;
	/// <summary>
	/// The robot's script. The per-frame robot calls in doUpdate and doFixedUpdate run only while
	/// bRobotCreated is set.
	/// </summary>
	public PlayerS RocketManScriptLink ;
	
	/// <summary>
	/// iPlanetPlayAmountOnLoad is the planet count passed to CreateGoodPlanetPlayScene when the
	/// last tutorial page closes. Only 1, 2 or 3 build planets.
	/// </summary>
	[Header("Planet Sprite")]
	public int iPlanetPlayAmountOnLoad ;
	/// <summary>
	/// bsPlanetLink, bsPlanet2Link and bsPlanet3Link hold the planets placed in slots 1, 2 and 3.
	/// CleanScene nulls them, and CreateShield and CallEnemyTest check them before use.
	/// </summary>
	public BSCollisionNSetup bsPlanetLink ;
	public BSCollisionNSetup bsPlanet2Link ;
	public BSCollisionNSetup bsPlanet3Link ;
	public Sprite[] saPlanetHealth ;
	
	/// <summary>
	/// Planet prefab pulled from the shared pool under MyF.sPlanetNm by the menu, new-planet and
	/// play-scene builders.
	/// </summary>
	public GameObject m_gPlanetPrefab ;
	/// <summary>
	/// Fixed slot positions, set once in doStartSetup. New planets and shields are always placed on
	/// these, whatever has moved since.
	/// </summary>
	private Vector3 vPlanet1StartPos ;
	private Vector3 vPlanet2StartPos ;
	private Vector3 vPlanet3StartPos ;
	/// <summary>
	/// CameraMenuPos is the menu camera centre and the centre of menu spawn points. CameraPlayPos
	/// is the play camera centre; the warning bars and camera pull-back measure from it.
	/// </summary>
	public Vector3 CameraMenuPos ;
	public Vector3 CameraPlayPos ;
	
	public GameObject m_gMoonPrefab ;

	/// <summary>
	/// Sixteen enemy spawn points filled by UpdateSpawnPoints. Points 1-8 form the outer ring and
	/// 9-16 the inner ring, each ordered clockwise from the top: top, upper right, right, lower
	/// right, bottom, lower left, left, upper left. During play, wave spawn ids 0-15 pick them in
	/// order.
	/// </summary>
	private Vector3 tSpawnPos1 ,
			tSpawnPos2 ,
			tSpawnPos3 ,
			tSpawnPos4 ,
			tSpawnPos5 ,
			tSpawnPos6 ,
			tSpawnPos7 ,
			tSpawnPos8 , 
			 
			tSpawnPos9 ,
			tSpawnPos10 ,
			tSpawnPos11 ,
			tSpawnPos12 ,
			tSpawnPos13 ,
			tSpawnPos14 ,
			tSpawnPos15 ,
			tSpawnPos16 ;
			
	
	/// <summary>
	/// Eight present spawn points on the small ring, in the same clockwise order from the top.
	/// CreatePresent's direction id 0-7 picks them, and SetupMenuBKScene places the menu sentries
	/// on them.
	/// </summary>
	private Vector3 tPSpawnPos1 ,
			tPSpawnPos2 ,
			tPSpawnPos3 ,
			tPSpawnPos4 ,
			tPSpawnPos5 ,
			tPSpawnPos6 ,
			tPSpawnPos7 ,
			tPSpawnPos8 ; 

	/// <summary>
	/// Spawn ring radii in world units. The "2" pair is the inner ring, and the P pair is the ring
	/// where presents appear.
	/// </summary>
	const int 
		iEInnerSpawnDist = 33 ,
		iEOutterSpawnDist =40 ,
		
		iEInnerSpawnDist2 = 13 ,
		iEOutterSpawnDist2 = 18 ,
		
		iPInnerSpawnDist = 6 ,
		iPOutterSpawnDist = 7;
	
	/// <summary>
	/// Camera centres for one, two and three planets, computed once in doStartSetup.
	/// </summary>
	private Vector3 middlePos1 ;
	private Vector3 middlePos2 ;
	private Vector3 middlePos3 ;
	
	/// <summary>
	/// Distance from the selected robot or item to the world point under a tap.
	/// SelectCameraShootMove compares it against the ring radii or the shooting distance.
	/// </summary>
	private float 
		fFingerDistFromPlayer ;
	
	/// <summary>
	/// Last direction word from the camera manager's CheckDirectionWithSetTran. Only Up, Down,
	/// Right and Left lead to an action.
	/// </summary>
	private string sStatePLayer ;
	
	/// <summary>
	/// True while the robot's shoot ring is in use. It is set by a tap inside the ring and cleared
	/// on release, on robot death, or when the end-level page shows.
	/// </summary>
	private bool bRobotShootToggle ;
	/// <summary>
	/// Same lifecycle as the shoot flag, for the move ring. While either flag is set, doLateUpdate
	/// takes no new pick.
	/// </summary>
	private bool bRobotMoveToggle ;
	/// <summary>
	/// Manual aiming mode for a selected friendly item. A tap within its fShootingDistance sets it;
	/// dragging Down or releasing the touch clears it.
	/// </summary>
	public bool bSelectedObjShootToggle ;

	/// <summary>
	/// Seconds each logo screen stays up before DoLogoScreenNth moves on.
	/// </summary>
	private const float 
		fLogoScreenWait = 3f ;

	/// <summary>
	/// Lists handed to the pooling manager in PoolingSetup and drawn from with
	/// GetDeactiveItemListN. Asteroids use lAsteroidNOrbPool and each effect kind has its own list,
	/// so an effect appears only while its list has an inactive entry.
	/// </summary>
	[Header("Current Count")]
	public List<GameObject> lAsteroidNOrbPool;
	// these are used for pooling ///////
	public List<GameObject> lShatterOrbPool ;
	
	
	/// <summary>
	/// One list per explosion kind. CreateEffectAtPosition takes the list itself, so callers choose
	/// the look by passing the list.
	/// </summary>
	public List<GameObject> lShatterOnPlanetExplosionPool ;
	public List<GameObject> lShatterBigRedExplosionPool;
	public List<GameObject> lShatterBigBlueExplosionPool ;
	public List<GameObject> lShatterBigGreenExplosionPool ;
	public List<GameObject> lShatterSmallRedExplosionPool ;
	public List<GameObject> lShatterSmallBlueExplosionPool ;
	public List<GameObject> lShatterSmallGreenExplosionPool ;
	public List<GameObject> lShatterSmallPinkExplosionPool ;
	public List<GameObject> lShatterSmallOrangeExplosionPool ;
	public List<GameObject> lShatterBulletHit1ExplodePool ;
	public List<GameObject> lShatterBulletHit2ExplodePool ;
	public List<GameObject> lShatterBlackHoleExplodePool ;
	
	/// <summary>
	/// This class only fills the projectile lists, in PoolingSetup.
	/// </summary>
	public List<GameObject> lPlazmaBallPool ;
	public List<GameObject> lMissilePool ;
	public List<GameObject> lLazerPool ;
	public List<GameObject> lSlowerLazerPool ;
	public List<GameObject> lOrbitLazerPool ;
	
	/// <summary>
	/// Pickup bar lists, also only filled here. Picked-up bars are paid out in doPickupItem.
	/// </summary>
	public List<GameObject> lIronBarPool ;
	public List<GameObject> lGoldBarPool ;
	public List<GameObject> lDiamondBarPool ;

	/// <summary>
	/// Waves started since the last ResetCameraAndWaves. CreateWaveWithWait raises it, and enemy
	/// and asteroid health grow with it.
	/// </summary>
	public int iWaveCount ;
	/// <summary>
	/// Lets the menu background start waves by itself. ResetCameraAndWaves clears it, so the menu
	/// builders set it back after their reset.
	/// </summary>
	public bool bAutoWaveToggle ;
	/// <summary>
	/// Set while CreateWaveWithWait is waiting, so CallWaveSequenceType has at most one wave
	/// pending.
	/// </summary>
	public bool bWaveWaitToggle;
	
	/// <summary>
	/// iWavesCountActive counts running wave generator coroutines. WaveGen, WaveGenPos and
	/// WaveGenSegmented each add one on entry and remove it on exit, and in the menu a generator
	/// stops early while more than two are running.
	/// </summary>
	[Header("Active Wife Qunatity")]
	public int iWavesCountActive ;
	
	/// <summary>
	/// Seconds a present's black hole stays open in CreatePresent before it bursts and returns to
	/// the pool.
	/// </summary>
	const float 
		fBlackHolePresentLifeTime = 3f ;
	
	private BSCollisionNSetup 
		sSatCol,
		sATargetOrbs;
	
	/// <summary>
	/// While true, closing the pause page also runs CallTestingFriends, which hands out presents
	/// and credits.
	/// </summary>
	public bool bIsTesting = true ;

	/// <summary>
	/// Direction flags for the four off-screen warning bars. SetWarningGuiTriggers sets them in
	/// doUpdate and TurnOnOffWarningGuis reads and clears them in doLateUpdate, so each frame's
	/// bars reflect only that frame's enemies.
	/// </summary>
	public bool bUpTrigger,
				bDownTrigger,
				bRightTrigger,
				bLeftTrigger ;
	/// <summary>
	/// Cached GameObjects of the four warning textures. TurnOnOffWarningGuis refreshes them
	/// whenever the fourth no longer matches the GUI manager's gasTexture4.
	/// </summary>
	private GameObject gTex1 ,
		gTex2 ,
		gTex3 ,
		gTex4 ;
	
	private bool bGotWarningBars ;

	private Vector3 EnemyPosMod ;
	private Vector3 PlanetPosMod ;

	/// <summary>
	/// Wave count already started. CreateWaveWithWait skips the spawn when iWaveCount still equals
	/// it, and ResetCameraAndWaves restores -1 so wave 0 can start.
	/// </summary>
	public int iLastWave = -1 ;

	private float fWaitBetweenItem = 4f ;

	/// <summary>
	/// True when no wave generator is running. doUpdate starts a menu wave or a play countdown only
	/// while it is true, and clears it at once so that start happens only once.
	/// </summary>
	public bool bDonewaves = true ;

	/// <summary>
	/// Per-frame handler that does nothing while a GUI fade runs. Any key first steps through the
	/// six tutorial pages or closes the no-credits, rebuild, repair and pause text pages. Then the
	/// menu or play-state logic runs: starting waves or the countdown, gathering warning bars, and
	/// driving or retiring the player robot.
	/// </summary>
	public void doUpdate (){

		// inputs for rocket man tut text triggers
		if( ! RootLink.GuiButtonManagerLink.INfadeToggle  && 
			! RootLink.GuiButtonManagerLink.OutfadeToggle )
      {
 	  // rocket man text triggers ++++++++++++++++++
			if(RootLink.GuiButtonManagerLink.
			   bRocketManTutorialTextGUIon ) 
			{
				// A key press turns the page only after the letter-by-letter text has finished.
				// During typing, the same press reaches StopLetterByLetterCo below instead, so the
				// first press completes the text and the second turns the page.
				if( RootLink.InputControlMgrLink.
					KeyBoardAnyKeyDown &&
					! RootLink.GuiButtonManagerLink.
					bDoingLetterByLetter )
				{
			 		RootLink.PlaySoundSourceLink.
						 ForcePlay(RootLink.PlaySoundSourceLink.
								   m_aNextPage) ;
					RootLink.GuiButtonManagerLink.
					 	turnOffAllPages(RootLink.
					              		GuiButtonManagerLink.
					              		Pages, 
					              		false);
					// The else-if chain acts only on the first page flag set, in order 1 to 6. One
					// press therefore moves on by at most one page.
					RootLink.GuiButtonManagerLink.
						bRocketManTutorialTextGUIon2 = 
					   !RootLink.GuiButtonManagerLink.
							bRocketManTutorialTextGUIon2;
				}
				// Runs on every key press, including the one that just turned the page, so any
				// typing running at that moment is stopped.
				if( RootLink.InputControlMgrLink.KeyBoardAnyKeyDown )
				{
					RootLink.GuiButtonManagerLink
						.StopLetterByLetterCo();
				}
			}
			else
				if(RootLink.GuiButtonManagerLink.
			   		bRocketManTutorialTextGUIon2 ) 
				{
					// Page 2 behaves like page 1, setting the page 3 flag.
					if( RootLink.InputControlMgrLink.
						KeyBoardAnyKeyDown &&
						! RootLink.GuiButtonManagerLink.
						bDoingLetterByLetter )
					{
				 		RootLink.PlaySoundSourceLink.
							ForcePlay(RootLink.PlaySoundSourceLink.
								  	  m_aNextPage) ;
						RootLink.GuiButtonManagerLink.
						 	turnOffAllPages(RootLink.
					              		  	GuiButtonManagerLink.
				              		  	 	Pages, 
					              	 	 	false);
						RootLink.GuiButtonManagerLink.
							bRocketManTutorialTextGUIon3 = 
					   		!RootLink.GuiButtonManagerLink.
								bRocketManTutorialTextGUIon3;
					}
					if( RootLink.InputControlMgrLink.KeyBoardAnyKeyDown )
					{
						RootLink.GuiButtonManagerLink
							.StopLetterByLetterCo();
					}
				}
				else
					if(RootLink.GuiButtonManagerLink.
			   			bRocketManTutorialTextGUIon3 ) 
					{
						// Page 3 behaves the same, setting the page 4 flag.
						if( RootLink.InputControlMgrLink.
							KeyBoardAnyKeyDown &&
							! RootLink.GuiButtonManagerLink.
							bDoingLetterByLetter )
						{
					 		RootLink.PlaySoundSourceLink.
								ForcePlay(RootLink.PlaySoundSourceLink.
										  m_aNextPage) ;
							RootLink.GuiButtonManagerLink.
							 	turnOffAllPages(RootLink.
						              		  	GuiButtonManagerLink.
						              		  	Pages, 
						              		  	false);
							RootLink.GuiButtonManagerLink.
								bRocketManTutorialTextGUIon4 = 
						   		!RootLink.GuiButtonManagerLink.
									bRocketManTutorialTextGUIon4;
						}
						if( RootLink.InputControlMgrLink.KeyBoardAnyKeyDown )
						{
							RootLink.GuiButtonManagerLink
								.StopLetterByLetterCo();
						}
					}
				else
				if(RootLink.GuiButtonManagerLink.
			   	   bRocketManTutorialTextGUIon4 ) 
				{
					// Page 4 behaves the same, setting the page 5 flag.
					if( RootLink.InputControlMgrLink.
						KeyBoardAnyKeyDown &&
						! RootLink.GuiButtonManagerLink.
						bDoingLetterByLetter )
					{
				 		RootLink.PlaySoundSourceLink.
							ForcePlay(RootLink.PlaySoundSourceLink.
									 		  m_aNextPage) ;
						RootLink.GuiButtonManagerLink.
						 	turnOffAllPages(RootLink.
					              		 	GuiButtonManagerLink.
					              		 	Pages, 
					              		 	false);
						RootLink.GuiButtonManagerLink.
							bRocketManTutorialTextGUIon5 = 
					   		!RootLink.GuiButtonManagerLink.
								bRocketManTutorialTextGUIon5;
					}
					if( RootLink.InputControlMgrLink.KeyBoardAnyKeyDown )
					{
						RootLink.GuiButtonManagerLink
							.StopLetterByLetterCo();
					}
				}
				else
				if(RootLink.GuiButtonManagerLink.
			   	   bRocketManTutorialTextGUIon5 ) 
				{
					// Page 5 behaves the same, setting the page 6 flag.
					if( RootLink.InputControlMgrLink.
						KeyBoardAnyKeyDown &&
						! RootLink.GuiButtonManagerLink.
						bDoingLetterByLetter )
					{
				 		RootLink.PlaySoundSourceLink.
							ForcePlay(RootLink.PlaySoundSourceLink.
							  		  		  m_aNextPage) ;
						RootLink.GuiButtonManagerLink.
						 	turnOffAllPages(RootLink.
					               		GuiButtonManagerLink.
					               		Pages, 
					               		false);
						RootLink.GuiButtonManagerLink.
							bRocketManTutorialTextGUIon6 = 
					   		!RootLink.GuiButtonManagerLink.
								bRocketManTutorialTextGUIon6;
					}
					if( RootLink.InputControlMgrLink.KeyBoardAnyKeyDown )
					{
						RootLink.GuiButtonManagerLink
							.StopLetterByLetterCo();
					}					
				}
				else
				if(RootLink.GuiButtonManagerLink.
			   	   bRocketManTutorialTextGUIon6 ) 
				{
					if( RootLink.InputControlMgrLink.
						KeyBoardAnyKeyDown &&
						! RootLink.GuiButtonManagerLink.
						bDoingLetterByLetter )
					{
						// The last page has no page-turn sound and chooses the exit. With
						// bToggleTuturialType set it starts a play scene; otherwise it returns to
						// the main menu page.
						RootLink.GuiButtonManagerLink.
						 	turnOffAllPages(RootLink.
					              		GuiButtonManagerLink.
					              		Pages, 
					              		false);

					   	if (RootLink.GuiButtonManagerLink
							.bToggleTuturialType )
						{
							// Records in ZPlayerPrefs that the tutorial has been seen.
							// System.Convert.ToInt32(true) is 1, and the write happens only while
							// the stored value is still 0.
							if(ZPlayerPrefs.GetInt
								(RootLink.
						     	SavedDataManagerLink.
						     	TutorialToggleSeenNm) == 0 )
							{  // if false
						   		ZPlayerPrefs.SetInt
									(RootLink.
								    SavedDataManagerLink.
								 	TutorialToggleSeenNm, 
								 	System.Convert.ToInt32(true));
							}
							// Builds the play scene with iPlanetPlayAmountOnLoad planets.
							// CreateGoodPlanetPlayScene also switches the game state to play.
							CreateGoodPlanetPlayScene(
								iPlanetPlayAmountOnLoad);
						}
						else
						{
							// turnOffAllPages gets true here, unlike the page turns above, and the
							// main menu flag is raised right after.
							RootLink.GuiButtonManagerLink
								.turnOffAllPages(RootLink.
					              		GuiButtonManagerLink.
					              		Pages, 
					              		true);
							RootLink.GuiButtonManagerLink.
								bRocketManMainMenuGUIon =	true;

						}
					}
					if( RootLink.InputControlMgrLink.KeyBoardAnyKeyDown )
					{
						RootLink.GuiButtonManagerLink
							.StopLetterByLetterCo();
					}					
				}
				
	  // ++++++++++++++++++++++++++++++++++++++++++ //	
			
 	   // query rocket man for not enough creditsgui triggers ..
			if( RootLink.
			   	 GuiButtonManagerLink.
			   	 bRocketManTextNoCreditsGUIon && 
			   	 RootLink.InputControlMgrLink.
			     KeyBoardAnyKeyDown )
			{
				// The four popup pages below all close on any key in the same way: button sound,
				// close the rocketman text page, flip the page's own flag, and bring the play GUI
				// back.
				RootLink.PlaySoundSourceLink.
					ForcePlay(RootLink.PlaySoundSourceLink
                          			   	 .m_aButton) ;
					RootLink.GuiButtonManagerLink
						.turnOffOnePage(RootLink.
					              GuiButtonManagerLink.Pages, 
					              false,
					              RootLink.GuiButtonManagerLink
											.rocketmanTextP, 
					              RootLink.GuiButtonManagerLink
										 .rocketmanTextL, 
					              true);
					// The flag had to be true to enter this block, so flipping it turns it off.
					RootLink.GuiButtonManagerLink
					   .bRocketManTextNoCreditsGUIon = 
					   !RootLink.GuiButtonManagerLink
							 .bRocketManTextNoCreditsGUIon;
					
					RootLink.GuiButtonManagerLink
						.bRocketManPlayGUIon = true ;
					
			}   
 	   // query rocket man for rebuild count countgui .. 
			if( RootLink.
			 	 GuiButtonManagerLink.
				 bRocketManTextRBuildCountGUIon && 
			 	 RootLink.InputControlMgrLink.
				 KeyBoardAnyKeyDown )
			{
				// The rebuild-count page closes exactly like the no-credits page.
				RootLink.PlaySoundSourceLink.
					ForcePlay(RootLink.PlaySoundSourceLink
                          			   	 .m_aButton) ;
				RootLink.GuiButtonManagerLink
						.turnOffOnePage(RootLink.
					              GuiButtonManagerLink.Pages, 
					              false,
					              RootLink.GuiButtonManagerLink
					                      .rocketmanTextP, 
					              RootLink.GuiButtonManagerLink
					                      .rocketmanTextL, 
					              true);
				RootLink.GuiButtonManagerLink.
					bRocketManTextRBuildCountGUIon = 
					   !RootLink.GuiButtonManagerLink.
							   bRocketManTextRBuildCountGUIon;
				
				RootLink.GuiButtonManagerLink.
					bRocketManPlayGUIon = true ;
			}
 	   // query rocket man for fix count gui..
			if( RootLink.
			 	 GuiButtonManagerLink.
				 bRocketManTextFBuildCountGUIon && 
			 	 RootLink.InputControlMgrLink.
			     KeyBoardAnyKeyDown )
			{
				// The repair-count page closes exactly like the no-credits page.
				RootLink.PlaySoundSourceLink.
					ForcePlay(RootLink.PlaySoundSourceLink.m_aButton) ;
				RootLink.GuiButtonManagerLink
						.turnOffOnePage(RootLink.
					              GuiButtonManagerLink.Pages, 
					              false,
					              RootLink.GuiButtonManagerLink
					                      .rocketmanTextP, 
					              RootLink.GuiButtonManagerLink
					                      .rocketmanTextL, 
					              true);
				RootLink.GuiButtonManagerLink.
					bRocketManTextFBuildCountGUIon = 
					   !RootLink.GuiButtonManagerLink.
							   bRocketManTextFBuildCountGUIon;
				
				RootLink.GuiButtonManagerLink.
					bRocketManPlayGUIon = true ;
			}
 	   // query rocket man for pause fgui ..
			if( RootLink.
			 	 GuiButtonManagerLink.
				 bRocketManPauseGUIon && 
			 	 RootLink.InputControlMgrLink.
			     KeyBoardAnyKeyDown )
			{
				RootLink.PlaySoundSourceLink.
					ForcePlay(RootLink.PlaySoundSourceLink.m_aButton) ;

				// The game is unpaused before the pause page is closed and the play GUI restored.
				RootLink.ResetPause() ;
				RootLink.GuiButtonManagerLink
						.turnOffOnePage(RootLink.
					              GuiButtonManagerLink.Pages, 
					              false,
					              RootLink.GuiButtonManagerLink
					                      .rocketmanTextP, 
					              RootLink.GuiButtonManagerLink
					                      .rocketmanTextL, 
					              true);
				RootLink.GuiButtonManagerLink.
					bRocketManPauseGUIon = 
					   !RootLink.GuiButtonManagerLink.
							  bRocketManPauseGUIon;
				
				RootLink.GuiButtonManagerLink.
					bRocketManPlayGUIon = true ;
				// bIsTesting starts true, so by default every resume from pause also grants the
				// test presents and 100000 credits.
				if(bIsTesting)
				{
					CallTestingFriends();
				}
			}


			// query for touch back button on phone
			if( RootLink.InputControlMgrLink.isPressingPhoneBtn )
			{
				// The phone back button quits the application only from the main menu page;
				// anywhere else this code ignores it.
				if( RootLink.GuiButtonManagerLink.
	 			 	bRocketManMainMenuGUIon )
				{  // if on main menu page 
					Application.Quit() ; // quit
				}
			}


		 // MIDDLE OF GAME CHECKS FOR ROCKET MAN ++++++++++
		if( MyF.iGameState == MyF.iMenuState ) // if main menu
		{
			// Menu waves start only when auto play is on, every earlier generator has ended, a
			// planet exists and no enemy remains listed.
			if( bAutoWaveToggle && 
				bDonewaves &&
				RootLink.AnimateSpaceItems.m_lPlanets.Count > 0 &&
				lEnemyPool.Count == 0 )
			{

				// Cleared before the wave starts, so later frames do not start another wave before
				// the generators begin counting themselves. Type 2 selects CallWaveMenu.
				bDonewaves = false ; // reset donewaves
				CallWaveSequenceType(2);
			}
			RootLink.CameraMgrLink.TurnCameraOff();

		}
		if( MyF.iGameState == MyF.iPlayState ) // if game state
		{
			// When the last generator has ended and no enemy is listed, the countdown to the next
			// wave starts. The danger music gives way to the game theme, and the time-warp buttons
			// go back to texture 0.
			if( bDonewaves &&
				lEnemyPool.Count == 0 &&
				RootLink.AnimateSpaceItems.m_lPlanets.Count > 0 )
			{ // start the count down to the next wave
				bDonewaves = false ;
				// The countdown coroutine later calls CallWaveSequenceType(0); this is how every
				// play wave begins.
				CallCountDown(TowerDefenceVariables.iNormalWaveWaitTime) ;
				RootLink.PlaySoundSourceLink.ForceStop(
					RootLink.PlaySoundSourceLink.m_aDangerTheme);
				RootLink.PlaySoundSourceLink.cLPlay(
					RootLink.PlaySoundSourceLink.m_aGameTheme);
				// CountDownTimerSetCo switches these buttons to texture 1 when the wave starts;
				// this loop switches them back.
				for(int i = 0 ; i<RootLink.
				    GuiButtonManagerLink.
				    BSTimeWarpBtns.Length;i++ )
				{ // turn back the normal texture for time warp btns
					RootLink.GuiButtonManagerLink.
					BSTimeWarpBtns[i].GetComponent<AddGuiButton>().
					    ToggleOtherTextures(0);
				}
			}
			// Warning bars are gathered only while the play GUI is up; with it down, the camera is
			// switched off instead.
			if( RootLink.GuiButtonManagerLink.
				bRocketManPlayGUIon )
			{
				SetWarningGuiTriggers() ;
			}
			else
			{
				RootLink.CameraMgrLink.TurnCameraOff();
			}
			if( bRobotCreated )
			{
				// A robot at zero health or below is retired: big blue explosion, selection
				// cleared, both ring modes ended with their pulse stopped and scale restored, then
				// DeactivateRobot.
				if( RocketManScriptLink.iHealth <= 0 )
				{ // robot is destroyed
					// Health is tested each frame, so the explosion comes from this branch
					// whenever the robot is found at or below zero.
					CreateEffectAtPosition(RocketManScriptLink.tMyTran.position,
					                       lShatterBigBlueExplosionPool,
					                       1, 
					                       false, 
					                       2);
					// Only the selection flags change here. ItemSelectGuiSetup, later in this same
					// call, hides the rings and closes the robot page.
					if( bGotSelectedRobot )
					{
						DoResetOfSelectedItemsAndGUIs() ;
					}
					if( bRobotShootToggle ||
						bRobotMoveToggle)
					{
						// Ring modes are cleared so SelectCameraShootMove no longer moves or
						// shoots with this robot.
						bRobotMoveToggle = false ;
						bRobotShootToggle = false ;
						if( bRobotCreated )
						{
							RocketManScriptLink
								.sRingShoot.
								bIncrementPulseObj = false ;
							RocketManScriptLink
								.sRingShoot.
								tMyTran.
								localScale = MyF.vFullScale ;

							RocketManScriptLink
								.sRingMove.
								bIncrementPulseObj = false ;
							RocketManScriptLink
								.sRingMove.
								tMyTran.
								localScale = MyF.vFullScale ;
						}
					}
					RocketManScriptLink.DeactivateRobot() ;
				}
				else
				{
					// Robot order each frame: read input, move, animate, then resize the rings.
					// Physics steps run separately in doFixedUpdate.
					RocketManScriptLink.GetPlayerInputs() ;
					RocketManScriptLink.PlayerMovementUpdate() ;
					RocketManScriptLink.SpriteAnimator() ;
					RocketManScriptLink.UpdateRingsize() ;
				}
			}
			// Releases a dragged item once the touch ends, then brings selection pages and
			// highlights up to date.
			ResetMoveObj() ;
			ItemSelectGuiSetup() ;
		}

	  }
	} // end update function

	/// <summary>
	/// Play-state input handling that runs after doUpdate. It shows the warning bars gathered
	/// there, refreshes the selection, takes new picks, runs rings, drag and aiming, handles pause
	/// keys and taps, and pulls the camera back toward the play centre.
	/// </summary>
	public void doLateUpdate ()
	{ // late update
		if( MyF.iGameState == MyF.iPlayState ) // if game state
		{
			if( ! RootLink.GuiButtonManagerLink.INfadeToggle  && 
				! RootLink.GuiButtonManagerLink.OutfadeToggle )
			{
				if( RootLink.GuiButtonManagerLink.
		 				bRocketManPlayGUIon )
				{ 
			  		TurnOnOffWarningGuis();

				  	ItemSelectGuiSetup()		;

				  	// A new pick is taken only when nothing is dragged, neither robot ring is
				  	// active, the touch is not on a screen button, the game is not paused and the
				  	// shop is closed. A press that is driving a ring or a button therefore never
				  	// selects something else.
				  	if( ! bGotMovingObject 		&&
						! bRobotMoveToggle 		&& 
						! bRobotShootToggle		&& 
						! RootLink
							.InputControlMgrLink
							.isTouchingScreenBtn &&
						! RootLink.isTogglePaused() &&
						! RootLink.
							GuiButtonManagerLink.
							bRocketManShopMenuGUIon )
				  {
			     	GetSelectedMovObj() ;
				  }

			  	// Drives dragging, ring activation, manual aiming and robot move or shoot from the
			  	// current selection flags.
			  	SelectCameraShootMove() ;


				}
				// When the end-level page shows, any active robot ring is ended and its pulse
				// reset, so a held touch stops moving or shooting the robot.
				if(RootLink.GuiButtonManagerLink.
						bRocketManEndLevelGUIon)

				{
					if( bRobotShootToggle ||
						bRobotMoveToggle)
					{
						bRobotMoveToggle = false ;
						bRobotShootToggle = false ;
						if( bRobotCreated )
						{
							RocketManScriptLink
								.sRingShoot.
								bIncrementPulseObj = false ;
							RocketManScriptLink
								.sRingShoot.
								tMyTran.
								localScale = MyF.vFullScale ;

							RocketManScriptLink
								.sRingMove.
								bIncrementPulseObj = false ;
							RocketManScriptLink
								.sRingMove.
								tMyTran.
								localScale = MyF.vFullScale ;
						}
					}

				}

				// end game / player selecting / pause checks
				ControlFunctionsPCMoB() ;
                // end control stuff con't


				// keep camera on player if whithin range
				if( Vector3.Distance(CameraPlayPos,RootLink.CameraMgrLink.tCamTransform.position)>=60 )
				{
					// Once the camera is 60 units or more from CameraPlayPos, a move starts toward
					// a point 2 units closer to it, with 6 as the second argument. For example, at
					// 70 units away the target is 68 units away.
					RootLink.CameraMgrLink.
						StartDoMove( RootLink.CameraMgrLink.tCamTransform.position +
					             	(CameraPlayPos-RootLink.CameraMgrLink.
					              	tCamTransform.position).normalized*2 ,
					             	6);
				}

			}
		}
	}

	/// <summary>
	/// Physics-rate step for the robot. It runs only in play state and only once a robot has been
	/// created.
	/// </summary>
	public void doFixedUpdate ()
	{
		if( MyF.iGameState == MyF.iPlayState && bRobotCreated )
		{
			RocketManScriptLink.PlayerFixedUpdate() ;
		}
	}

	/// <summary>
	/// Creates every pooled object up front. The first group goes into the pooling manager's shared
	/// pool under MyF names and is later fetched by that name with CreateItemNRtn. The second group
	/// fills this class's own lists and is fetched with GetDeactiveItemListN. Every effect list
	/// uses MyF.sBoxDieNm, so the list, not the name, tells effects apart.
	/// </summary>
	private void PoolingSetup()
	{
		// Enemy, utility, black-hole, present and shield prefabs, each with the number passed
		// beside it.
		RootLink.PoolingMangerLink.CreateItemAddToBigPool(FloorEnemyPrefab, 40, MyF.sFloorEnemyNm);
		RootLink.PoolingMangerLink.CreateItemAddToBigPool(FlyingEnemyPrefab, 20, MyF.sFlyingShipEnemyNm);
		RootLink.PoolingMangerLink.CreateItemAddToBigPool(FlyingEnemy2Prefab, 20, MyF.sFlyingEnemy2Nm);
		RootLink.PoolingMangerLink.CreateItemAddToBigPool(MinePrefab, 20, MyF.sMineSatNm);
		RootLink.PoolingMangerLink.CreateItemAddToBigPool(BoxPrefab, 20, MyF.sBoxNm);
		RootLink.PoolingMangerLink.CreateItemAddToBigPool(SatalitePrefab, 20, MyF.sSatComNm);
		RootLink.PoolingMangerLink.CreateItemAddToBigPool(BlackHolePrefab, 20, MyF.sBlackHoleNm);
		RootLink.PoolingMangerLink.CreateItemAddToBigPool(MuiltTypePresentPrefab, 20, MyF.sPresentNthNm);
		RootLink.PoolingMangerLink.CreateItemAddToBigPool(gShieldPrefab, 3, MyF.sShieldWeaponNm);
		// Asteroids for every wave, menu and play alike, come from this list.
		RootLink.PoolingMangerLink.CreateNItemAddToPool(MuiltTypeAsteroidPrefab, MyF.sAsteroidNthNm, 400, lAsteroidNOrbPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(OrbPrefab, MyF.sBoxDieNm, 300, lShatterOrbPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(OnPlanetExplosionPrefab, MyF.sBoxDieNm, 40, lShatterOnPlanetExplosionPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(BigRedExplosionPrefab, MyF.sBoxDieNm, 40, lShatterBigRedExplosionPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(BigBlueExplosionPrefab, MyF.sBoxDieNm, 40, lShatterBigBlueExplosionPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(BigGreenExplosionPrefab, MyF.sBoxDieNm, 40, lShatterBigGreenExplosionPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(SmallRedExplosionPrefab, MyF.sBoxDieNm, 40, lShatterSmallRedExplosionPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(SmallBlueExplosionPrefab, MyF.sBoxDieNm, 40, lShatterSmallBlueExplosionPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(SmallGreenExplosionPrefab, MyF.sBoxDieNm, 40, lShatterSmallGreenExplosionPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(SmallPinkExplosionPrefab, MyF.sBoxDieNm, 40, lShatterSmallPinkExplosionPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(SmallOrangeExplosionPrefab, MyF.sBoxDieNm, 40, lShatterSmallOrangeExplosionPool);
		// Bullet-hit effects get the larger counts in this effect group.
		RootLink.PoolingMangerLink.CreateNItemAddToPool(BulletHit1ExplosionPrefab, MyF.sBoxDieNm, 100, lShatterBulletHit1ExplodePool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(BulletHit2ExplosionPrefab, MyF.sBoxDieNm, 80, lShatterBulletHit2ExplodePool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(RedBlackHolePrefab, MyF.sBoxDieNm, 40, lShatterBlackHoleExplodePool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(LazerPrefab, MyF.sLazerNm, 80, lLazerPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(SlowerLazerPrefab, MyF.sSlowerLazerNm, 80, lSlowerLazerPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(OrbitLazerPrefab, MyF.sOrbitLazerNm, 80, lOrbitLazerPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(CannonBallPrefab, MyF.sPlazmaBallNm, 80, lPlazmaBallPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(MissilePrefab, MyF.sMissileNm, 80, lMissilePool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(IronBarPrefab, MyF.sIronBarNm, 100, lIronBarPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(GoldBarPrefab, MyF.sGoldBarNm, 50, lGoldBarPool);
		RootLink.PoolingMangerLink.CreateNItemAddToPool(DiamondBarPrefab, MyF.sDiamondBarNm, 50, lDiamondBarPool);
	}

	/// <summary>
	/// Debug and pause controls. On PC these are number keys and P; on touch devices, double and
	/// triple taps trigger robot actions and a three-finger release pauses.
	/// </summary>
	private void ControlFunctionsPCMoB()
	{
		if( MyF.bOnPC )
		{ // if on pc
			// SendMessage with DontRequireReceiver does nothing, and logs no error, when no
			// component on the GUI manager's object has RocketManMenuDo.
			if( Input.GetKeyUp(KeyCode.Alpha0) )
			{
				RootLink.GuiButtonManagerLink.SendMessage("RocketManMenuDo",
				                                          SendMessageOptions.DontRequireReceiver);
			}
			// Key 7 runs the test grant of presents and credits.
			if (Input.GetKeyUp (KeyCode.Alpha7)) 
			{
				CallTestingFriends() ;	
			}
			// Key 8 runs the enemy stress test.
			if (Input.GetKeyUp (KeyCode.Alpha8)) 
			{
				CallEnemyTest() ;	
			}
			
			// P pauses: close all pages and in-game GUIs, toggle pause, then show the pause page,
			// which doUpdate closes on the next key.
			if (Input.GetKeyUp (KeyCode.P)) 
			{
				RootLink.GuiButtonManagerLink.
					turnOffAllPages(RootLink.
					        GuiButtonManagerLink.Pages, 
					        false);
				TurnoffInGameGUIs();
				RootLink.TogglePause() ;
				RootLink.GuiButtonManagerLink.
						bRocketManPauseGUIon = true ;
			}
		}
		else
		{ // else {on phone}

		// pause button for touch controls
			if( ! RootLink.InputControlMgrLink.isTouchingScreenBtn )
			{ // if not touching a button on screen
			
				// Only a lone finger's Began phase is read, so each tap counts once. tapCount
				// grows with quick repeats, so the second tap of a triple tap passes the
				// double-tap branch before the third tap reaches the triple-tap branch.
				if( RootLink.InputControlMgrLink.iTouchCount == 1 )
				{
					if( Input.GetTouch(0).phase == TouchPhase.Began )
					{
						if( Input.GetTouch(0).tapCount == 2 )
						{
							// A double tap makes a selected robot jump when it is in the air, or
							// orbit right when it is on a planet. With no robot selected, it
							// clears the selection.
							if( bGotSelectedRobot )
							{
								if( sSelectedRoBot.bOnPlanetInAir )
								{ // if player robot is in air
									sSelectedRoBot.bDoJumpAction = true;
								}
								else
								{
									sSelectedRoBot.bDoOrbRight = true;
								}
							}
							else
							{
								DoResetOfSelectedItemsAndGUIs();
							}

						}
						// A triple tap does the same with orbit left, and does nothing when no
						// robot is selected.
						if( Input.GetTouch(0).tapCount == 3 )
						{
							if( bGotSelectedRobot )
							{
								if( sSelectedRoBot.bOnPlanetInAir )
								{ // if player robot is in air
									sSelectedRoBot.bDoJumpAction = true;
								}
								else
								{
									sSelectedRoBot.bDoOrbLeft = true;
								}
							}
						}
					}
				}

				// pause rocket man
				if( RootLink.InputControlMgrLink.iTouchCount >= 3 )
				{
					// Pause fires when the third touch ends while exactly three are down. Ended
					// lasts a single frame, so a held three-finger press pauses only once.
					if( Input.touches[2].phase == TouchPhase.Ended ) 
					{// if this is 3rd touch cout and ends
						if( RootLink.InputControlMgrLink.iTouchCount == 3 )
						{
							RootLink.GuiButtonManagerLink.
								turnOffAllPages(RootLink.
					   					 GuiButtonManagerLink.Pages, 
					    				 false);
							TurnoffInGameGUIs();
							RootLink.TogglePause() ;
							RootLink.GuiButtonManagerLink.
									bRocketManPauseGUIon = true ;
						}
					}
				}
			}
		}
		//..........***********...........//
	}


	// MID ROCKET MAN GAMEPLAY FUNCTIONS.. -//-
	
	// CALL FUNCTIONS................****....//

	private void CallTestingFriends()
	{
		// On PC, opens presents of every id from 0 to 28 at the first present point through
		// PresentItem; ids with no case there produce nothing. On any platform it then adds 100000
		// credits.
		if( MyF.bOnPC )
		{
			for(int i = 0 ; i < 29 ; i++ )
			{
				PresentItem(i,tPSpawnPos1);
			}
		}


		GivePlayerCredits(100000);
	}

	/// <summary>
	/// Stress test that jumps to wave 50 and launches many streams at once: one small stone
	/// asteroid from each of the 16 spawn points, two aliens and two special asteroids from the
	/// top, a segmented run of 8 random items around the outer ring, and ten orbiting small
	/// asteroids. Each planet still linked then has its health set to 20.
	/// </summary>
	private void CallEnemyTest()
	{
		// Health formulas multiply by iWaveCount, so everything spawned here gets wave-50 health,
		// for example iSpaceshipAlienHPBase plus 50 times iSpaceshipAlienHPChangeOverWave for an
		// alien.
		iWaveCount = 50 ; // for speed enemy type spawn
		// If a countdown is showing, setting bToggleCountDownDie makes that coroutine start its
		// play wave on its next frame. That wave reads iWaveCount 50, so it is the four-alien wave
		// and the count becomes 51.
		if( ! bToggleCountDownDie && 
			sDisplayCountDownString != string.Empty)
		{ // if count down is on
			bToggleCountDownDie = ! bToggleCountDownDie ;
		}
		for(int i = 0; i < 16 ; i++)
		{
			// One small stone asteroid per spawn id 0-15, dropped at force 0 with a 1-second gap.
			StartCoroutine(WaveGen(1,
			                       TowerDefenceVariables.iAsteroidStoneSmallID,
			                       i,
			                       0,
			                       0, 
			                       0, 
			                       1));	
		}
		// black holes effect
		StartCoroutine(WaveGen(2,
		                       TowerDefenceVariables.iSpaceshipAlienID,
		                       0,
		                       0,
		                       0, 
		                       0, 
		                       2));
		// Of the two special asteroids, this one orbits (direction 1) and the next dives with
		// force 0.
		StartCoroutine(WaveGen(1,
		                       TowerDefenceVariables.iSpecialAsteroidID,
		                       0,
		                       1,
		                       0, 
		                       0, 
		                       2));
		StartCoroutine(WaveGen(1,
		                       TowerDefenceVariables.iSpecialAsteroidID,
		                       0,
		                       0,
		                       0, 
		                       0, 
		                       2));
		// Item type 15 picks a random type per item. Spawn type 16 steps the pivot 0, 1, ..., 7
		// around the outer ring, with a new black hole for each item, 4 seconds apart.
		StartCoroutine(WaveGenSegmented(8,
		                                15,
		                                16,
		                                0,
		                                20000, 
		                                0,
		                                4));
		// Ten small stones put into orbit from the top point, one per second.
		StartCoroutine(WaveGen(10,
		                       TowerDefenceVariables.iAsteroidStoneSmallID,
		                       0,
		                       1,
		                       0, 
		                       0, 
		                       1));
		if( bsPlanetLink )
		{
			bsPlanetLink.iItemHealth = 20 ;
		}
		if( bsPlanet2Link )
		{
			bsPlanet2Link.iItemHealth = 20 ;
		}
		if( bsPlanet3Link )
		{
			bsPlanet3Link.iItemHealth = 20 ;
		}
	}

	/// <summary>
	/// Type 0 is a play wave, 1 the testing set and 2 the menu set. A call made while a wave is
	/// already pending is dropped, not queued.
	/// </summary>
	private void CallWaveSequenceType( int iType ) 
	{
		if( ! bWaveWaitToggle )
		{ // if wave doent have wait toggled on 
			bWaveWaitToggle = ! bWaveWaitToggle ;
			StartCoroutine(CreateWaveWithWait(iType)) ;
		}
	}
	
	/// <summary>
	/// Waits one second, then starts the wave for the current count once: iLastWave blocks a second
	/// start for the same count. The count is raised before dispatch, so CallWavePlayState receives
	/// the number from before the increment, and the first play wave after a reset is wave 0.
	/// </summary>
	private IEnumerator CreateWaveWithWait(int iType)
	{
		if( iWaveCount == 0 )
		{
			// Both branches wait the same second.
			yield return new WaitForSeconds(1f) ;	
		}
		else
		{
			yield return new WaitForSeconds(1f) ;	
		}
		if( iLastWave != iWaveCount ) // if has not count this wave yet
		{
			// Example: count 3 with iLastWave 2 sets iLastWave to 3, raises the count to 4 and
			// dispatches CallWavePlayState(3).
			iLastWave = iWaveCount ;
			iWaveCount++ ; // increment wave amount
			switch( iType )
			{
				case 0 : 
					// Receives the number from before the increment.
					CallWavePlayState(iWaveCount-1);
					break ;
					
				case 1 : 
					CallWavesTesting();
					break ;
				case 2 :
					CallWaveMenu();
					break ;
			}

			if( MyF.iGameState == MyF.iPlayState )
			{
				// In play state only, flashes the wave text green and pulses it, then pays
				// interest: current credits times fNewWaveInterestPercentage, rounded to a whole
				// number. With 1250 credits and a value of 0.1, 125 are added.
				RootLink.GuiButtonManagerLink
					.CallDoColorPulseCo(RootLink.
					                    GuiButtonManagerLink.
					                    gasTextAloneText12,Color.green);
				RootLink.GuiButtonManagerLink
					.CallDoPulseCo(RootLink.
					               GuiButtonManagerLink.
					               gasTextAloneText12,TowerDefenceVariables.fTextPulseValueBig);
				
				// wave completion bonus goes here ++++++++
				GivePlayerCredits	(Mathf.RoundToInt(RootLink
					                 			.GameManagerLink
					                 			.iPlayerCredits*TowerDefenceVariables.fNewWaveInterestPercentage));
				// +++++++++++++++++++++++++++++++++++++++
			}
		}
		// Cleared even when the guard skipped the wave, so the next request is accepted.
		if( bWaveWaitToggle )
		{
			bWaveWaitToggle = ! bWaveWaitToggle ;
		}
	}
	
	/// <summary>
	/// Scripted play waves by number. Each case starts one or two WaveGen streams with: amount,
	/// type, spawn id, launch direction (0 dive; 1 and 2 orbit), force, launch angle (0 straight, 1
	/// a random offset of -20 to 19, 2 of -40 to 39) and seconds between items. Multiples of 5 up
	/// to 95 have no case of their own and fall to default, as does every wave from 100 on.
	/// </summary>
	private void CallWavePlayState(int waveNum)
	{
		switch(waveNum)
		{
			// First wave: ten small stone asteroids dive straight from the top outer point at
			// force 20000, one every 3 seconds, so the stream lasts about 30 seconds.
			case 0:
			StartCoroutine(WaveGen(10,  	// amount  
			                       TowerDefenceVariables.iAsteroidStoneSmallID,  	// item type
			                       0,  	// spawn point
			                       0,  			// launch direction
			                       20000,  	// launch force
			                       0,  	// launch angle
			                       3));   	// waves wait time
			break;
			// Same stream from spawn id 4, the bottom outer point, 4 seconds apart.
			case 1:
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidStoneSmallID, // item type
								   4, // spawn point
			                       0, // launch direction
			                       20000, //  launch force
			                       0, // launch angle
			                       4)); // waves wait time
			break;
			// Back to the top with a stronger push of 35000.
			case 2:
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidStoneSmallID, // item type
								   0, // spawn point
			                       0, // launch direction
			                       35000, //  launch force
			                       0, // launch angle
			                       4)); // waves wait time
			break;
			// Two streams of five at once, from the right (id 2) and left (id 6) outer points.
			// Both count in iWavesCountActive, so the next countdown waits for both to end.
			case 3: 
			StartCoroutine(WaveGen(5,  // amount  
			                       TowerDefenceVariables.iAsteroidStoneSmallID, // item type
								   2, // spawn point
			                       0, // launch direction
			                       20000, //  launch force
			                       0, // launch angle
			                       4)); // waves wait time
			
			StartCoroutine(WaveGen(5,  // amount  
			                       TowerDefenceVariables.iAsteroidStoneSmallID, // item type
								   6, // spawn point
			                       0, // launch direction
			                       20000, //  launch force
			                       0, // launch angle
			                       4)); // waves wait time
			break;
			case 4:
			// Top and bottom streams. Each stream's force is drawn once, from 25000 to 34999, and
			// launch angle 1 gives each asteroid its own offset.
			StartCoroutine(WaveGen(5,  // amount  
			                       TowerDefenceVariables.iAsteroidStoneSmallID, // item type
								   0, // spawn point
			                       0, // launch direction
			                       UnityEngine.Random.Range(25000,35000), //  launch force
			                       1, // launch angle
			                       4)); // waves wait time
			
			StartCoroutine(WaveGen(5,  // amount  
			                       TowerDefenceVariables.iAsteroidStoneSmallID, // item type
								   4, // spawn point
			                       0, // launch direction
			                       UnityEngine.Random.Range(25000,35000), //  launch force
			                       1, // launch angle
			                       4)); // waves wait time
			break;
			case 5: 
			// Ten asteroids from spawn id 8, the top of the inner ring, put into orbit instead of
			// diving. The orbit setup does not use force.
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidStoneSmallID, // item type
								   8, // spawn point
			                       1, // launch direction
			                       0, //  launch force
			                       0, // launch angle
			                       4)); // waves wait time
			break;
			case 6:
			// Right and left streams with a random force and offset, like wave 4 turned sideways.
			StartCoroutine(WaveGen(5,  // amount  
			                       TowerDefenceVariables.iAsteroidStoneSmallID, // item type
								   2, // spawn point
			                       0, // launch direction
			                       UnityEngine.Random.Range(25000,35000), //  launch force
			                       1, // launch angle
			                       4)); // waves wait time
			
			StartCoroutine(WaveGen(5,  // amount  
			                       TowerDefenceVariables.iAsteroidStoneSmallID, // item type
								   6, // spawn point
			                       0, // launch direction
			                       UnityEngine.Random.Range(25000,35000), //  launch force
			                       1, // launch angle
			                       4)); // waves wait time
			
			break;
			
		case 7: 
			// One special asteroid from the top; WaveGen opens its black hole at quadruple scale.
			StartCoroutine(WaveGen(1,  // amount
			                       TowerDefenceVariables.iSpecialAsteroidID, // item type
								   0, // spawn point
			                       0, // launch direction
			                       0, //  launch force
			                       0, // launch angle
			                       1)); // waves wait time
			break;
			case 8:
				// One alien ship from the top. The enemy path ignores direction, force and angle.
				StartCoroutine(WaveGen(1,  // amount
				                       TowerDefenceVariables.iSpaceshipAlienID, // item type
									   0, // spawn point
				                       0, // launch direction
				                       0, //  launch force
				                       0, // launch angle
				                       1)); // waves wait time
			
			break ;
			case 9: 
				// Segmented wave. Spawn type 20 steps the pivot by two and wraps after 7, so the
				// ten items come from ids 0, 2, 4, 6, 0, 2, 4, 6, 0, 2 (top, right, bottom, left,
				// and again), each from its own black hole, 6 seconds apart.
				StartCoroutine(WaveGenSegmented(10,  // amount
				                       TowerDefenceVariables.iAsteroidStoneSmallID, // item type
				                       20, // spawn type
				                       0, // launch direction
				                       UnityEngine.Random.Range(25000,35000), //  launch force
				                       0, // launch angle
				                       6)); // waves wait time
				
				break;
		case 11:
		// Ice asteroids start here, from the inner ring. Ids 8 to 11 are the inner top, upper
		// right, right and lower right points, used with force 35000 to 39999 and the wide offset.
		StartCoroutine(WaveGen(10,  // amount  
		                       TowerDefenceVariables.iAsteroidIceSmallID, // item type
							   8, // spawn point
		                       0, // launch direction
		                       UnityEngine.Random.Range(35000,40000), //  launch force
		                       2, // launch angle
		                       4)); // waves wait time
				break;
			case 12: 
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidIceSmallID,  // item type
								   9,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 13: 
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidIceSmallID,  // item type
								   10,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 14:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidIceSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
			
				break;
				
			case 16:
				// Ice waves 16 to 19 come from outer ids 4 to 7 (bottom, lower left, left, upper
				// left) with the narrow offset and 2 seconds between items.
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidIceSmallID, // item type
									   4, // spawn point
				                       0, // launch direction
				                       UnityEngine.Random.Range(25000,35000), //  launch force
				                       1, // launch angle
				                       2)); // waves wait time
				break;
			case 17: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidIceSmallID,  // item type
									   5,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(25000,35000), //  launch force
				                       1, // launch angle
				                       2)); // waves wait time
				break;

			case 18: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidIceSmallID,  // item type
									   6,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(25000,35000), //  launch force
				                       1, // launch angle
				                       2)); // waves wait time
				break;
			case 19: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidIceSmallID,  // item type
									   7,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(25000,35000), //  launch force
				                       1, // launch angle
				                       2)); // waves wait time
				break;
				
		case 21:
			// Fire asteroids follow the inner-ring pattern of ice waves 11 to 14.
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidFireSmallID,  // item type
								   8,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 22:
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidFireSmallID,  // item type
								   9,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 23: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidFireSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
			
				break;
			case 24:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidFireSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time

				break;
			
		case 26:
			// Waves 26 to 29 repeat 21 to 24.
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidFireSmallID,  // item type
								   8,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 27: 
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidFireSmallID,  // item type
								   9,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 28: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidFireSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 29:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidFireSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
		
		case 31:
				// From here to 99, every listed wave is ten small diamond asteroids from inner ids
				// 8, 9, 10 or 11 in turn, with force 35000 to 39999 and the wide offset.
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   8,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 32:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   9,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 33: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 34:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;

		case 36:
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
								   8,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 37:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   9,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 38: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
		case 39:
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
								   11,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
			break;
			
		case 41:
			StartCoroutine(WaveGen(10,  // amount
			                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
								   8,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 42:
				StartCoroutine(WaveGen(10,  // amount
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   9,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 43: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 44:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;

			case 46:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   8,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 47:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   9,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 48: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 49:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;

			case 51:
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
								   8,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 52:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   9,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 53: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 54:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
		
		case 56:
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
								   8,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 57:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   9,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 58: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 59:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;

			case 61:
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
								   8,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 62:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   9,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 63: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 64:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;

			case 66:
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
								   8,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 67:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   9,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 68: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 69:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;

			case 71:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   8,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 72:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   9,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 73: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 74:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
		
		case 76:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   8,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 77:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   9,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 78: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 79:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;

			case 81:
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
								   8,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 82:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   9,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 83: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 84:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;

			case 86:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   8,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 87:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   9,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 88: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 89:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;

			case 91:
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
								   8,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 92:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   9,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 93: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 94:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
		
		case 96:
			StartCoroutine(WaveGen(10,  // amount  
			                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
								   8,  // spawn point
			                       0,  // launch direction
			                       UnityEngine.Random.Range(35000,40000), //  launch force
			                       2, // launch angle
			                       4)); // waves wait time
				break;
			case 97:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   9,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
			case 98: 
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   10,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
			
				break;
			case 99:
				StartCoroutine(WaveGen(10,  // amount  
				                       TowerDefenceVariables.iAsteroidDiamondSmallID,  // item type
									   11,  // spawn point
				                       0,  // launch direction
				                       UnityEngine.Random.Range(35000,40000), //  launch force
				                       2, // launch angle
				                       4)); // waves wait time
				break;
		
		// Reached for multiples of 5 below 100 and for every wave from 100 on.
		default:
				// Multiples of 10 get four aliens at the top, bottom, right and left outer points
				// (ids 0, 4, 2, 6); every listed ten and the fallback start the same four. Other
				// multiples of 5 get ten orbiting small stone asteroids from a random inner point,
				// ids 8-15, plus one special asteroid at the top.
				if(waveNum % 5 == 0 || waveNum % 10 == 0) 
				{

					if( waveNum % 10 == 0 )
					{ // black holes effect
						if ( waveNum == 10)
						{ 
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           0,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           4,
				                	       0,
				                    	   0, 
				                    	   0, 
				                       	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           2,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           6,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
						}
						else 
							if ( waveNum == 20)
						{
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           0,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           4,
				                	       0,
				                    	   0, 
				                    	   0, 
				                       	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           2,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           6,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
						}
						else 
							if ( waveNum == 30)
						{
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           0,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           4,
				                	       0,
				                    	   0, 
				                    	   0, 
				                       	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           2,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           6,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
						}
						else 
							if ( waveNum == 40)
						{
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           0,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           4,
				                	       0,
				                    	   0, 
				                    	   0, 
				                       	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           2,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           6,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
						}
						else 
							if ( waveNum == 50)
						{
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           0,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           4,
				                	       0,
				                    	   0, 
				                    	   0, 
				                       	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           2,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           6,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
						}
						else 
							if ( waveNum == 60)
						{
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           0,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           4,
				                	       0,
				                    	   0, 
				                    	   0, 
				                       	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           2,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           6,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
						}
						else 
							if ( waveNum == 70)
						{
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           0,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           4,
				                	       0,
				                    	   0, 
				                    	   0, 
				                       	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           2,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           6,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
						}
						else 
							if ( waveNum == 80)
						{
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           0,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           4,
				                	       0,
				                    	   0, 
				                    	   0, 
				                       	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           2,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           6,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
						}
						else
						{
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           0,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           4,
				                	       0,
				                    	   0, 
				                    	   0, 
				                       	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           2,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
							StartCoroutine(WaveGen(1,
				        	               TowerDefenceVariables.iSpaceshipAlienID,
				            	           6,
				                	       0,
				                    	   0, 
				                    	   0, 
				                    	   1));
						}
					}
					else
					{
						switch(waveNum % 5 )
						{ // asteroids
							case 0:
              		      		if( waveNum == 5)
								{ // asteroids
									StartCoroutine(WaveGen(10,  // amount  
				           	                    TowerDefenceVariables.iAsteroidStoneSmallID,  // item type
				               				   UnityEngine.Random.Range(8,16),  // spawn point
				                			   1,  // launch direction
				                			   0,  // launch force
				                			   0,  // launch angle
				                    		   2)); // waves wait time
								
									StartCoroutine(WaveGen(1,  // amount
				           		                   TowerDefenceVariables.iSpecialAsteroidID, // item type
				               		    		   0,  // spawn point
				                		    	   0,  // launch direction
				                		  		   0,  // launch force
				                		    	   0,  // launch angle
				                    	    	   0)); // waves wait time
								}
								else
									if ( waveNum == 15)
									{ // asteroids
									StartCoroutine(WaveGen(10,  // amount  
				           	                    TowerDefenceVariables.iAsteroidStoneSmallID,  // item type
				               				   UnityEngine.Random.Range(8,16),  // spawn point
				                			   1,  // launch direction
				                			   0,  // launch force
				                			   0,  // launch angle
				                    		   2)); // waves wait time
								
									StartCoroutine(WaveGen(1,  // amount
				           		                   TowerDefenceVariables.iSpecialAsteroidID, // item type
				               		    		   0,  // spawn point
				                		    	   0,  // launch direction
				                		  		   0,  // launch force
				                		    	   0,  // launch angle
				                    	    	   0)); // waves wait time
									}
									else
										if ( waveNum == 25)
									{ // asteroids
									StartCoroutine(WaveGen(10,  // amount  
				           	                    TowerDefenceVariables.iAsteroidStoneSmallID,  // item type
				               				   UnityEngine.Random.Range(8,16),  // spawn point
				                			   1,  // launch direction
				                			   0,  // launch force
				                			   0,  // launch angle
				                    		   2)); // waves wait time
								
									StartCoroutine(WaveGen(1,  // amount
				           		                   TowerDefenceVariables.iSpecialAsteroidID, // item type
				               		    		   0,  // spawn point
				                		    	   0,  // launch direction
				                		  		   0,  // launch force
				                		    	   0,  // launch angle
				                    	    	   0)); // waves wait time
									}
									else
										if ( waveNum == 35)
									{ // asteroids
									StartCoroutine(WaveGen(10,  // amount  
				           	                    TowerDefenceVariables.iAsteroidStoneSmallID,  // item type
				               				   UnityEngine.Random.Range(8,16),  // spawn point
				                			   1,  // launch direction
				                			   0,  // launch force
				                			   0,  // launch angle
				                    		   2)); // waves wait time
								
									StartCoroutine(WaveGen(1,  // amount
				           		                   TowerDefenceVariables.iSpecialAsteroidID, // item type
				               		    		   0,  // spawn point
				                		    	   0,  // launch direction
				                		  		   0,  // launch force
				                		    	   0,  // launch angle
				                    	    	   0)); // waves wait time
									}
									else
										if ( waveNum == 45)
									{ // asteroids
									StartCoroutine(WaveGen(10,  // amount  
				           	                    TowerDefenceVariables.iAsteroidStoneSmallID,  // item type
				               				   UnityEngine.Random.Range(8,16),  // spawn point
				                			   1,  // launch direction
				                			   0,  // launch force
				                			   0,  // launch angle
				                    		   2)); // waves wait time
								
									StartCoroutine(WaveGen(1,  // amount
				           		                   TowerDefenceVariables.iSpecialAsteroidID, // item type
				               		    		   0,  // spawn point
				                		    	   0,  // launch direction
				                		  		   0,  // launch force
				                		    	   0,  // launch angle
				                    	    	   0)); // waves wait time
									}
									else
										if ( waveNum == 55)
									{ // asteroids
									StartCoroutine(WaveGen(10,  // amount  
				           	                    TowerDefenceVariables.iAsteroidStoneSmallID,  // item type
				               				   UnityEngine.Random.Range(8,16),  // spawn point
				                			   1,  // launch direction
				                			   0,  // launch force
				                			   0,  // launch angle
				                    		   2)); // waves wait time
								
									StartCoroutine(WaveGen(1,  // amount
				           		                   TowerDefenceVariables.iSpecialAsteroidID, // item type
				               		    		   0,  // spawn point
				                		    	   0,  // launch direction
				                		  		   0,  // launch force
				                		    	   0,  // launch angle
				                    	    	   0)); // waves wait time
									}
									else
										if ( waveNum == 65)
									{ // asteroids
									StartCoroutine(WaveGen(10,  // amount  
				           	                    TowerDefenceVariables.iAsteroidStoneSmallID,  // item type
				               				   UnityEngine.Random.Range(8,16),  // spawn point
				                			   1,  // launch direction
				                			   0,  // launch force
				                			   0,  // launch angle
				                    		   2)); // waves wait time
								
									StartCoroutine(WaveGen(1,  // amount
				           		                   TowerDefenceVariables.iSpecialAsteroidID, // item type
				               		    		   0,  // spawn point
				                		    	   0,  // launch direction
				                		  		   0,  // launch force
				                		    	   0,  // launch angle
				                    	    	   0)); // waves wait time
									}
									else
										if ( waveNum == 75)
									{ // asteroids
									StartCoroutine(WaveGen(10,  // amount  
				           	                    TowerDefenceVariables.iAsteroidStoneSmallID,  // item type
				               				   UnityEngine.Random.Range(8,16),  // spawn point
				                			   1,  // launch direction
				                			   0,  // launch force
				                			   0,  // launch angle
				                    		   2)); // waves wait time
								
									StartCoroutine(WaveGen(1,  // amount
				           		                   TowerDefenceVariables.iSpecialAsteroidID, // item type
				               		    		   0,  // spawn point
				                		    	   0,  // launch direction
				                		  		   0,  // launch force
				                		    	   0,  // launch angle
				                    	    	   0)); // waves wait time
									}
									else
										if ( waveNum == 85)
									{ // asteroids
									StartCoroutine(WaveGen(10,  // amount  
				           	                    TowerDefenceVariables.iAsteroidStoneSmallID,  // item type
				               				   UnityEngine.Random.Range(8,16),  // spawn point
				                			   1,  // launch direction
				                			   0,  // launch force
				                			   0,  // launch angle
				                    		   2)); // waves wait time
								
									StartCoroutine(WaveGen(1,  // amount
				           		                   TowerDefenceVariables.iSpecialAsteroidID, // item type
				               		    		   0,  // spawn point
				                		    	   0,  // launch direction
				                		  		   0,  // launch force
				                		    	   0,  // launch angle
				                    	    	   0)); // waves wait time
									}
									else
									{ // asteroids
										StartCoroutine(WaveGen(10,  // amount  
				           	                    TowerDefenceVariables.iAsteroidStoneSmallID,  // item type
				               				   UnityEngine.Random.Range(8,16),  // spawn point
				                			   1,  // launch direction
				                			   0,  // launch force
				                			   0,  // launch angle
				                    		   2)); // waves wait time
								
										StartCoroutine(WaveGen(1,  // amount
				           		                   TowerDefenceVariables.iSpecialAsteroidID, // item type
				               		    		   0,  // spawn point
				                		    	   0,  // launch direction
				                		  		   0,  // launch force
				                		    	   0,  // launch angle
				                    	    	   0)); // waves wait time
									}
								
								break;
							
						}
					}
				}
				else
					if( UnityEngine.Random.value < 0.5f )
					{
						// Half the time, one to four random streams: 1 to 19 items of type 0 to 10
						// from any of the 16 points, diving or orbiting, force 25000 to 39999,
						// angle mode 0 to 2 and a gap of 0 to 3 seconds. Types 0 to 10 are all 12
						// or below, so these are always asteroids.
						for(int w = UnityEngine.Random.Range(1, 5); w > 0 ;w--)
						{
							StartCoroutine(WaveGen(UnityEngine.Random.Range(1,20),
				              		             UnityEngine.Random.Range(0,11),
				                 		         UnityEngine.Random.Range(0,16),
				                 		         UnityEngine.Random.Range(0,2),
				                    		     UnityEngine.Random.Range(25000,40000), 
				                    		     UnityEngine.Random.Range(0,3), 
				                    		     UnityEngine.Random.Range(0,4)));
						}
					}
					else
						if(UnityEngine.Random.value < 0.5f  )
						{
							// A quarter of the time, one to four special asteroids in orbit.
							// Range(1,2) always returns 1, the orbit direction.
							StartCoroutine(WaveGen(UnityEngine.Random.Range(1,5),
							                       TowerDefenceVariables.iSpecialAsteroidID,
							                       UnityEngine.Random.Range(0,16),
							                       UnityEngine.Random.Range(1,2),
							                       0, 
							                       0, 
							                       UnityEngine.Random.Range(0,4)));
						}
						else
						{
							// Otherwise, one to four aliens from a random spawn point.
							StartCoroutine(WaveGen(UnityEngine.Random.Range(1,5),
							                       TowerDefenceVariables.iSpaceshipAlienID,
							                       UnityEngine.Random.Range(0,16),
							                       0,
							                       0, 
							                       0, 
							                       UnityEngine.Random.Range(0,4)));
						}
				
				
		break;
			
		}
	}

	/// <summary>
	/// Test wave set, reached with type 1. It reads iWaveCount after CreateWaveWithWait has already
	/// raised it, so the first call through that path sees 1. Later random waves keep spawn ids 0
	/// to 7 and a fixed 2-second gap.
	/// </summary>
	private void CallWavesTesting()
	{
		switch( iWaveCount ) 
		{
        
			case 0:
				
				// Two aliens, 25 small stones and one orbiting special asteroid, all from spawn id
				// 0.
				StartCoroutine(WaveGen(2,  // amount
		 		   TowerDefenceVariables.iSpaceshipAlienID, // item type
				   0 ,  // spawn point
		  		   0 ,  // launch direction
		  		   0 ,    // launch force
		  		   0 , // launch angle
		  		   2));  // waves wait time
				
				StartCoroutine(WaveGen(25,  // amount  
			                       TowerDefenceVariables.iAsteroidStoneSmallID,   // item type
								   0,  // spawn point
			                       0,  // launch direction
			                       0,  // launch force
			                       0,  // launch angle
			                       2));  // waves wait time
				StartCoroutine(WaveGen(1,  // amount
				                       TowerDefenceVariables.iSpecialAsteroidID, // item type
									   0,  // spawn point
				                       1,  // launch direction
				                       0,  // launch force
				                       0,  // launch angle
				                       2));  // waves wait time
				break;
			case 1:
				StartCoroutine(WaveGen(25,  // amount  
				                       TowerDefenceVariables.iAsteroidStoneSmallID,   // item type
									   1,  // spawn point
				                       0,  // launch direction
				                       0,  // launch force
				                       0,  // launch angle
				                       2));  // waves wait time
				StartCoroutine(WaveGen(2,  // amount
				                       TowerDefenceVariables.iSpecialAsteroidID, // item type
									   3,  // spawn point
				                       1,  // launch direction
				                       0,  // launch force
				                       0,  // launch angle
				                       2));  // waves wait time
				break;
			default:
				
				if( UnityEngine.Random.value < 0.5f )
				{
					for(int w = UnityEngine.Random.Range(1, 5); w > 0 ;w--)
					{
						// Random asteroid streams like the play fallback, but always dropped at
						// force 0 with no angle.
						StartCoroutine(WaveGen(UnityEngine.Random.Range(1,20),
				              		         UnityEngine.Random.Range(0,11),
				                 		     UnityEngine.Random.Range(0,8),
				                 		     UnityEngine.Random.Range(0,2), 
				                    	     0, 
				                    	     0, 
				                    	     2));
					}
				}
				else
					if(UnityEngine.Random.value < 0.5f  )
					{
						// One to four orbiting special asteroids.
						StartCoroutine(WaveGen(UnityEngine.Random.Range(1,5),
						                       TowerDefenceVariables.iSpecialAsteroidID,
						                       UnityEngine.Random.Range(0,8),
						                       UnityEngine.Random.Range(1,2),
						                       0, 
						                       0, 
						                       2));
					}
					else
					{
						// One to four aliens.
						StartCoroutine(WaveGen(UnityEngine.Random.Range(1,5),
						                       TowerDefenceVariables.iSpaceshipAlienID,
						                       UnityEngine.Random.Range(0,8),
						                       0,
						                       0, 
						                       0, 
						                       2));
					}
				
				
				break;
			
		}
	}

	/// <summary>
	/// Two random streams for the menu background. Each has 1 to 9 items of type 0 to 10, diving
	/// with the wide offset at force 35000 to 39999, 2 seconds apart.
	/// </summary>
	private void CallWaveMenu()  // for menu
	{
		// In menu state WaveGen maps ids 4-7 to inner points 13-16 (bottom round to upper left),
		// so this stream starts near the planet.
		StartCoroutine(WaveGen(UnityEngine.Random.Range(1,10),
		                       UnityEngine.Random.Range(0,11),
		                       UnityEngine.Random.Range(4,8), 
		                       0,
		                       UnityEngine.Random.Range(35000,40000), 
		                       2, 
		                       2));
		
		// Ids 1-3 map to inner points 10-12 (upper right, right, lower right) in the menu.
		StartCoroutine(WaveGen(UnityEngine.Random.Range(1,10),
		                       UnityEngine.Random.Range(0,11),
		                       UnityEngine.Random.Range(1,4),
		                       0, 
		                       UnityEngine.Random.Range(35000,40000), 
		                       2, 
		                       2));

	}

	/// <summary>
	/// Takes a black hole from the shared pool, places it at Pos and plays one burst effect there.
	/// The open sound plays only in play state, so the menu background stays quiet. Callers set its
	/// scale and must deactivate it later.
	/// </summary>
	private GameObject DoBlackHole( Vector3 Pos)
	{
		if( MyF.iGameState == MyF.iPlayState )
		{
			RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aBlackHoleOpen);
		}
		// Fetched by name from the shared pool, unlike asteroids, which come from a list.
		GameObject gHolder = RootLink.PoolingMangerLink.CreateItemNRtn(MyF.sBlackHoleNm,
		                                                          BlackHolePrefab) ;
		gHolder.transform.position = Pos ;
		// The burst waits 2 seconds and then dies without shrinking.
		CreateEffectAtPosition(Pos,
		                       lShatterBlackHoleExplodePool,
		                       1, 
		                       false, 
		                       2);
		return gHolder ;
	}
	

	/// <summary>
	/// Spawns one stream from a fixed spawn point. It opens one black hole for the whole stream,
	/// sizes it for the item type, then creates iAmountItems items one at a time with
	/// fCreationGapTimeWait seconds between them, launching asteroids by dive or orbit and creating
	/// aliens through CreateSetEnemy. It stops early in a crowded menu or when every planet is
	/// gone. The spawn id must be 0-15 in play and 0-7 otherwise, because the black hole found for
	/// it is used without a null check.
	/// </summary>
	private IEnumerator WaveGen( int iAmountItems , 
	                            int iItemYypeId,  
	                            int iSpawnPointId ,
	                            int iLoadDirectionId,
	                            float fLoadForce,
	                            int iLoadAngle,
	                            float fCreationGapTimeWait )
	{
		// Counted at entry, so another generator that ends meanwhile does not set bDonewaves while
		// this one still runs.
		iWavesCountActive++ ; // increment wave num
		GameObject gBlackHoleHolder = null ;
		if( MyF.iGameState == MyF.iPlayState )
		{
			// In play, ids 0-15 map directly to tSpawnPos1-16.
			switch( iSpawnPointId )
			{
				case 0:
						gBlackHoleHolder = DoBlackHole(tSpawnPos1) ;
						break ;
				case 1:
						gBlackHoleHolder = DoBlackHole(tSpawnPos2) ;
						break ;
				case 2:
						gBlackHoleHolder = DoBlackHole(tSpawnPos3) ;
						break ;
				case 3:
						gBlackHoleHolder = DoBlackHole(tSpawnPos4) ;
						break ;
				case 4:
						gBlackHoleHolder = DoBlackHole(tSpawnPos5) ;
						break ;
				case 5:
						gBlackHoleHolder = DoBlackHole(tSpawnPos6) ;
						break ;
				case 6:
					
						gBlackHoleHolder = DoBlackHole(tSpawnPos7) ;
						break ;
				case 7:
						gBlackHoleHolder = DoBlackHole(tSpawnPos8) ;
						break ;
						
				case 8:
						gBlackHoleHolder = DoBlackHole(tSpawnPos9) ;
						break ;
				case 9:
						gBlackHoleHolder = DoBlackHole(tSpawnPos10) ;
						break ;
				case 10:
						gBlackHoleHolder = DoBlackHole(tSpawnPos11) ;
						break ;
				case 11:
						gBlackHoleHolder = DoBlackHole(tSpawnPos12) ;
						break ;
				case 12:
						gBlackHoleHolder = DoBlackHole(tSpawnPos13) ;
						break ;
				case 13:
						gBlackHoleHolder = DoBlackHole(tSpawnPos14) ;
						break ;
				case 14:
						gBlackHoleHolder = DoBlackHole(tSpawnPos15) ;
						break ;
				case 15:
						gBlackHoleHolder = DoBlackHole(tSpawnPos16) ;
						break ;
						
			}
		}
		else
		{
			// Outside play, ids 0-7 map to the inner ring 9-16, closer to the menu planet.
			switch( iSpawnPointId )
			{
				case 0:
						gBlackHoleHolder = DoBlackHole(tSpawnPos9) ;
						break ;
				case 1:
						gBlackHoleHolder = DoBlackHole(tSpawnPos10) ;
						break ;
				case 2:
						gBlackHoleHolder = DoBlackHole(tSpawnPos11) ;
						break ;
				case 3:
						gBlackHoleHolder = DoBlackHole(tSpawnPos12) ;
						break ;
				case 4:
						gBlackHoleHolder = DoBlackHole(tSpawnPos13) ;
						break ;
				case 5:
						gBlackHoleHolder = DoBlackHole(tSpawnPos14) ;
						break ;
				case 6:
					
						gBlackHoleHolder = DoBlackHole(tSpawnPos15) ;
						break ;
				case 7:
						gBlackHoleHolder = DoBlackHole(tSpawnPos16) ;
						break ;
			}
		}
		// The pooled black hole must carry an AnimatedObject; its transform and start scale are
		// set below.
		AnimatedObject aoBlackHole = gBlackHoleHolder.GetComponent<AnimatedObject>() ;

		// Black hole size follows the item. Small types use full scale, mid types
		// MyF.vFullPlusHalfScale, big types MyF.vDoubleScale, the special asteroid MyF.vQuadScale,
		// and any other id full scale. vStartScale gets the same value as the transform.
		switch( iItemYypeId )
		{
			case TowerDefenceVariables.iAsteroidStoneSmallID:
				aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vFullScale ;
					break ;
			case TowerDefenceVariables.iAsteroidStoneMidID:
					aoBlackHole.tMyTran.
					localScale =
					aoBlackHole.vStartScale = 
					MyF.vFullPlusHalfScale ;
					break ;
			case TowerDefenceVariables.iAsteroidStoneBigID:
					aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vDoubleScale ;
					break ;
			case TowerDefenceVariables.iAsteroidFireSmallID:
					aoBlackHole.tMyTran.
					localScale =
					aoBlackHole.vStartScale = 
					MyF.vFullScale ;
					break ;
			case TowerDefenceVariables.iAsteroidFireMidID:
				aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vFullPlusHalfScale ;
					break ;
			case TowerDefenceVariables.iAsteroidFireBigID:
					aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vDoubleScale ;
					break ;
			case TowerDefenceVariables.iAsteroidIceSmallID:
					aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vFullScale ;
					break ;
			case TowerDefenceVariables.iAsteroidIceMidID:
					aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vFullPlusHalfScale ;
					break ;
			case TowerDefenceVariables.iAsteroidIceBigID:
					aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vDoubleScale ;
					break ;
			case TowerDefenceVariables.iAsteroidDiamondSmallID:
					aoBlackHole.tMyTran.
					localScale =
					aoBlackHole.vStartScale = 
					MyF.vFullScale ;
					break ;
			case TowerDefenceVariables.iAsteroidDiamondMidID:
				aoBlackHole.tMyTran.
					localScale =
					aoBlackHole.vStartScale = 
					MyF.vFullPlusHalfScale ;
					break ;
			case TowerDefenceVariables.iAsteroidDiamondBigID:
				aoBlackHole.tMyTran.
					localScale =
					aoBlackHole.vStartScale = 
					MyF.vDoubleScale ;
					break ;
			case TowerDefenceVariables.iSpecialAsteroidID:
				aoBlackHole.tMyTran.
					localScale =
					aoBlackHole.vStartScale = 
					MyF.vQuadScale ;
					break ;
			default:
				aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vFullScale ;
					break ;
			
		}
		// Reused for each item; only the item just created is launched.
		GameObject gCreatedWaveItem = null ;
		for( int i = 0 ; i < iAmountItems ; i++ )
		{ // instantiate the robot, and return item info...
		
			// Type ids 0 to 12 are built as asteroids from the asteroid list; higher ids go to
			// CreateSetEnemy.
			if(iItemYypeId<=12 ) 
			{
				if( MyF.iGameState == MyF.iPlayState )
				{
			
				  	switch( iSpawnPointId )
			  	 	{
						case 0:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos1) ;
							break ;
						case 1:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos2) ;
							break ;
						case 2:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos3) ;
							break ;
						case 3:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos4) ;
							break ;
						case 4:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos5) ;
							break ;
						case 5:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos6) ;
							break ;
						case 6:
					
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos7) ;
							break ;
						case 7:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos8) ;
							break ;
						case 8:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos9) ;
							break ;
						case 9:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos10) ;
							break ;
						case 10:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos11) ;
							break ;
						case 11:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos12) ;
							break ;
						case 12:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos13) ;
							break ;
						case 13:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos14) ;
							break ;
						case 14:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos15) ;
							break ;
						case 15:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos16) ;
							break ;	
						
					}
				}
				else
				{
					switch( iSpawnPointId )
			  	 	{
						case 0:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos9) ;
							break ;
						case 1:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos10) ;
							break ;
						case 2:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos11) ;
							break ;
						case 3:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos12) ;
							break ;
						case 4:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos13) ;
							break ;
						case 5:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos14) ;
							break ;
						case 6:
					
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos15) ;
							break ;
						case 7:
							gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
						    	                          tSpawnPos16) ;
							break ;
						
					}
				}
				// Launch setup runs only if the pool returned an asteroid. Otherwise the item is
				// skipped, but the gap wait below still happens.
				if( gCreatedWaveItem )
				{
					if( iLoadDirectionId == 0 )
					{
						// Dive mode. Angle 0 aims straight; mode 1 draws an integer offset from
						// -20 to 19 for each item, and mode 2 from -40 to 39.
						if(iLoadAngle == 0)
						{// if center of planet
							SetupPlanetDive( ref gCreatedWaveItem , 
					                		 fLoadForce,   
					                		 0 );
						}
						if(iLoadAngle == 1)
						{// if rand center angle
							SetupPlanetDive( ref gCreatedWaveItem , 
					                		 fLoadForce ,  
					                		 UnityEngine.Random.Range(-20,20) );
						}
						if(iLoadAngle == 2)
						{// if sides
							SetupPlanetDive( ref gCreatedWaveItem , 
					                		 fLoadForce ,  
					                		 UnityEngine.Random.Range(-40,40) );
						}
					}
					// Orbit modes. Direction 1 passes false and direction 2 passes true as
					// bisClockWise; orbiting asteroids do not use fLoadForce.
					if(iLoadDirectionId == 1)
					{ // if in Orbit
						SetupPlanetOrbit( ref gCreatedWaveItem , false );
					}
					if(iLoadDirectionId == 2)
					{ // if auntiClockwise Orbit
						SetupPlanetOrbit( ref gCreatedWaveItem , true );
					}
				}
			}
			else
			{ // flying enemy1 and flying enemy2
				// The enemy path maps ids 0-15 straight to tSpawnPos1-16 in every state.
				switch( iSpawnPointId )
			  	{
					case 0:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos1) ;
							break ;
					case 1:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos2) ;
							break ;
					case 2:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos3) ;
							break ;
					case 3:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos4) ;
							break ;
					case 4:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos5) ;
							break ;
					case 5:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos6) ;
							break ;
					case 6:
					
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos7) ;
							break ;
					case 7:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos8) ;
							break ;
					case 8:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos9) ;
							break ;
					case 9:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos10) ;
							break ;
					case 10:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos11) ;
							break ;
					case 11:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos12) ;
							break ;
					case 12:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos13) ;
							break ;
					case 13:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos14) ;
							break ;
					case 14:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos15) ;
							break ;
					case 15:
							gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
						    	                          tSpawnPos16) ;
							break ;
					
				}
			}
			// The wait follows every item, including the last, so a stream of n items keeps its
			// black hole open about n times the gap; ten items at 4 seconds take about 40 seconds.
			yield return new WaitForSeconds(fCreationGapTimeWait) ;
			// In the menu, a stream stops once more than two generators run. In play, streams stop
			// only when every planet is gone.
			if( MyF.iGameState == MyF.iMenuState && iWavesCountActive > 2 )
			{
				break; // kill loop if on menu scene
			}
			if(RootLink.AnimateSpaceItems.m_lPlanets.Count==0)
			{
				break; // kill loop if all planets are destroyed
			}
		}
		// When the stream ends, its black hole bursts and returns to the pool.
		CreateEffectAtPosition( aoBlackHole.tMyTran.position,
		                       lShatterBlackHoleExplodePool,
		                       1, 
		                       false, 
		                       2);
		aoBlackHole.DoDeactivateAnimatedObjectItem() ;
		iWavesCountActive-- ;
		// The last generator out sets bDonewaves, reopening the wave gate in doUpdate.
		if(iWavesCountActive<=0 && ! bDonewaves)
		{
			bDonewaves = ! bDonewaves ;
		}
		yield return null ;
	}

	/// <summary>
	/// Public entry for a stream from any world position. It does nothing when no planet is left,
	/// so no black hole opens over an empty scene.
	/// </summary>
	public void CallWaveGenPos( int iAmountItems , 
	                            int iItemYypeId,  
	                            Vector3 vSpawnPos ,
	                            int iLoadDirectionId,
	                            float fLoadForce,
	                            int iLoadAngle,
	                            float fCreationGapTimeWait )
	{
		// The planet check happens only at the start; the generator itself checks again after each
		// item.
		if( RootLink.AnimateSpaceItems.m_lPlanets.Count>0 )
		{
			StartCoroutine(WaveGenPos(iAmountItems , 
		                       		  iItemYypeId ,  
		                       		  vSpawnPos ,
		                       		  iLoadDirectionId ,
		                       		  fLoadForce ,
		                       		  iLoadAngle ,
		                       		  fCreationGapTimeWait ))  ;
		}
	}
	
	/// <summary>
	/// Same stream logic as WaveGen, but with an explicit position instead of a spawn id. No
	/// state-based mapping applies, and every item and the black hole appear at vSpawnPos.
	/// </summary>
	private IEnumerator WaveGenPos( int iAmountItems , 
	                            int iItemYypeId,  
	                            Vector3 vSpawnPos ,
	                            int iLoadDirectionId,
	                            float fLoadForce,
	                            int iLoadAngle,
	                            float fCreationGapTimeWait )
	{
		iWavesCountActive++ ; // increment wave num
		
		// Opened before the loop and kept for the whole stream, as in WaveGen.
		GameObject gBlackHoleHolder = DoBlackHole(vSpawnPos) ;
		
		AnimatedObject aoBlackHole = gBlackHoleHolder.GetComponent<AnimatedObject>() ;

		switch( iItemYypeId )
		{
			case TowerDefenceVariables.iAsteroidStoneSmallID:
				aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vFullScale ;
					break ;
			case TowerDefenceVariables.iAsteroidStoneMidID:
					aoBlackHole.tMyTran.
					localScale =
					aoBlackHole.vStartScale = 
					MyF.vFullPlusHalfScale ;
					break ;
			case TowerDefenceVariables.iAsteroidStoneBigID:
					aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vDoubleScale ;
					break ;
			case TowerDefenceVariables.iAsteroidFireSmallID:
					aoBlackHole.tMyTran.
					localScale =
					aoBlackHole.vStartScale = 
					MyF.vFullScale ;
					break ;
			case TowerDefenceVariables.iAsteroidFireMidID:
				aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vFullPlusHalfScale ;
					break ;
			case TowerDefenceVariables.iAsteroidFireBigID:
					aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vDoubleScale ;
					break ;
			case TowerDefenceVariables.iAsteroidIceSmallID:
					aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vFullScale ;
					break ;
			case TowerDefenceVariables.iAsteroidIceMidID:
					aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vFullPlusHalfScale ;
					break ;
			case TowerDefenceVariables.iAsteroidIceBigID:
					aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vDoubleScale ;
					break ;
			case TowerDefenceVariables.iAsteroidDiamondSmallID:
					aoBlackHole.tMyTran.
					localScale =
					aoBlackHole.vStartScale = 
					MyF.vFullScale ;
					break ;
			case TowerDefenceVariables.iAsteroidDiamondMidID:
				aoBlackHole.tMyTran.
					localScale =
					aoBlackHole.vStartScale = 
					MyF.vFullPlusHalfScale ;
					break ;
			case TowerDefenceVariables.iAsteroidDiamondBigID:
				aoBlackHole.tMyTran.
					localScale =
					aoBlackHole.vStartScale = 
					MyF.vDoubleScale ;
					break ;
			case TowerDefenceVariables.iSpecialAsteroidID:
				aoBlackHole.tMyTran.
					localScale =
					aoBlackHole.vStartScale = 
					MyF.vQuadScale ;
					break ;
			default:
				aoBlackHole.tMyTran.
					localScale = 
					aoBlackHole.vStartScale = 
					MyF.vFullScale ;
					break ;
			
		}
		GameObject gCreatedWaveItem = null ;
		for( int i = 0 ; i < iAmountItems ; i++ )
		{ // instantiate the robot, and return item info...
		
			// Types 0-12 become asteroids launched by the same dive or orbit rules; the rest
			// become aliens.
			if(iItemYypeId<=12 ) 
			{ 
				gCreatedWaveItem = CreateSetAsteroid(iItemYypeId,
				                                     vSpawnPos) ;
				if( gCreatedWaveItem )
				{
					if( iLoadDirectionId == 0 )
					{
						if(iLoadAngle == 0)
						{// if center of planet
							SetupPlanetDive( ref gCreatedWaveItem , 
					                		 fLoadForce,   
					                		 0 );
						}
						if(iLoadAngle == 1)
						{// if rand center angle
							SetupPlanetDive( ref gCreatedWaveItem , 
					                		 fLoadForce ,  
					                		 UnityEngine.Random.Range(-20,20) );
						}
						if(iLoadAngle == 2)
						{// if sides
							SetupPlanetDive( ref gCreatedWaveItem , 
					                		 fLoadForce ,  
					                		 UnityEngine.Random.Range(-40,40) );
						}
					}
					if(iLoadDirectionId == 1)
					{ // if in Orbit
						SetupPlanetOrbit( ref gCreatedWaveItem , false );
					}
					if(iLoadDirectionId == 2)
					{ // if auntiClockwise Orbit
						SetupPlanetOrbit( ref gCreatedWaveItem , true );
					}
				}
			}
			else
			{ // flying enemy1 and flying enemy2
				// Aliens appear at the same position as the black hole.
				gCreatedWaveItem = CreateSetEnemy(iItemYypeId,
                                	vSpawnPos) ;
				
			}
			// The same exit checks as WaveGen follow each item's wait.
			yield return new WaitForSeconds(fCreationGapTimeWait) ;
			if( MyF.iGameState == MyF.iMenuState && iWavesCountActive > 2 )
			{
				break; // kill loop if on menu scene
			}
			if(RootLink.AnimateSpaceItems.m_lPlanets.Count==0)
			{
				break; // kill loop if all planets are destroyed
			}
		}
		CreateEffectAtPosition( aoBlackHole.tMyTran.position,
		                       lShatterBlackHoleExplodePool,
		                       1, 
		                       false, 
		                       2);
		aoBlackHole.DoDeactivateAnimatedObjectItem() ;
		iWavesCountActive-- ;
		if(iWavesCountActive<=0 && ! bDonewaves)
		{
			bDonewaves = ! bDonewaves ;
		}
		yield return null ;
	}

	
	/// <summary>
	/// Adds the step and wraps to min when the result passes max. For example, value 6 with min 0,
	/// max 7 and step 2 gives 8, which wraps to 0. The wrap always lands exactly on min, whatever
	/// the overshoot.
	/// </summary>
	private int incrementNValueWithReset(int value , int min , int max, int valueToAddto)
	{
		value+= valueToAddto ; // add the added betwwn items
		if( value > max )
		{
			value = min ; 
		}
		return value ;
	}

	/// <summary>
	/// Step of one with the same wrap: 7 in the range 0-7 becomes 0.
	/// </summary>
	private int incrementValueWithReset(int value , int min , int max)
	{
		value++ ; // increment by one
		if( value > max )
		{
			value = min ; 
		}
		return value ;
	}

	/// <summary>
	/// Subtracts the step and wraps to max when the result drops below min. Starting from 0 with
	/// range 0-7 and step 2: -2 wraps to 7, then 5, 3, 1, and -1 wraps to 7 again.
	/// </summary>
	private int DecrementNValueWithReset(int value , int min , int max ,
	                                     int valueToAddto)
	{
		value-=valueToAddto ; // subtract the added betwwn items
		if( value < min )
		{
			value = max ; 
		}
		return value ;
	}

	/// <summary>
	/// Step of one downward: 0 in the range 0-7 becomes 7.
	/// </summary>
	private int DecrementValueWithReset(int value , int min , int max )
	{
		value-- ; // decrement by one
		if( value < min )
		{
			value = max ; 
		}
		return value ;
	}

	/// <summary>
	/// Stream that moves around the spawn rings. Each item gets its own black hole at the current
	/// pivot point, is launched as in WaveGen, and then the pivot steps according to iSpawnTypeId.
	/// Each black hole closes after the gap wait that follows its item. Points always come from
	/// tSpawnPos1-16 without the menu remapping, and the pivot always starts at 0, the top outer
	/// point.
	/// </summary>
	private IEnumerator WaveGenSegmented( int iAmountItems, int iItemYypeId, 
	                                    int iSpawnTypeId, int iLoadDirectionId,
	                                    float fLoadForce, int iLoadAngle,
	                                    float fCreationWaitGapTime )
	{
		iWavesCountActive++ ; // increment wave num
		GameObject gBlackHoleHolder = null ;
		GameObject gCreatedWaveItem = null ;
		int iNewItemID = iItemYypeId ;
		int iSpawnCounterPivot = 0 ;
		
		for( int i = 0 ; i < iAmountItems ; i++ )
		{ // instantiate the robot, and return item info...
		
			
			// Type 15 draws a new type from 0 to 14 for each item, so 13 and 14 make aliens and
			// the rest asteroids.
			if(iItemYypeId==15 ) 
			{ // if random item
				iNewItemID = UnityEngine.Random.Range( 0 , 15 ) ;
			}
			
			switch( iSpawnCounterPivot )
			{
				case 0:
						gBlackHoleHolder = DoBlackHole(tSpawnPos1) ;
						break ;
				case 1:
						gBlackHoleHolder = DoBlackHole(tSpawnPos2) ;
						break ;
				case 2:
						gBlackHoleHolder = DoBlackHole(tSpawnPos3) ;
						break ;
				case 3:
						gBlackHoleHolder = DoBlackHole(tSpawnPos4) ;
						break ;
				case 4:
						gBlackHoleHolder = DoBlackHole(tSpawnPos5) ;
						break ;
				case 5:
						gBlackHoleHolder = DoBlackHole(tSpawnPos6) ;
						break ;
				case 6:
					
						gBlackHoleHolder = DoBlackHole(tSpawnPos7) ;
						break ;
				case 7:
						gBlackHoleHolder = DoBlackHole(tSpawnPos8) ;
						break ;
				case 8:
						gBlackHoleHolder = DoBlackHole(tSpawnPos9) ;
						break ;
				case 9:
						gBlackHoleHolder = DoBlackHole(tSpawnPos10) ;
						break ;
				case 10:
						gBlackHoleHolder = DoBlackHole(tSpawnPos11) ;
						break ;
				case 11:
						gBlackHoleHolder = DoBlackHole(tSpawnPos12) ;
						break ;
				case 12:
						gBlackHoleHolder = DoBlackHole(tSpawnPos13) ;
						break ;
				case 13:
						gBlackHoleHolder = DoBlackHole(tSpawnPos14) ;
						break ;
				case 14:
						gBlackHoleHolder = DoBlackHole(tSpawnPos15) ;
						break ;
				case 15:
						gBlackHoleHolder = DoBlackHole(tSpawnPos16) ;
						break ;
						
			}
			
			// Fetched for each item because each item opens its own black hole.
			AnimatedObject aoBlackHole = gBlackHoleHolder.
				GetComponent<AnimatedObject>() ;

			switch( iNewItemID )
			{
				case TowerDefenceVariables.iAsteroidStoneSmallID:
					aoBlackHole.tMyTran.
						localScale = 
						aoBlackHole.vStartScale = 
						MyF.vFullScale ;
						break ;
				case TowerDefenceVariables.iAsteroidStoneMidID:
						aoBlackHole.tMyTran.
						localScale =
						aoBlackHole.vStartScale = 
						MyF.vFullPlusHalfScale ;
						break ;
				case TowerDefenceVariables.iAsteroidStoneBigID:
						aoBlackHole.tMyTran.
						localScale = 
						aoBlackHole.vStartScale = 
						MyF.vDoubleScale ;
						break ;
				case TowerDefenceVariables.iAsteroidFireSmallID:
						aoBlackHole.tMyTran.
						localScale =
						aoBlackHole.vStartScale = 
						MyF.vFullScale ;
						break ;
				case TowerDefenceVariables.iAsteroidFireMidID:
					aoBlackHole.tMyTran.
						localScale = 
						aoBlackHole.vStartScale = 
						MyF.vFullPlusHalfScale ;
						break ;
				case TowerDefenceVariables.iAsteroidFireBigID:
						aoBlackHole.tMyTran.
						localScale = 
						aoBlackHole.vStartScale = 
						MyF.vDoubleScale ;
						break ;
				case TowerDefenceVariables.iAsteroidIceSmallID:
						aoBlackHole.tMyTran.
						localScale = 
						aoBlackHole.vStartScale = 
						MyF.vFullScale ;
						break ;
				case TowerDefenceVariables.iAsteroidIceMidID:
						aoBlackHole.tMyTran.
						localScale = 
						aoBlackHole.vStartScale = 
						MyF.vFullPlusHalfScale ;
						break ;
				case TowerDefenceVariables.iAsteroidIceBigID:
						aoBlackHole.tMyTran.
						localScale = 
						aoBlackHole.vStartScale = 
						MyF.vDoubleScale ;
						break ;
				case TowerDefenceVariables.iAsteroidDiamondSmallID:
						aoBlackHole.tMyTran.
						localScale =
						aoBlackHole.vStartScale = 
						MyF.vFullScale ;
						break ;
				case TowerDefenceVariables.iAsteroidDiamondMidID:
					aoBlackHole.tMyTran.
						localScale =
						aoBlackHole.vStartScale = 
						MyF.vFullPlusHalfScale ;
						break ;
				case TowerDefenceVariables.iAsteroidDiamondBigID:
					aoBlackHole.tMyTran.
						localScale =
						aoBlackHole.vStartScale = 
						MyF.vDoubleScale ;
						break ;
				case TowerDefenceVariables.iSpecialAsteroidID:
					aoBlackHole.tMyTran.
						localScale =
						aoBlackHole.vStartScale = 
						MyF.vQuadScale ;
						break ;
				default:
					aoBlackHole.tMyTran.
						localScale = 
						aoBlackHole.vStartScale = 
						MyF.vFullScale ;
						break ;
			
			}
			
			// Types 0-12 are asteroids. In this generator, side launches spread from -50 to 49,
			// wider than WaveGen's -40 to 39.
			if(iNewItemID<=12 ) 
			{

				switch( iSpawnCounterPivot )
			  	{
					case 0:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos1) ;
						break ;
					case 1:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos2) ;
						break ;
					case 2:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos3) ;
						break ;
					case 3:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos4) ;
						break ;
					case 4:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos5) ;
						break ;
					case 5:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos6) ;
						break ;
					case 6:
					
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos7) ;
						break ;
					case 7:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos8) ;
						break ;
					case 8:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos9) ;
						break ;
					case 9:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos10) ;
						break ;
					case 10:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos11) ;
						break ;
					case 11:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos12) ;
						break ;
					case 12:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos13) ;
						break ;
					case 13:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos14) ;
						break ;
					case 14:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos15) ;
						break ;
					case 15:
						gCreatedWaveItem = CreateSetAsteroid(iNewItemID,
					    	                          tSpawnPos16) ;
						break ;	
						
				}
				if( gCreatedWaveItem )
				{
					if( iLoadDirectionId == 0 )
					{
						if(iLoadAngle == 0)
						{// if center of planet
							SetupPlanetDive( ref gCreatedWaveItem , 
					                		 fLoadForce,   
					                		 0 );
						}
						if(iLoadAngle == 1)
						{// if rand center angle
							SetupPlanetDive( ref gCreatedWaveItem , 
					                		 fLoadForce ,  
					                		 UnityEngine.Random.Range(-20,20) );
						}
						if(iLoadAngle == 2)
						{// if sides
							SetupPlanetDive( ref gCreatedWaveItem , 
					                		 fLoadForce ,  
					                		 UnityEngine.Random.Range(-50,50) );
						}
					}
					if(iLoadDirectionId == 1)
					{ // if in Orbit
						SetupPlanetOrbit( ref gCreatedWaveItem , false );
					}
					if(iLoadDirectionId == 2)
					{ // if auntiClockwise Orbit
						SetupPlanetOrbit( ref gCreatedWaveItem , true );
					}
				}
			}
			else
			{ // flying enemy1 and flying enemy2
				// Aliens use the same pivot point as the black hole just opened.
				switch( iSpawnCounterPivot )
			  	{
					case 0:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos1) ;
							break ;
					case 1:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos2) ;
							break ;
					case 2:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos3) ;
							break ;
					case 3:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos4) ;
							break ;
					case 4:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos5) ;
							break ;
					case 5:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos6) ;
							break ;
					case 6:
					
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos7) ;
							break ;
					case 7:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos8) ;
							break ;
					case 8:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos9) ;
							break ;
					case 9:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos10) ;
							break ;
					case 10:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos11) ;
							break ;
					case 11:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos12) ;
							break ;
					case 12:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos13) ;
							break ;
					case 13:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos14) ;
							break ;
					case 14:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos15) ;
							break ;
					case 15:
							gCreatedWaveItem = CreateSetEnemy(iNewItemID,tSpawnPos16) ;
							break ;
					
				}
			}
			
			// Spawn types 16 and 18 step up or down through the outer ring 0-7, 17 and 19 through
			// the inner ring 8-15, and 20 to 23 do the same two points at a time. Any other value
			// leaves the pivot at 0. Because min applies only on wrap, type 17 climbs 0 to 7
			// before reaching the inner ring, and type 19 jumps from 0 to 15.
			if( iSpawnTypeId == 16 )
			{ 
				iSpawnCounterPivot = incrementValueWithReset(iSpawnCounterPivot,0,7) ;
			}
			if( iSpawnTypeId == 17 )
			{ 
				iSpawnCounterPivot = incrementValueWithReset(iSpawnCounterPivot,8,15) ;
			}
			
			if( iSpawnTypeId == 18 )
			{ 
				iSpawnCounterPivot = DecrementValueWithReset(iSpawnCounterPivot,0,7) ;
			}
			if( iSpawnTypeId == 19 )
			{ 
				iSpawnCounterPivot = DecrementValueWithReset(iSpawnCounterPivot,8,15) ;
			}
			if( iSpawnTypeId == 20 )
			{ 
				iSpawnCounterPivot = incrementNValueWithReset(iSpawnCounterPivot,0,7,2) ;
			}
			if( iSpawnTypeId == 21 )
			{ 
				iSpawnCounterPivot = incrementNValueWithReset(iSpawnCounterPivot,8,15,2) ;
			}
			if( iSpawnTypeId == 22 )
			{ 
				iSpawnCounterPivot = DecrementNValueWithReset(iSpawnCounterPivot,0,7,2) ;
			}
			if( iSpawnTypeId == 23 )
			{ 
				iSpawnCounterPivot = DecrementNValueWithReset(iSpawnCounterPivot,8,15,2) ;
			}
			
			// One wait per item; after it, that item's black hole is removed.
			yield return new WaitForSeconds(fCreationWaitGapTime) ;
			
			CreateEffectAtPosition( aoBlackHole.tMyTran.position,
		                       lShatterBlackHoleExplodePool,
		                       1, 
		                       false, 
		                       2);
			aoBlackHole.DoDeactivateAnimatedObjectItem() ;
			
			if( MyF.iGameState == MyF.iMenuState && iWavesCountActive > 2 )
			{
				break ; // kill loop if on menu scene
			}
			if(RootLink.AnimateSpaceItems.m_lPlanets.Count==0)
			{
				break ; // kill loop if all planets are destroyed
			}
		}
		// Counted out once for the whole stream, even though several black holes opened and
		// closed.
		iWavesCountActive-- ;
		if(iWavesCountActive<=0 && ! bDonewaves)
		{
			bDonewaves = ! bDonewaves ;
		}
		yield return null ;
	}
	
	/// <summary>
	/// Takes an alien from the shared pool under the flying-ship name, always built from
	/// FlyingEnemyPrefab, and stores the requested type in iAlienType. Health grows linearly with
	/// the wave count; at wave 5 it is iSpaceshipAlienHPBase plus 5 times
	/// iSpaceshipAlienHPChangeOverWave. Health, type and position are set before ItemSetupOnCreate
	/// runs.
	/// </summary>
	private GameObject CreateSetEnemy( int iItemYypeId , Vector3 vSpawn )
	{
		if( MyF.iGameState == MyF.iPlayState )
		{
			RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aBlackHoleSpawn);
		}
		GameObject gObjMod = null ;
			gObjMod = RootLink.PoolingMangerLink.
				CreateItemNRtn(MyF.sFlyingShipEnemyNm, 
					           FlyingEnemyPrefab) ;
			
		if( gObjMod )
		{
			BSCollisionNSetup sRobot = gObjMod.
				GetComponent<BSCollisionNSetup>() ;
			if( sRobot )
			{
				// Health is set from the wave count for every state, menu included.
				sRobot.iStartHealth = TowerDefenceVariables.iSpaceshipAlienHPBase + TowerDefenceVariables.iSpaceshipAlienHPChangeOverWave*iWaveCount ;
				sRobot.iAlienType = iItemYypeId ;
				sRobot.SetAliveNPos(vSpawn);
				sRobot.ItemSetupOnCreate() ;
			}
		}
		return gObjMod ;
	}

	/// <summary>
	/// Reuses an inactive asteroid from lAsteroidNOrbPool; the result is checked before use and
	/// returned as it is. In play state, types 0-11 use the small-asteroid health formula and
	/// higher types the big one, both growing with iWaveCount. Outside play every asteroid gets 50
	/// health. Type, position and alive state are set before ItemSetupOnCreate runs.
	/// </summary>
	public GameObject CreateSetAsteroid(int iItemYypeId, 
	                                    Vector3 vSpawnPos)
	{
		if( MyF.iGameState == MyF.iPlayState )
		{
			RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aBlackHoleSpawn);
		}
		// make asteroid from pool
		GameObject gObjMod = RootLink.PoolingMangerLink.
			GetDeactiveItemListN(RootLink.SceneManagerLink.lAsteroidNOrbPool) ;
		
		if( gObjMod )
		{
			BSCollisionNSetup sCol = gObjMod.
				GetComponent <BSCollisionNSetup>() ;
			if( sCol )
			{
				if(MyF.iGameState == MyF.iPlayState )
				{
					if( iItemYypeId <= 11 )
					{
						// At wave 4, a small asteroid gets iSmallAsteroidHPBase plus 4 times
						// iSmallAsteroidHPChangeOverWave.
						sCol.iStartHealth = TowerDefenceVariables.iSmallAsteroidHPBase + TowerDefenceVariables.iSmallAsteroidHPChangeOverWave*iWaveCount ;
					}
					else
					{
						sCol.iStartHealth = TowerDefenceVariables.iBigAsteroidHPBase + TowerDefenceVariables.iBigAsteroidHPChangeOverWave*iWaveCount ;
					}
				}
				else
				{
					// The menu background uses one flat value, whatever the wave count.
					sCol.iStartHealth = 50 ;
				}
				// The type goes on the collision script so its own setup can choose the asteroid's
				// look.
				sCol.iAsteroidType = iItemYypeId ;
				sCol.SetAliveNPos(vSpawnPos) ;
				sCol.ItemSetupOnCreate() ;
			}
		}
		return gObjMod ;
	}
	/// <summary>
	/// The robot present always comes from the top present point; every other present comes from a
	/// random one of the eight. Presents are always launched with load force id 0, a dive.
	/// </summary>
	public void CallPresent(int iItemYypeId )
	{
		if( iItemYypeId == TowerDefenceVariables.iRobotID ) // asteroid
		{
			
			StartCoroutine(CreatePresent(iItemYypeId,
		                       	   		 0 ,
		                       	   		 0 )) ;
		}
		else
		{
			StartCoroutine(CreatePresent(iItemYypeId,
		                       	   		 UnityEngine.Random.Range(0,8) ,
		                       	   		 0 )) ;
		}
	}

	/// <summary>
	/// Opens a full-scale black hole at the present point chosen by iDirectionId (0-7), builds the
	/// present there and launches it. Id 0 dives straight at force 10; 1 and 2 orbit. After
	/// fBlackHolePresentLifeTime seconds the black hole bursts and returns to the pool. Presents do
	/// not touch iWavesCountActive, so they never hold back a wave.
	/// </summary>
	private IEnumerator CreatePresent(int iItemYypeId , 
	                                   int iDirectionId,
	                                   int iLoadForceId )
	{

		GameObject gBlackHoleHolder = null ;
 		switch( iDirectionId )
		{
			case 0:
						gBlackHoleHolder = DoBlackHole(tPSpawnPos1) ;
						break ;
			case 1:
						gBlackHoleHolder = DoBlackHole(tPSpawnPos2) ;
						break ;
			case 2:
						gBlackHoleHolder = DoBlackHole(tPSpawnPos3) ;
						break ;
			case 3:
						gBlackHoleHolder = DoBlackHole(tPSpawnPos4) ;
						break ;
			case 4:
						gBlackHoleHolder = DoBlackHole(tPSpawnPos5) ;
						break ;
			case 5:
						gBlackHoleHolder = DoBlackHole(tPSpawnPos6) ;
						break ;
			case 6:
					
						gBlackHoleHolder = DoBlackHole(tPSpawnPos7) ;
						break ;
			case 7:
						gBlackHoleHolder = DoBlackHole(tPSpawnPos8) ;
						break ;
				
		}
		
		// The scale is set only when the pooled object has an AnimatedObject; the same test guards
		// the burst at the end.
		AnimatedObject aoBlackHole = gBlackHoleHolder.GetComponent<AnimatedObject>() ;
		if( aoBlackHole )
		{
			aoBlackHole.tMyTran.
				localScale = 
				aoBlackHole.vStartScale = 
				MyF.vFullScale ;
		}
		GameObject gCreatedItem = null ;
 		switch( iDirectionId )
		{
			case 0:
				gCreatedItem = CreateSetPresent(iItemYypeId,tPSpawnPos1) ;
				break ;
			case 1:
				gCreatedItem = CreateSetPresent(iItemYypeId,tPSpawnPos2) ;
				break ;
			case 2:
				gCreatedItem = CreateSetPresent(iItemYypeId,tPSpawnPos3) ;
				break ;
			case 3:
				gCreatedItem = CreateSetPresent(iItemYypeId,tPSpawnPos4) ;
				break ;
			case 4:
				gCreatedItem = CreateSetPresent(iItemYypeId,tPSpawnPos5) ;
				break ;
			case 5:
				gCreatedItem = CreateSetPresent(iItemYypeId,tPSpawnPos6) ;
				break ;
			case 6:
				gCreatedItem = CreateSetPresent(iItemYypeId,tPSpawnPos7) ;
				break ;
			case 7:
				gCreatedItem = CreateSetPresent(iItemYypeId,tPSpawnPos8) ;
				break ;
				
		}
		// Launch setup is skipped when the pool returned no present.
		if( gCreatedItem )
		{
			if( iLoadForceId == 0 )
			{
				SetupPlanetDive( ref gCreatedItem , 10 , 0 );
			}
			if( iLoadForceId == 1 )
			{
				SetupPlanetOrbit( ref gCreatedItem , false );
			}
			if( iLoadForceId == 2 )
			{
				SetupPlanetOrbit( ref gCreatedItem , true );
			}
		}
		// The black hole outlives the spawn by this lifetime; the present itself stays until
		// picked.
		yield return new WaitForSeconds( fBlackHolePresentLifeTime ) ;
		if( aoBlackHole )
		{
			CreateEffectAtPosition( aoBlackHole.tMyTran.position,
		                       		lShatterBlackHoleExplodePool,
		                       		1, 
		                       		false, 
		                       		2);
			aoBlackHole.DoDeactivateAnimatedObjectItem() ;
		}
	}
	
	/// <summary>
	/// Pulls a present from the shared pool and sets its type and position before
	/// ItemSetupOnCreate. Returns whatever the pool gave, possibly nothing.
	/// </summary>
	private GameObject CreateSetPresent( int iItemYypeId , Vector3 vSpawn )
	{
		GameObject gObjMod = RootLink.PoolingMangerLink.
				CreateItemNRtn(MyF.sPresentNthNm, MuiltTypePresentPrefab) ;
		if( gObjMod )
		{
			BSCollisionNSetup sCol = gObjMod.
				GetComponent <BSCollisionNSetup>() ;
			if( sCol )
			{
				sCol.iPresentType = iItemYypeId ;
				sCol.SetAliveNPos(vSpawn);
				sCol.ItemSetupOnCreate();
			}
		}
		return gObjMod ;
	}
	
	/// <summary>
	/// Turns orbiting off and arms a single push toward the planet with the given force and angle
	/// offset. The AnimatedObject acts on bBumpToPlanet.
	/// </summary>
	private void SetupPlanetDive(ref GameObject Item , 
	                             float fForce , 
	                             float fAngle )
	{
		AnimatedObject ao = Item.GetComponent <AnimatedObject>() ;
		if( ao )
		{
			// Orbit is switched off first so the dive is not combined with orbiting.
			ao.bOrbit = false ;
			ao.fBumpToPlanetAngle = fAngle ;
			ao.fBumpForce = fForce ;
			ao.bBumpToPlanet = true ;
		}
	}

	/// <summary>
	/// Arms a push along vdir with fForce rather than toward a planet, with orbit switched off.
	/// CreateEffectAtPosition uses it to scatter effects.
	/// </summary>
	public void SetupPlannedBump(ref AnimatedObject Item , 
	                             Vector3 vdir ,
	                             float fForce )
	{
		// As in the dive setup, orbiting is switched off before the push is armed.
		Item.bOrbit = false ;
		Item.fBumpForce = fForce ;
		Item.vBumpDir = vdir ;
		Item.bDoBumpForce = true ;
	}
	
	/// <summary>
	/// Switches the item to orbiting in the given direction; force and angle fields are left as
	/// they were.
	/// </summary>
	private void SetupPlanetOrbit(ref GameObject Item , bool bisClockWise )
	{
		AnimatedObject ao = Item.GetComponent <AnimatedObject>() ;
		if( ao )
		{
			// The direction flag is written before orbit is switched on.
			ao.bOrbitClockwize = bisClockWise ;
			ao.bOrbit = true ;
		}
	}

	/// <summary>
	/// Plays iAmount pooled effects at vPosition. Each one is placed, told either to shrink or just
	/// to wait before dying after fDieSpeedWait, and given a tiny push. Items are skipped when the
	/// list yields nothing.
	/// </summary>
	public void CreateEffectAtPosition(Vector3 vPosition , 
	                                   List<GameObject> LTemp ,
	                                   int iAmount ,
	                                   bool isShrinkingDie , 
	                                   float fDieSpeedWait )
	{
		for(int i = 0 ; i < iAmount ; i++ )
		{
			GameObject ItemMod = RootLink.PoolingMangerLink.
				GetDeactiveItemListN(LTemp);
			
			if( ItemMod)
			{
				AnimatedObject Anime = ItemMod.
					GetComponent<AnimatedObject>() ;
				if( Anime )
				{
					// Placed first, so the die call and the push both start from vPosition.
					Anime.tMyTran.position = vPosition;
					if( isShrinkingDie )
					{
						Anime.CallShrinkDie(fDieSpeedWait) ;
					}
					else{
						Anime.CallWaitNDie(fDieSpeedWait);
					}

					// The push direction is vPosition itself rotated about z by a whole-degree
					// angle from -360 to 359 and then normalized. It depends on where the effect
					// sits relative to the world origin, and at the origin the vector is zero and
					// the push has no direction.
					Vector3 vBump = Vector3.zero ;
					vBump.z = UnityEngine.Random.Range(-360,360);
					SetupPlannedBump(ref	Anime,
				                 	(Quaternion.Euler
				                 	(vBump)*vPosition).normalized,TowerDefenceVariables.fTinyBumpForce);
				}
			}
		}
	}
	
	/// <summary>
	/// Shows each warning bar whose trigger is set and hides the others, changing active state only
	/// when it differs, then clears all four triggers. Up shows gasTexture4, down gasTexture3,
	/// right gasTexture1 and left gasTexture2. While the GUI manager has no gasTexture4, nothing
	/// happens and the triggers stay set.
	/// </summary>
	private void TurnOnOffWarningGuis()
	{
		if( RootLink.GuiButtonManagerLink.
			gasTexture4 )
		{  // need null check
			// All four are re-cached together whenever the fourth texture object differs from the
			// cached one.
			if( gTex4 !=
			   RootLink.
				GuiButtonManagerLink.
				gasTexture4.gameObject ) 
			{ // if not set yet, set them
				gTex1 = RootLink.
					GuiButtonManagerLink.
					gasTexture1.gameObject ;
				gTex2 = RootLink.
					GuiButtonManagerLink.
					gasTexture2.gameObject ;
				gTex3 = RootLink.
					GuiButtonManagerLink.
					gasTexture3.gameObject ;
				gTex4 = RootLink.
					GuiButtonManagerLink.
					gasTexture4.gameObject ;
			}				

			// Each bar follows the same rule: turn it on if its trigger is set, otherwise turn it
			// off if it is on.
			if(bUpTrigger == true )
			{
				if( ! gTex4.activeSelf )
				{
					// turn on
					gTex4.SetActive(
						!gTex4.activeSelf) ;	
				}
			}
			else
			if( gTex4.activeSelf )
			{
					// turn off
					gTex4.SetActive(
						!gTex4.activeSelf) ;		
			}
			
			if(bDownTrigger == true )
			{
				if( ! gTex3.activeSelf )
				{
					// turn on
					gTex3.SetActive(
						!gTex3.activeSelf) ;	
				}
			}
			else
			if( gTex3.activeSelf )
			{
					// turn off
					gTex3.SetActive(
						!gTex3.activeSelf) ;		
			}

			if(bRightTrigger == true )
			{
				if( ! gTex1.activeSelf )
				{
					// turn on
					gTex1.SetActive(
						!gTex1.activeSelf) ;	
				}
			}
			else
			if( gTex1.activeSelf )
			{
					// turn off
					gTex1.SetActive(
						!gTex1.activeSelf) ;		
			}
						
						
			if(bLeftTrigger == true )
			{
				if( ! gTex2.activeSelf )
				{
					// turn on
					gTex2.SetActive(
						!gTex2.activeSelf) ;	
				}
			}
			else
			if( gTex2.activeSelf )
			{
					// turn off
					gTex2.SetActive(
						!gTex2.activeSelf) ;		
			}

			// Cleared after use, so the next frame shows only what SetWarningGuiTriggers finds
			// again.
			bUpTrigger = false ;
			bDownTrigger = false ;
			bRightTrigger = false ;
			bLeftTrigger = false ;
		}
	}
	
	/// <summary>
	/// Clears the triggers and passes each cached bar to MyF.SetIfNotG with false. Bars that were
	/// never cached are still null at this point.
	/// </summary>
	public void ResetWarningBars()
	{
		bUpTrigger = false ;
		bDownTrigger = false ;
		bRightTrigger = false ;
		bLeftTrigger = false ;

		MyF.SetIfNotG(ref gTex1, false) ;
		MyF.SetIfNotG(ref gTex2, false) ;
		MyF.SetIfNotG(ref gTex3, false) ;
		MyF.SetIfNotG(ref gTex4, false) ;
	}
	
	/// <summary>
	/// Sets a trigger for each direction, as worded by the camera manager's CheckDirection, in
	/// which a living listed enemy lies from CameraPlayPos. Null or dead entries are skipped.
	/// Triggers are only set here; TurnOnOffWarningGuis clears them.
	/// </summary>
	private void SetWarningGuiTriggers()
	{
		for(int i = 0 ; i < lEnemyPool.Count ; i++ )
		{
			// Stored in a field rather than a local; it holds the last entry checked.
			sATargetOrbs = lEnemyPool[i];
			if( sATargetOrbs &&
			    sATargetOrbs.bisAlive )
			{
				// Words other than the four listed leave every trigger alone.
				switch(RootLink.CameraMgrLink.CheckDirection(
							CameraPlayPos,
							sATargetOrbs.tMyTran.position)){
				case "Up":
					bUpTrigger = true ;
				break ;
				case "Down":
					bDownTrigger = true ;
				break ;
				case "Right":
					bRightTrigger = true ;
				break ;
				case "Left":
					bLeftTrigger = true ; 
				break ;}
			}
		}
	}
	
	/// <summary>
	/// sSelectedObj is what the last pick chose. sNewSelectedObj is the item whose selection look
	/// has been applied; the two differ only until ItemSelectGuiSetup catches up.
	/// </summary>
	public BSCollisionNSetup sSelectedObj ,
		sNewSelectedObj;
	
	/// <summary>
	/// Robot counterparts. sNewsSelectedRoBot is the robot whose rings and spotlight are on.
	/// </summary>
	public PlayerS sSelectedRoBot ,
		sNewsSelectedRoBot ;
	/// <summary>
	/// Present under the current touch, held while it is opened.
	/// </summary>
	private BSCollisionNSetup PresentTemp ;
	
	/// <summary>
	/// Brings selection pages and highlights in line with the bGotSelectedObject and
	/// bGotSelectedRobot flags, which the pick and reset code change. A newly chosen item gets
	/// SelectItemSetup, the previous one SelectItemReset, a sound and the page for its kind; a
	/// chosen robot gets its rings and spotlight. A selection whose object is no longer active is
	/// dropped, and cleared flags close the pages and undo the highlight. It runs in both doUpdate
	/// and doLateUpdate.
	/// </summary>
	private void ItemSelectGuiSetup()
	{
		if( bGotSelectedObject )
		{
			// bisSelectItem marks that the setup below has already run, so it happens once per
			// selection.
			if( ! sSelectedObj.bisSelectItem)
			{
				// The flag was false to get here, so flipping it sets it.
				sSelectedObj.bisSelectItem = ! sSelectedObj.bisSelectItem ;
				if( sNewSelectedObj )
				{
					sNewSelectedObj.SelectItemReset() ;
				}
				// The previous item is reset before the new one takes its place, so only one item
				// shows the selected look.
				sNewSelectedObj = sSelectedObj ;
				sNewSelectedObj.SelectItemSetup();
				if( sNewSelectedObj.ThisAnimatedObjectLink
					.sTranName == MyF.sBoxNm)
				{
					RootLink.PlaySoundSourceLink
						.ForcePlay(RootLink.PlaySoundSourceLink
                          			   	 .m_aItemSelect);
					if( ! RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjBoxGUIon )
					{
						ResetSelectGUIs();
						RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjBoxGUIon = 
						   !RootLink.GuiButtonManagerLink
								   .bRocketManSelectObjBoxGUIon;
					}
				}
				// These page checks are separate ifs, not a chain. Each opens its page only if it
				// is not already open, and closes the other item pages first.
				if( sNewSelectedObj.ThisAnimatedObjectLink
				    .sTranName == MyF.sMineSatNm ||
					sNewSelectedObj.ThisAnimatedObjectLink
				    .sTranName == MyF.sSatComNm)
				{
					RootLink.PlaySoundSourceLink
						.ForcePlay(RootLink.PlaySoundSourceLink
                          			   	 .m_aItemSelect);
					if( ! RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSatMineGUIon )
					{
						ResetSelectGUIs();
						RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSatMineGUIon = 
						   !RootLink.GuiButtonManagerLink
								   .bRocketManSelectObjSatMineGUIon;
					}
				}
				// Enemies get their own select sound and page.
				if( sNewSelectedObj.bisEnemyItem )
				{
					RootLink.PlaySoundSourceLink
						.ForcePlay(RootLink.PlaySoundSourceLink
                          			   	 .m_aEnemySelect);
					if( ! RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjEnemyGUIon )
					{
						ResetSelectGUIs();
						RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjEnemyGUIon = 
						   !RootLink.GuiButtonManagerLink
								   .bRocketManSelectObjEnemyGUIon;
					}
				}
				if( sNewSelectedObj.ThisAnimatedObjectLink
				    .sTranName == MyF.sSentryGunNm)

				{
					RootLink.PlaySoundSourceLink
						.ForcePlay(RootLink.PlaySoundSourceLink
                          			   	 .m_aItemSelect);
					if( ! RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSentryGUIon )
					{
						ResetSelectGUIs();
						RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSentryGUIon = 
						   !RootLink.GuiButtonManagerLink
								   .bRocketManSelectObjSentryGUIon;
						// The sentry's move-on-planet buttons show set 1 while it walks around the
						// planet and set 0 otherwise.
						if( sNewSelectedObj.bisWalkingAroundPlanet )
						{
							// set other button texture 
							RootLink.GuiButtonManagerLink
								   .SetButtonSpriteSet(
										RootLink.GuiButtonManagerLink.
								   		BSSentryMoveOnPlanetBtns, 
								   		1);
						}
						else
						{
							RootLink.GuiButtonManagerLink
								   .SetButtonSpriteSet(
								   		RootLink.GuiButtonManagerLink.
								   		BSSentryMoveOnPlanetBtns, 
								   		0);
						}
					}
				}
				if( sNewSelectedObj.ThisAnimatedObjectLink
				    .sTranName == MyF.sSentrySatNm)
				{
					RootLink.PlaySoundSourceLink
						.ForcePlay(RootLink.PlaySoundSourceLink
                          			   	 .m_aItemSelect);
					if( ! RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSentrySatGUIon )
					{
						ResetSelectGUIs();
						RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSentrySatGUIon = 
						   !RootLink.GuiButtonManagerLink
								   .bRocketManSelectObjSentrySatGUIon;
						// The patrol buttons show set 1 while the satellite sentry patrols and set
						// 0 otherwise.
						if( sNewSelectedObj.ThisAnimatedObjectLink
						    .bTogglePatroling)
						{
							// set other button texture 
							RootLink.GuiButtonManagerLink
								   .SetButtonSpriteSet(
									RootLink.GuiButtonManagerLink.
									BSSatSentryPatrolOrbitBtns, 
									1);
						}
						else
						{
							RootLink.GuiButtonManagerLink
								   .SetButtonSpriteSet(
									RootLink.GuiButtonManagerLink.
									BSSatSentryPatrolOrbitBtns, 
									0);
						}
					}
				}
			}
			// While any item page is open, an item whose GameObject is no longer active drops the
			// selection.
			if(RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjEnemyGUIon ||
			   RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjBoxGUIon ||
			   RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSatMineGUIon ||
			   RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSentryGUIon ||
			   RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSentrySatGUIon )
			{
				// Only the flags drop here; the next call closes the page through the not-selected
				// branch below.
				if( ! sSelectedObj.gMyGObj.activeSelf)
				{
					DoResetOfSelectedItemsAndGUIs() ;
				}
			}
		}
		if( bGotSelectedRobot  )
		{
			if( ! sSelectedRoBot.bisSelectItem)
			{
				sSelectedRoBot.bisSelectItem = ! sSelectedRoBot.bisSelectItem ;
				// The robot's move and shoot rings and its spotlight are turned on once per
				// selection.
				sNewsSelectedRoBot = sSelectedRoBot ;
				sNewsSelectedRoBot.sRingMove.gMyGameObj.SetActive(true);
				sNewsSelectedRoBot.sRingShoot.gMyGameObj.SetActive(true);
				sNewsSelectedRoBot.gSpotLight.SetActive(true) ;
				// The player page opens only if it is not already open, with the select sound.
				if( ! RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjPlayerGUIon )
					{
						RootLink.PlaySoundSourceLink
							.ForcePlay(RootLink.PlaySoundSourceLink
                          			   	 .m_aItemSelect);
						RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjPlayerGUIon = 
						   !RootLink.GuiButtonManagerLink
								   .bRocketManSelectObjPlayerGUIon;
					}
			}
			if( RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjPlayerGUIon)
			{
				// A robot whose player object is no longer active drops the selection in the same
				// way.
				if( ! sNewsSelectedRoBot.gPlayer.activeSelf)
				{
					DoResetOfSelectedItemsAndGUIs() ;
				}
			}
		}
		if( ! bGotSelectedObject )
		{ // if this item object is dead
			// Runs on every call while no item is selected. The null check limits SelectItemReset
			// to the first call after deselection.
			ResetSelectGUIs() ;
			if( sNewSelectedObj )
			{ // null check
				sNewSelectedObj.SelectItemReset();
				sNewSelectedObj = null ;
				sSelectedObj = null ;
			}
		}
		
		if( ! bGotSelectedRobot )
		{ // if this item object is dead
			// Once per deselection, the robot's rings and spotlight are turned off and the
			// references forgotten.
			ResetPlayerSelectGUI() ;
			if( sNewsSelectedRoBot )
			{ // null check
				sNewsSelectedRoBot.bisSelectItem = false ;
				sNewsSelectedRoBot.sRingMove.gMyGameObj.SetActive(false);
				sNewsSelectedRoBot.sRingShoot.gMyGameObj.SetActive(false);
				sNewsSelectedRoBot.gSpotLight.SetActive(false) ;
				sNewsSelectedRoBot = null ;
				sSelectedRoBot = null ;
			}
		}
	}
	
	/// <summary>
	/// Clears both selections, whose pages close on the next ItemSelectGuiSetup, and closes the
	/// shop page with its menu buttons reset to set 0.
	/// </summary>
	public void TurnoffInGameGUIs()
	{
		DoResetOfSelectedItemsAndGUIs() ;
		if( RootLink.GuiButtonManagerLink
				    .bRocketManShopMenuGUIon )
		{
			// The buttons are reset before the page closes, so the shop button is back to its
			// first look.
			RootLink.GuiButtonManagerLink.
				SetButtonSpriteSet(RootLink.GuiButtonManagerLink.
				   RocketManMenuBtns, 0);
			RootLink.GuiButtonManagerLink
						.turnOffOnePage(RootLink.
					              GuiButtonManagerLink.Pages, 
					              false,
					              RootLink.GuiButtonManagerLink
					                      .rocketmanMenuP, 
					              RootLink.GuiButtonManagerLink
					                      .rocketmanMenuL, 
					              true);
			RootLink.GuiButtonManagerLink
					.bRocketManShopMenuGUIon = false ;
		}
	}
	
	/// <summary>
	/// Only lowers the two selection flags. ItemSelectGuiSetup cleans up pages, highlights and
	/// references the next time it runs.
	/// </summary>
	public void DoResetOfSelectedItemsAndGUIs()
	{
		// Neither flag is checked first, so calling this with nothing selected changes nothing.
		bGotSelectedObject = false ;
		bGotSelectedRobot = false ;
	}

	/// <summary>
	/// Closes whichever item selection pages are open and clears their flags. The robot's page is
	/// handled by ResetPlayerSelectGUI.
	/// </summary>
	private void ResetSelectGUIs()
	{
		if( RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSentryGUIon )
					{
						RootLink.GuiButtonManagerLink
							.turnOffOnePage(RootLink.
					              GuiButtonManagerLink.Pages, 
					              false,
					              RootLink.GuiButtonManagerLink
					                      .rocketmanSelectObjSentryP, 
					              RootLink.GuiButtonManagerLink
					                      .rocketmanSelectObjSentryL, 
					              true);
						RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSentryGUIon = false ;
					}
			if( RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSentrySatGUIon )
					{
						RootLink.GuiButtonManagerLink
							.turnOffOnePage(RootLink.
					              GuiButtonManagerLink.Pages, 
					              false,
					              RootLink.GuiButtonManagerLink
					                      .rocketmanSelectObjSentrySatP, 
					              RootLink.GuiButtonManagerLink
					                      .rocketmanSelectObjSentrySatL, 
					              true);
						RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSentrySatGUIon = false ;
					}
			if( RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjEnemyGUIon )
					{
						RootLink.GuiButtonManagerLink
							.turnOffOnePage(RootLink.
					              GuiButtonManagerLink.Pages, 
					              false,
					              RootLink.GuiButtonManagerLink
					                      .rocketmanSelectObjEnemyP, 
					              RootLink.GuiButtonManagerLink
					                      .rocketmanSelectObjEnemyL, 
					              true);
						RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjEnemyGUIon = false ;
					}
			if( RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSatMineGUIon )
					{
						RootLink.GuiButtonManagerLink
							.turnOffOnePage(RootLink.
					              GuiButtonManagerLink.Pages, 
					              false,
					              RootLink.GuiButtonManagerLink
					                      .rocketmanSelectObjUtilityP, 
					              RootLink.GuiButtonManagerLink
					                      .rocketmanSelectObjUtilityL, 
					              true);
						RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjSatMineGUIon = false ;
					}
			if( RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjBoxGUIon )
					{
						RootLink.GuiButtonManagerLink
							.turnOffOnePage(RootLink.
					              GuiButtonManagerLink.Pages, 
					              false,
					              RootLink.GuiButtonManagerLink
					                      .rocketmanSelectObjMineBoxP, 
					              RootLink.GuiButtonManagerLink
					                      .rocketmanSelectObjMineBoxL, 
					              true);
						RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjBoxGUIon = false ;
					}
	}
	
		/// <summary>
		/// Closes the robot's selection page if it is open.
		/// </summary>
		private void ResetPlayerSelectGUI( )
		{
			if( RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjPlayerGUIon )
			{
						RootLink.GuiButtonManagerLink
							.turnOffOnePage( RootLink.
					              GuiButtonManagerLink.Pages, 
					              false,
					              RootLink.GuiButtonManagerLink
					                      .rocketmanSelectObjPlayerP, 
					              RootLink.GuiButtonManagerLink
					                      .rocketmanSelectObjPlayerL, 
					              true );
						RootLink.GuiButtonManagerLink
						    .bRocketManSelectObjPlayerGUIon = false ;
			}
		}
		
		/// <summary>
		/// Item being dragged around its planet. GetSelectedMovObj sets it together with
		/// bGotMovingObject, and ResetMoveObj clears it on release.
		/// </summary>
		public BSCollisionNSetup sMoveObj ;
		
		/// <summary>
		/// bGotMovingObject means a drag is in progress; the other two mark an item or robot
		/// selection. An item selection and a robot selection never coexist after a pick.
		/// </summary>
		public bool bGotMovingObject ,
			bGotSelectedObject ,
			bGotSelectedRobot ;

		private GameObject gCheckHitObj ;

		private string sCheckHitObjNm ;

		/// <summary>
		/// bOnceCheckToggle makes the pick run once per touch: it is set on the first touching
		/// frame and cleared when the touch ends. bToggleHitNothing records that a touch began
		/// without picking a present, pickup or selectable item; SelectCameraShootMove uses it up
		/// as the tap that can start a ring or aiming.
		/// </summary>
		private bool bToggleHitNothing ,
			bOnceCheckToggle ;
		/// <summary>
		/// Handles the start of each touch by finding the closest object under it and acting on its
		/// name. A present is opened into its item at its own position; a pickup pays out; a robot
		/// becomes the selection in place of any item; any other selectable item becomes the
		/// selection, and movable ones also start a drag. Anything else, or nothing at all, marks
		/// the touch as empty space.
		/// </summary>
		private void GetSelectedMovObj()
		{	
			///////////////////////////////////////////////////
			///            FINGERS INPUTS                 /////   
			if( ! RootLink.InputControlMgrLink.isTouchingScreen && 
				bOnceCheckToggle)
			{ 
				// Touch released, so the next touch may pick again.
				bOnceCheckToggle = ! bOnceCheckToggle ;
			}
			
			if( RootLink.InputControlMgrLink.isTouchingScreen && 
				! bOnceCheckToggle )
			{
				// Set on the first frame of a touch, so later frames of the same touch skip the
				// pick.
				bOnceCheckToggle = ! bOnceCheckToggle ;

			// Uses the camera manager's screen-to-world lookup with the main camera.
			gCheckHitObj = RootLink.CameraMgrLink
				.GetClosestGToFromScreenToWorld( RootLink.CameraMgrLink.cMyCam) ;
			if( gCheckHitObj )
			{
				sCheckHitObjNm = gCheckHitObj.name ;
				// Presents are matched by exact object name and take priority over every other
				// kind.
				if( sCheckHitObjNm == MyF.sPresentNthNm)
				{
					// do present action 
					PresentTemp = gCheckHitObj.
						GetComponent<BSCollisionNSetup>() ;
					PresentItem(PresentTemp.iPresentType,
				               	PresentTemp.tMyTran.
				               	position) ;
					RootLink.PlaySoundSourceLink
						.ForcePlay(RootLink.PlaySoundSourceLink
                          			   	 .m_aPresentOpen);
					CreateEffectAtPosition( PresentTemp.
					                       	ThisAnimatedObjectLink
					                       	.tMyTran.position,
		                       				lShatterSmallBlueExplosionPool,
		                       				1, 
		                       				false, 
		                       				2);
					PresentTemp.
						ThisAnimatedObjectLink.
						DoDeactivateAnimatedObjectItem() ;
				}
				else
				if( MyF.isPickUpItemNm(sCheckHitObjNm )) // if pickup item
				{ // if this is a pickup item
					// MyF.m_gModableBSObject is used as shared scratch for the hit item's script.
					MyF.m_gModableBSObject = gCheckHitObj.
						GetComponent<BSCollisionNSetup>() ;
					doPickupItem( MyF.m_gModableBSObject ) ;
				}
				else
					if( MyF.isSelectableItemNm(sCheckHitObjNm) )
				{ 
					// this is a selectable item

					sSelectedRoBot = gCheckHitObj.GetComponent<PlayerS>() ;
					// A PlayerS component marks the robot; selecting it drops any item selection.
					if( sSelectedRoBot )
					{ // if this is the player robot
						if( bGotSelectedObject )
						{
							bGotSelectedObject = ! bGotSelectedObject ;
						}
						if( ! bGotSelectedRobot )
						{
							bGotSelectedRobot = ! bGotSelectedRobot ;
						}


					}
					else
					{
						MyF.m_gModableBSObject = gCheckHitObj.
							GetComponent<BSCollisionNSetup>() ;
						if( MyF.m_gModableBSObject )
						{ // if this is a selectable object
							// An item already flagged bisSelectItem is not picked again, so
							// tapping the current selection leaves it as it is.
							if( !MyF.m_gModableBSObject.bisSelectItem)
							{
								sSelectedObj = MyF.m_gModableBSObject ;
								if( ! bGotSelectedObject )
								{
									bGotSelectedObject = 
									   ! bGotSelectedObject ;
								}

								if( bGotSelectedRobot  )
								{
									bGotSelectedRobot = ! bGotSelectedRobot ;
								}
							}
						}
						// The drag check is separate from selection, so a movable item starts a
						// drag even when it is already selected.
						if( MyF.isMoveObjNm(sCheckHitObjNm) )
						{ // if this is an object that can
							// be moved ring at a planet
							sMoveObj = gCheckHitObj.GetComponent<BSCollisionNSetup>() ;
							if( sMoveObj )
							{ // if this is a movable object
								if( ! sMoveObj.bisMoveItem)
								{
									sMoveObj.bisMoveItem = ! sMoveObj.bisMoveItem ;
									if( ! bGotMovingObject )
									{
										bGotMovingObject = ! bGotMovingObject ;
									}
								}
							}
						}
					}
				}
				else
				if( ! bToggleHitNothing )
				{
					bToggleHitNothing = ! bToggleHitNothing ;
				}
				// Cleared so no stale hit object carries over to the next touch.
				gCheckHitObj = null ;
			}
			else
				if( ! bToggleHitNothing )
			{
				// A touch on empty space also counts as a tap for the ring logic.
				bToggleHitNothing = ! bToggleHitNothing ;
			}
		  }// CHECK BOX BLOCK +++++++++++++++++++++++++++++++++++
	}
		
		/// <summary>
		/// Pays out a pickup by its name, in play state only: iron, gold and diamond use their
		/// configured values and anything else 50. It then bursts and deactivates the pickup in
		/// every state. MyF.m_fModableINT serves as scratch for the amount.
		/// </summary>
		public void doPickupItem(BSCollisionNSetup sItem)
		{
			if( MyF.iGameState == MyF.iPlayState )
			{
				RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aAddPoint);
				// The pickup's AnimatedObject name, not the hit object's name, chooses the value.
				switch(sItem.ThisAnimatedObjectLink.sTranName ) 
				{
					case MyF.sIronBarNm:
						MyF.m_fModableINT = TowerDefenceVariables.iIronPickupValue ;
						
						break ;
					case MyF.sGoldBarNm:
						MyF.m_fModableINT = TowerDefenceVariables.iGoldPickupValue ;
						
						break ;
					case MyF.sDiamondBarNm:
						MyF.m_fModableINT = TowerDefenceVariables.iDiamondPickupValue ;
						
						break ;
					default:

						MyF.m_fModableINT = 50 ;
		
						break ;
				}
				// Paid through GivePlayerCredits so the popup and pulse appear.
				GivePlayerCredits(MyF.m_fModableINT);
			}
			// The burst and removal happen in every state, so menu pickups vanish without pay.
			CreateEffectAtPosition( sItem.tMyTran.position,
		                       		lShatterSmallBlueExplosionPool,
		                       		1, 
		                       		false, 
		                       		2);
			sItem.ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem() ;
		}
		
		/// <summary>
		/// Adds iValue to the credits, shows it as a yellow popup at the credit text and pulses
		/// that text green. Pickups, sales, wave interest and the test grant all pay through here.
		/// </summary>
		public void GivePlayerCredits( int iValue  )
		{
			// No upper limit is applied here.
			RootLink.GameManagerLink.iPlayerCredits += iValue ;
			RootLink.
				CameraMgrLink.
				CanvasTextPopUp(RootLink.GuiButtonManagerLink.
					gasTextAloneText11.tMyRectTran.position,
					Color.yellow,
					1,
					TowerDefenceVariables.sCreditsBigCText+ iValue,
					0,
					-60,
					false);
			RootLink.GuiButtonManagerLink
				.CallDoColorPulseCo(RootLink.
				                    GuiButtonManagerLink.
				                    gasTextAloneText11,Color.green);
			RootLink.GuiButtonManagerLink
					.CallDoPulseCo(RootLink.
					               GuiButtonManagerLink.
					               gasTextAloneText11,TowerDefenceVariables.fTextPulseValueBig);
		}
		
		/// <summary>
		/// Turns a present id into its item at vSpawn. Ground sentry ids map in id order to Sentry
		/// types 0-11, satellite sentries to SentrySat types 0-5 and 8-11, and box and girder to
		/// building types 0 and 1. The shield ignores vSpawn and is placed on the planets. Unknown
		/// ids do nothing.
		/// </summary>
		private void PresentItem( int itype , Vector3 vSpawn )
		{ // player gun types
			switch(itype)
			{
				case TowerDefenceVariables.iRobotID:  // rocket man robot boy
					// if player is not create yet..
					if( ! bRobotCreated )
					{
						// The robot comes from the shared pool; bRobotCreated blocks a second
						// robot until CleanScene clears it.
						gRocketMAnPlayerMod = RootLink.PoolingMangerLink.
							CreateItemNRtn(MyF.sRocketManNm, 
					           			   m_gPlayerPrefab) ;
						if( gRocketMAnPlayerMod )
						{
							RocketManScriptLink = gRocketMAnPlayerMod.
								GetComponent<PlayerS>() ;
							RocketManScriptLink.tMyTran.position = 
								vSpawn ;
							// bRobotCreated turns on the robot's per-frame updates in doUpdate and
							// doFixedUpdate.
							bRobotCreated =!bRobotCreated ;
							if( ! bBoughtRobot )
							{
								bBoughtRobot =!bBoughtRobot ;
							}
						}
					}
				break ;
				case TowerDefenceVariables.iSentryMissileID:
					Sentry(0, vSpawn);
				break ;
				case TowerDefenceVariables.iSentryLazerID:
					Sentry(1, vSpawn);
				break ;
				case TowerDefenceVariables.iSentryPlazmaID:
					Sentry(2, vSpawn);
				break ;
				case TowerDefenceVariables.iSentryMissile3ID:
					Sentry(3, vSpawn);
				break ;
				case TowerDefenceVariables.iSentryLazer3ID:
					Sentry(4, vSpawn);
				break ;
				case TowerDefenceVariables.iSentryPlazma3ID:
					Sentry(5, vSpawn);
				break ;
				case TowerDefenceVariables.iSatSentryMissileID:
					SentrySat(0, vSpawn);
				break ;
				case TowerDefenceVariables.iSatSentryLazerID:
					SentrySat(1, vSpawn);
				break ;
				case TowerDefenceVariables.iSatSentryPlazmaID:
					SentrySat(2, vSpawn);
				break ;
				case TowerDefenceVariables.iSatSentryMissile3ID:
					SentrySat(3, vSpawn);
				break ;
				case TowerDefenceVariables.iSatSentryLazer3ID:
					SentrySat(4, vSpawn);
				break ;
				case TowerDefenceVariables.iSatSentryPlazma3ID:
					SentrySat(5, vSpawn);
				break ;
				case TowerDefenceVariables.iBoxID:
					MakeBuilding(0, vSpawn);
				break ;
				case TowerDefenceVariables.iMineID:
					CreateMine(vSpawn);
				break ;
				case TowerDefenceVariables.iSateliteID:
					SataliteDetect(vSpawn);
				break ;
				case TowerDefenceVariables.iSentrySlowerID:
					Sentry(6, vSpawn);
				break ;
				case TowerDefenceVariables.iSentryOrbitID:
					Sentry(7, vSpawn);
				break ;
				case TowerDefenceVariables.iSentryBeamID:
					Sentry(8, vSpawn);
				break ;
				case TowerDefenceVariables.iSentryHomingID:
					Sentry(9, vSpawn);
				break ;
				
				case TowerDefenceVariables.iSentryBeam3ID:
					Sentry(10, vSpawn);
				break ;
				case TowerDefenceVariables.iSentryHoming3ID:
					Sentry(11, vSpawn);
				break ;
				
				case TowerDefenceVariables.iSatSentryBeamID:
					SentrySat(8, vSpawn);
				break ;
				case TowerDefenceVariables.iSatSentryHomingID:
					SentrySat(9, vSpawn);
				break ;
				case TowerDefenceVariables.iSatSentryBeam3ID:
					SentrySat(10, vSpawn);
				break ;
				case TowerDefenceVariables.iSatSentryHoming3ID:
					SentrySat(11, vSpawn);
				break ;
				
				case TowerDefenceVariables.iShieldID:
					// The shield ignores the present's position and is placed on each linked
					// planet.
					CreateShield();
				break ;
				

				case TowerDefenceVariables.iGirderID:
					MakeBuilding(1, vSpawn);
				break ;
				default:
					break;
			}
		}

		/// <summary>
		/// Ends a drag when the touch is released. An item held in orbit with gravity on keeps its
		/// new distance as fStartGravityDist, rounded to the nearest unit but never below
		/// MyF.fMinOrbitDist, so 17.6 becomes 18. The planet's ring then goes back to the planet's
		/// own fGravityDistance. Items without both orbit and gravity are stopped instead.
		/// </summary>
		private void ResetMoveObj()
		{ // respawn move object   

			if( ! RootLink.InputControlMgrLink.isTouchingScreen && bGotMovingObject )
			{ // let go of mouse button release move obj

				// The distance update needs the AnimatedObject link; without it, the drag still
				// ends below.
				if( sMoveObj.ThisAnimatedObjectLink )
				{	  // if gravity is on
					if(sMoveObj.ThisAnimatedObjectLink.bKeepInOrbit &&
					   sMoveObj.ThisAnimatedObjectLink.bGravity )
					{
						MyF.m_fModableFloat = Vector3.Distance(sMoveObj.
						ThisAnimatedObjectLink.tMyTran.position,
                        sMoveObj.ThisAnimatedObjectLink.sPlanetOn.tMyTran.position) ;

						if( MyF.m_fModableFloat >= MyF.fMinOrbitDist )
						{ // make gravity dist stretch over 14
							sMoveObj.ThisAnimatedObjectLink.fStartGravityDist = 
								Mathf.Round(MyF.m_fModableFloat) ;
						}
						else
						{ // set gravity dist to 14
							sMoveObj.ThisAnimatedObjectLink.fStartGravityDist = MyF.fMinOrbitDist ;
						}

						MyF.
						UpdateLineRendererFunc(sMoveObj.
						                       ThisAnimatedObjectLink.sPlanetOn.
						                      	   bscollLink.lrGravityRing,
						                       sMoveObj.ThisAnimatedObjectLink.sPlanetOn.fGravityDistance,MyF.iLineSegmentNum);
					}
					else
					{
						// Items not kept in orbit by gravity are stopped where they were released.
						sMoveObj.ThisAnimatedObjectLink.StopMovement() ;
					}
				}
				// The flag was true to get here, so flipping it clears it.
				bGotMovingObject = ! bGotMovingObject ;
				sMoveObj.bisMoveItem = false ;
				sMoveObj = null ;
			}
		}
		
		/// <summary>
		/// While dragging, redraws the current planet's gravity ring at the item's rounded
		/// distance, floored at MyF.fMinOrbitDist, as a preview. With more than one planet, every
		/// other object named MyF.sPlanetNm gets its ring redrawn at its own fGravityDistance, so
		/// only the item's own planet shows the preview.
		/// </summary>
		private void doMoveOrbitLine()
		{
			if(sMoveObj.ThisAnimatedObjectLink.bKeepInOrbit &&
			   sMoveObj.ThisAnimatedObjectLink.bGravity )
			{ // if this thing is on a planet
				//  reset planet orbit line.
				MyF.m_fModableFloat = Vector3.Distance( sMoveObj.
				ThisAnimatedObjectLink.sPlanetOn.tMyTran.position , 
		        sMoveObj.ThisAnimatedObjectLink.tMyTran.position) ;
				if( MyF.m_fModableFloat >= MyF.fMinOrbitDist )
				{ // make gravity dist stretch over 14
					MyF.m_fModableFloat =
						Mathf.Round(MyF.m_fModableFloat) ;
				}
				else
				{ // set gravity dist to 14
					MyF.m_fModableFloat = MyF.fMinOrbitDist ;
				}

				MyF.
					UpdateLineRendererFunc(
				             sMoveObj.ThisAnimatedObjectLink.
					         sPlanetOn.bscollLink.lrGravityRing,
				             MyF.m_fModableFloat,
					         MyF.iLineSegmentNum);

				// reset other orbit lines when one item is attached
				// to differnt planet
				if(RootLink.AnimateSpaceItems.
				   m_lPlanets.Count>1)
				{
					for(int i = 0 ;
					    i < RootLink.AnimateSpaceItems.
						m_lPlanets.Count ; i++ )
					{ // foreach planet in the list


						// Skips null entries, objects not named as planets, and the planet the
						// item is on.
						if( RootLink.AnimateSpaceItems.
						   m_lPlanets[i] &&
						   RootLink.AnimateSpaceItems.
						   m_lPlanets[i].name ==MyF.sPlanetNm &&
						   RootLink.AnimateSpaceItems.
						   m_lPlanets[i] != sMoveObj.
						   ThisAnimatedObjectLink.sPlanetOn)
						{ // get line renderer for orbit size

							MyF.
							UpdateLineRendererFunc(RootLink.AnimateSpaceItems.
							                       m_lPlanets[i].bscollLink.lrGravityRing,
							                       RootLink.AnimateSpaceItems.
							                       m_lPlanets[i].fGravityDistance,
							                       MyF.iLineSegmentNum);
						}
					}
				}
			}
		}

		/// <summary>
		/// Per-frame control of the current selection, skipped while paused. A drag moves the item
		/// on a circle just inside its planet's atmosphere for sentry guns, or its gravity range
		/// otherwise, and keeps the camera on it. Without a drag, a tap on empty space starts a
		/// robot ring, or manual aiming for a friendly item that is not an enemy and not a beam or
		/// homing type. Active modes then run while the touch is held and end on release.
		/// </summary>
		private void SelectCameraShootMove()
		{ // Mine Select Ship Stuff ---------------
			if( ! RootLink.isTogglePaused() )
			{
			if( bGotMovingObject )
			{ // move shooting obj
				// Dragging happens only while the item's planet is alive; otherwise the frame does
				// nothing.
				if( sMoveObj.bIsActivePlanetAlive )
				{ // if this planet is alive
					sMoveObj.TurnOffBeems() ;
					RootLink.CameraMgrLink.TurnCameraOff();
					RootLink.CameraMgrLink.KeepCameraOnTarget(sMoveObj.tMyTran.position,TowerDefenceVariables.fSpeedOnTargetMove);
					// move object 
					if( sMoveObj.ThisAnimatedObjectLink.bGravity )
					{ // if has gravity
						// Velocity is zeroed so physics does not fight the drag.
						sMoveObj.ThisAnimatedObjectLink.rMyRig2D.velocity = 
							Vector2.zero ;
						if( sMoveObj.ThisAnimatedObjectLink
						    .sTranName == MyF.sSentryGunNm )
						{
							// Sentry guns stay one unit inside the atmosphere; everything else
							// stays one unit inside the gravity range.
							RootLink.CameraMgrLink.
								MoveObjWithTouchMouseCircle(
											sMoveObj.ThisAnimatedObjectLink.tMyTran , 
							                sMoveObj.ThisAnimatedObjectLink.sPlanetOn.tMyTran.position, 
							                sMoveObj.ThisAnimatedObjectLink.sPlanetOn.fAtmosphereDistance-1 ,
				                     		2 );
						}
						else
						{
							RootLink.CameraMgrLink.
								MoveObjWithTouchMouseCircle(
										sMoveObj.ThisAnimatedObjectLink.tMyTran , 
		                                sMoveObj.ThisAnimatedObjectLink.sPlanetOn.tMyTran.position, 
		                                sMoveObj.ThisAnimatedObjectLink.sPlanetOn.fGravityDistance-1 ,
		                     			2 );
				
						}
						
					}
					doMoveOrbitLine() ;
				}
			}
			else
			{
			// The robot is handled before items, so an item is never aimed while the robot is
			// selected.
			if( bGotSelectedRobot )
			{ // if got selected object , shoot/move game object
				if( ! bRobotShootToggle &&  ! bRobotMoveToggle )
				{ // this is the ring on/off switch
					RootLink.CameraMgrLink.TurnCameraOn();
					if(RootLink.InputControlMgrLink.isTouchingScreen &&
					   ! RootLink.InputControlMgrLink.isTouchingScreenBtn &&
					   bToggleHitNothing  )
					{ // if press and release has been made 
							// The empty-space tap is used up here, so one tap starts at most one
							// ring.
							bToggleHitNothing =! bToggleHitNothing ;
							if( MyF.bOnPC )
							{
								// On PC the mouse position is used; on touch devices the first
								// finger.
								fFingerDistFromPlayer = 
									Vector3.Distance(sSelectedRoBot.tMyTran.position,
														RootLink.CameraMgrLink
					                                 		.cMyCam.ScreenToWorldPoint(
												                RootLink.
																InputControlMgrLink.vMousePos));
							}
							else
							{ // if flat surface
								fFingerDistFromPlayer = 
									Vector3.Distance(sSelectedRoBot.tMyTran.position ,
													RootLink.CameraMgrLink
					                                 		.cMyCam.
															ScreenToWorldPoint(
											                RootLink.InputControlMgrLink.
															FingersPos[0]));
							}
							// The shoot ring is tested first, so a tap inside both radii shoots.
							// With fShootRing 3 and fMoveRing 6, a tap 2 units away shoots, 4
							// units away moves, and 7 units away does nothing.
							if( fFingerDistFromPlayer < sSelectedRoBot.fShootRing )
							{ // if finger press and release is 
								// in the shooting ring sphere..
								if( ! bRobotShootToggle )
								{
									bRobotShootToggle = ! bRobotShootToggle ;
								}
								// Force The Ring To Pulsate
								sSelectedRoBot.sRingShoot.vStartScale =
									MyF.vFullScale ;
								sSelectedRoBot.sRingShoot.pulseSpeed = 
									TowerDefenceVariables.fRingPulseValue;
								sSelectedRoBot.sRingShoot.bIncrementPulseObj = true ;
							}
							else
								if( fFingerDistFromPlayer < sSelectedRoBot.fMoveRing )
							{ // if finger press and release is 
								// in the moving  ring sphere..
								if( ! bRobotMoveToggle )
								{
									bRobotMoveToggle = ! bRobotMoveToggle ;
								}
								// make the Ring Pulse
								sSelectedRoBot.sRingMove.vStartScale = 
									MyF.vFullScale ;
								sSelectedRoBot.sRingMove.pulseSpeed = 
									TowerDefenceVariables.fRingPulseValue ;
								sSelectedRoBot.sRingMove.bIncrementPulseObj = true ;
								
							}
					} // this is the end if the touching screen
				}
				else
				{
					RootLink.CameraMgrLink.TurnCameraOff();
				}
			}
			else
				if( bGotSelectedObject )
			{ // if got selected object , shoot/move game object
				// Item aiming is offered only when the robot is not selected.
				if( ! bSelectedObjShootToggle )
				{ // this is the ring on/off switch
					RootLink.CameraMgrLink.TurnCameraOn();
					// Beam and homing items and enemies cannot be aimed by hand.
					if(RootLink.InputControlMgrLink.isTouchingScreen 
					   && ! RootLink.InputControlMgrLink.isTouchingScreenBtn &&
					    sSelectedObj.iProjectileType != TowerDefenceVariables.iBeamProjType &&
							   sSelectedObj.iProjectileType != TowerDefenceVariables.iHomingProjType &&
							   ! sSelectedObj.bisEnemyItem && 
					   bToggleHitNothing  )
					{ // if press and release has been made 
							bToggleHitNothing =! bToggleHitNothing ;
						if( MyF.bOnPC )
						{

							fFingerDistFromPlayer = 
								Vector3.Distance(sSelectedObj.tMyTran.position,
									             RootLink.CameraMgrLink.cMyCam
					                                 	.ScreenToWorldPoint(
											             RootLink.InputControlMgrLink
												         	.vMousePos));

						}
						else
						{ // if flat surface
							fFingerDistFromPlayer = 
								Vector3.Distance(sSelectedObj.tMyTran.position,
													RootLink.CameraMgrLink
					                                 		.cMyCam.
															ScreenToWorldPoint(
											                RootLink.InputControlMgrLink.
															FingersPos[0]));
						}
						// Only a tap within the item's own fShootingDistance starts aiming.
						if( fFingerDistFromPlayer < 
							sSelectedObj.fShootingDistance )
						{ // if finger press and release is 
							// in the shooting distance from obj..
							if( ! bSelectedObjShootToggle )
							{
								bSelectedObjShootToggle = ! bSelectedObjShootToggle ;
							}
						}
					} // this is the end if the touching screen
				}
				else
				{
					RootLink.CameraMgrLink.TurnCameraOff();
				}
			}
			else
			{
				RootLink.CameraMgrLink.TurnCameraOn();
			}
				
				// Aiming runs only while an item is selected and the touch is held; otherwise the
				// mode ends.
				if( bSelectedObjShootToggle )
				{
					// The aim point is stored for ManualShootSelectedItem before the direction is
					// checked.
					if( bGotSelectedObject && 
						RootLink.InputControlMgrLink.isTouchingScreen )
					{
						if( MyF.bOnPC )
						{
							vScreanToWorldPoint = RootLink.CameraMgrLink
									.cMyCam.ScreenToWorldPoint(
									                    		RootLink.
					                       					InputControlMgrLink.
					                       					vMousePos);
							sStatePLayer = RootLink.CameraMgrLink.CheckDirectionWithSetTran(
				                                           sSelectedObj.tMyTran.position,
				                                           RootLink.CameraMgrLink.
					                       					cMyCam.ScreenToWorldPoint(
									                    		RootLink.
					                       					InputControlMgrLink.
					                       					vMousePos),
				                                           sSelectedObj.tMyTran);
						}
						else
						{
							vScreanToWorldPoint = RootLink.CameraMgrLink
									.cMyCam.ScreenToWorldPoint(RootLink.
					                                          InputControlMgrLink.
					                                          FingersPos[0]);
							sStatePLayer = RootLink.CameraMgrLink.CheckDirectionWithSetTran(
				                        sSelectedObj.tMyTran.position,
				                        RootLink.CameraMgrLink.cMyCam.ScreenToWorldPoint(
					                                RootLink.InputControlMgrLink.FingersPos[0]),
				                        sSelectedObj.tMyTran);
						}
						switch( sStatePLayer )
						{
							case "Up":
								ManualShootSelectedItem() ; 
							break ;
							case "Right":
								ManualShootSelectedItem() ; 
							break ;
							case "Left":
								ManualShootSelectedItem() ; 
							break ;
							case "Down":
								bSelectedObjShootToggle = ! bSelectedObjShootToggle ;
							break ;
						}
						
					}
					else
					{
						// Releasing the touch, or losing the selection, ends aiming.
						bSelectedObjShootToggle = ! bSelectedObjShootToggle ;
					}
				}
			
			// The move ring drives the robot only while the touch is held.
			if( bGotSelectedRobot && 
				bRobotMoveToggle )
			{
				if( RootLink.InputControlMgrLink.isTouchingScreen  )
				{
					// The camera follows the robot while it is being moved.
					RootLink.CameraMgrLink.KeepCameraOnTarget(sSelectedRoBot.tMyTran.position,TowerDefenceVariables.fSpeedOnTargetMove);
					if( MyF.bOnPC )
					{
							sStatePLayer = RootLink.CameraMgrLink.CheckDirectionWithSetTran(
				                        sSelectedRoBot.tMyTran.position,
				                        RootLink.CameraMgrLink.cMyCam.ScreenToWorldPoint(
						                             RootLink.InputControlMgrLink.vMousePos),
				                        sSelectedRoBot.tMyTran);
						}
						else
						{
							sStatePLayer = RootLink.CameraMgrLink.CheckDirectionWithSetTran(
				                        sSelectedRoBot.tMyTran.position,
				                        RootLink.CameraMgrLink.cMyCam.ScreenToWorldPoint(
				                                RootLink.InputControlMgrLink.FingersPos[0]),
				                        sSelectedRoBot.tMyTran);
						}



					// In the air, each direction sets its own action flag. On a planet, every
					// direction sets bDoUpAction, and the heading comes from fAngleOfRotation, the
					// z angle toward the touch.
					if( sSelectedRoBot.bOnPlanetInAir )
					{
						switch( sStatePLayer )
						{
						case "Up":
							sSelectedRoBot.bDoUpAction = true;
							break ;
						case "Down":
							sSelectedRoBot.bDoDownAction = true ;
							break ;
						case "Right":
							sSelectedRoBot.bDoRightAction = true ;
							break ;
						case "Left":
							sSelectedRoBot.bDoLeftAction = true ; 
							break ;
						}
					}
					else
					{ // if player is not in air , move lookat rotation 
						switch( sStatePLayer )
						{ // need turn and go to direction
						case "Up":
							sSelectedRoBot.bDoUpAction = true ;
							break ;
						case "Down":
							sSelectedRoBot.bDoUpAction = true ;
							break ;
						case "Right":
							sSelectedRoBot.bDoUpAction = true ;
							break ;
						case "Left":
							sSelectedRoBot.bDoUpAction = true ; 
							break ;
						}
						if( MyF.bOnPC )
						{ // for player rotation
							// On PC the raw offset to the mouse is passed; on touch devices the
							// normalized offset to the finger.
							sSelectedRoBot.fAngleOfRotation = 
							    MyF.LookatDir(RootLink.CameraMgrLink.cMyCam.ScreenToWorldPoint(
						RootLink.InputControlMgrLink.vMousePos) -
				                    sSelectedRoBot.tMyTran.position ,
		                            -Vector3.forward).eulerAngles.z ;
						}
						else
						{ // for player full surface
							sSelectedRoBot.fAngleOfRotation = 
							    MyF.LookatDir((RootLink.CameraMgrLink.cMyCam.ScreenToWorldPoint(
						RootLink.InputControlMgrLink.
						FingersPos[0])-
				                    sSelectedRoBot.tMyTran.position).normalized ,
		                            -Vector3.forward).eulerAngles.z ;
						}
					}
				}
				else
				{ // if stop moving the dude, let go of the mouse button
					// On release, the move ring stops pulsing, its scale is restored and the mode
					// ends.
					sSelectedRoBot.sRingMove.bIncrementPulseObj = false ;
					sSelectedRoBot.sRingMove.tMyTran.localScale =
						MyF.vFullScale ;
					bRobotMoveToggle = ! bRobotMoveToggle ;
				}
			}
			
			// While the shoot ring is active and the touch held, the robot fires every frame.
			if( bGotSelectedRobot && 
				bRobotShootToggle )
			{
				if( RootLink.InputControlMgrLink.isTouchingScreen  )
				{

					// Called each frame of the hold; how often shots actually come out is left to
					// ShootWeapon.
					sSelectedRoBot.ShootWeapon() ;
						
				}
				else
				{ // if stop shooting, let go of the mouse button
					// On release, the shoot ring stops pulsing and the mode ends.
					sSelectedRoBot.sRingShoot.bIncrementPulseObj = false ;
					sSelectedRoBot.sRingShoot.tMyTran.localScale =
						MyF.vFullScale ;
					bRobotShootToggle = ! bRobotShootToggle ;
				}
			}
			}
			}
		}// end of the Camera Select / rotate function -------
		/// <summary>
		/// World point of the aiming touch, written just before ManualShootSelectedItem reads it.
		/// </summary>
		private Vector3 vScreanToWorldPoint ;

		/// <summary>
		/// Fires the selected item's projectile at the aim point, from gun 1 alone or from guns 1,
		/// 2 and 3 when its third gun object is active, with the item's own projectile type, launch
		/// force and damage.
		/// </summary>
		private void ManualShootSelectedItem()
		{
			// The third gun being active is the only test for the three-gun volley.
			if(sSelectedObj.gGun3.activeSelf)
			{
				sSelectedObj.ManualShoot(vScreanToWorldPoint , 
				                         1,
				                         sSelectedObj.iProjectileType,
				                         sSelectedObj.fProjectileLaunchForce,
				                         sSelectedObj.iWeaponDamage) ;
				sSelectedObj.ManualShoot(vScreanToWorldPoint , 
				                         2,
				                         sSelectedObj.iProjectileType,
				                         sSelectedObj.fProjectileLaunchForce,
				                         sSelectedObj.iWeaponDamage) ;
				sSelectedObj.ManualShoot(vScreanToWorldPoint , 
				                         3,
				                         sSelectedObj.iProjectileType,
				                         sSelectedObj.fProjectileLaunchForce,
				                         sSelectedObj.iWeaponDamage) ;
			}
			else
			{
				sSelectedObj.ManualShoot(vScreanToWorldPoint , 
				                         1,
				                         sSelectedObj.iProjectileType,
				                         sSelectedObj.fProjectileLaunchForce,
				                         sSelectedObj.iWeaponDamage) ;
			}
		}
		
		/// <summary>
		/// Returns true when the credits cover the cost, ties included: 100 credits can pay a
		/// 100-credit price.
		/// </summary>
		public bool DoCostCheck( int cost )
		{
			// A cost of zero or less always passes.
			if( cost <= RootLink.GameManagerLink.iPlayerCredits )
			{
				return true ;
			}
			return false ;
		}
		
		/// <summary>
		/// Takes the cost from the credits without any check, so callers run DoCostCheck first. It
		/// also adds the cost to the spend total for the results page and flashes the credit text
		/// red.
		/// </summary>
		public void BuyItem( int cost )
		{
			RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aBuyItem);
			RootLink.GuiButtonManagerLink
				.CallDoColorPulseCo(RootLink.
				                    GuiButtonManagerLink.
				                    gasTextAloneText11,Color.red);
			RootLink.GuiButtonManagerLink
					.CallDoPulseCo(RootLink.
					               GuiButtonManagerLink.
					               gasTextAloneText11,TowerDefenceVariables.fTextPulseValueSmall);
			// Credits and the spend counter change after the sound and pulses have started.
			RootLink.GameManagerLink.iPlayerCredits -= cost ;
			RootLink.GuiButtonManagerLink.
				iCountCreditsSpent+= cost ;
		}
		
		/// <summary>
		/// Sells the item last shown as selected, if its name marks a friendly item: it lowers the
		/// friendly item count, pays iSellCost and returns the item to the pool. The selection is
		/// dropped later, when ItemSelectGuiSetup finds the object inactive while a selection page
		/// is open.
		/// </summary>
		public void SellItemSelected()
		{
			if( sNewSelectedObj )
			{
				// Enemies and other non-friendly selections cannot be sold.
				if( MyF.isFriendItemNm(sNewSelectedObj.ThisAnimatedObjectLink.sTranName ) )
				{
					RootLink.GuiButtonManagerLink.iFriendItemAmount-- ;
					GivePlayerCredits(sNewSelectedObj.iSellCost) ;
					CreateEffectAtPosition( sNewSelectedObj.ThisAnimatedObjectLink.tMyTran.position,
		                             lShatterSmallBlueExplosionPool,
		                             1, 
		                             false, 
		                             2) ;
					sNewSelectedObj.ThisAnimatedObjectLink
						.DoDeactivateAnimatedObjectItem() ;
				}
			}
			
		}
		
		/// <summary>
		/// Repairs the selection. A robot whose health is not 100 goes back to 100 for 100 credits.
		/// A friendly item whose health differs from iStartHealth is restored for iRepairCost. When
		/// credits fall short, it plays an error, closes in-game GUIs and shows the no-credits
		/// text, which doUpdate closes on any key.
		/// </summary>
		public void FixItemSelected()
		{
			if( bGotSelectedRobot )
			{
				// Any health other than 100 counts, above as well as below.
				if( sSelectedRoBot.iHealth != 100 )
				{
					if( DoCostCheck(100) )
					{ 
						RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aRepairItem);
						BuyItem(100);
						// Health is restored only after the cost has been taken.
						sSelectedRoBot.iHealth = 100;
					}
					else
					{
						RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aError);
						TurnoffInGameGUIs();
						RootLink.GuiButtonManagerLink
							.bRocketManTextNoCreditsGUIon = true;
					}
				}
			}
			else
			{ // if player is not selected and is a friendly item
				if( bGotSelectedObject )
				{
					if( MyF.isFriendItemNm(sNewSelectedObj.ThisAnimatedObjectLink
					                       .sTranName ) )
					{
						// Items already at their start health are not charged.
						if( sNewSelectedObj.iItemHealth != 
						    sNewSelectedObj.iStartHealth)
						{
							if( DoCostCheck(sNewSelectedObj.iRepairCost ) )
							{
								RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aRepairItem);
								BuyItem(sNewSelectedObj.iRepairCost);
								sNewSelectedObj.
									iItemHealth = sNewSelectedObj.
									iStartHealth;
							}
							else
							{
								RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aError);
								TurnoffInGameGUIs();
								RootLink.GuiButtonManagerLink
									.bRocketManTextNoCreditsGUIon = true;
							}
						}
					}
				}
			}
			
			
		}

		/// <summary>
		/// Upgrades while the grade is below its limit. The robot goes through UpgradeGun. A
		/// friendly item gets its grade raised by one, a fresh ItemSetupOnCreate and
		/// SelectItemSetup, and then health set to the iStartHealth left after that setup. At the
		/// limit only the error sound plays; short of credits, the no-credits text also shows.
		/// </summary>
		public void UpgradeItemSelected()
		{
			if( bGotSelectedRobot )
			{
				// The robot's gun script holds both the current grade and the limit.
				if( sSelectedRoBot.sGunLink.iWeaponGrade < sSelectedRoBot.sGunLink.iUpgradeAmount )
				{
					if( DoCostCheck(sSelectedRoBot.sGunLink.iUpgradeCost) )
					{
						BuyItem( sSelectedRoBot.sGunLink.iUpgradeCost) ;
						sSelectedRoBot.UpgradeGun();
						RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aBuyItem);

						RootLink.CameraMgrLink.
							CanvasTextPopUp(sSelectedRoBot.tMyTran.position,
								           	Color.green,
							               	1,
							               	"Update\n" + (sSelectedRoBot.sGunLink.iWeaponGrade),
							               	0,
							               	0,
							               	true);
						RootLink.SceneManagerLink.
							CreateEffectAtPosition( sSelectedRoBot.tMyTran.position,
		                              			    RootLink.SceneManagerLink.
													lShatterSmallBlueExplosionPool,
		                             				1, 
		                             				false, 
		                             				2) ;
					}
					else
					{
						RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aError);
						TurnoffInGameGUIs();
						RootLink.GuiButtonManagerLink
							.bRocketManTextNoCreditsGUIon = true;
					}
					
				}
				else
				{
						RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aError);
				}
			}
			else
			{ // if player is not selected and is a friendly item
				if( bGotSelectedObject )
				{
					if( MyF.isFriendItemNm(sNewSelectedObj.ThisAnimatedObjectLink.sTranName ) )
					{
						if( sNewSelectedObj.iWeaponGrade 
						    < sNewSelectedObj.iUpgradeAmount )
						{
							if( DoCostCheck(sNewSelectedObj.iUpgradeCost) )
							{
								BuyItem( sNewSelectedObj.iUpgradeCost );
								// An item at grade 1 becomes 2, and the popup below reads Update
								// followed by 2.
								sNewSelectedObj.iWeaponGrade++ ;
								sNewSelectedObj.ItemSetupOnCreate() ;
								sNewSelectedObj.SelectItemSetup();
								// Health is read after the re-setup, so the refill uses the start
								// health that setup leaves.
								sNewSelectedObj.iItemHealth = 
									sNewSelectedObj.iStartHealth ;
								RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aBuyItem);
								RootLink.CameraMgrLink.
						   CanvasTextPopUp(sNewSelectedObj.tMyTran.position,
								           Color.green,
							               1,
							               "Update\n" + (sNewSelectedObj.
							             iWeaponGrade),
							               0,
							               0,
							               true);
								RootLink.SceneManagerLink.
							CreateEffectAtPosition( sNewSelectedObj.tMyTran.position,
		                              			    RootLink.SceneManagerLink.
													lShatterSmallBlueExplosionPool,
		                             				1, 
		                             				false, 
		                             				2) ;
							}
							else
							{
								RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aError);
								TurnoffInGameGUIs();
								RootLink.GuiButtonManagerLink
									.bRocketManTextNoCreditsGUIon = true;
							}
							
						}
						else
						{
							RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aError);
						}
					}
				}
			}
			
		}
		/// GAMEPLAY FUNCTIONS  END .. -//-
		public void DoGameOverSquence(float wait)
		{
			// The sequence runs as a coroutine so the explosion and end page can wait for the end
			// animation.
			StartCoroutine(WaitForEndAnim(wait)) ;
		}
		
		/// <summary>
		/// Closes all pages at once, waits the given seconds, then pushes bodies within 60 units of
		/// the camera, hands death processing to the game manager, stops the sound source's
		/// coroutines, switches to the end-menu theme and shows the end-level page. That page also
		/// ends any active robot ring in doLateUpdate.
		/// </summary>
		private IEnumerator WaitForEndAnim(float wait)
		{
						RootLink.GuiButtonManagerLink.
				turnOffAllPages(RootLink.
					GuiButtonManagerLink.Pages, 
					false,
					RootLink.isTogglePaused());
			// Pages close before the wait; everything else happens after it.
			yield return new WaitForSeconds(wait) ;
			// Explosion force and mass come from TowerDefenceVariables, applied around the camera.
			MyF.AddExplosionForceManyBodiesChangeMass(RootLink.CameraMgrLink.
					                       tCamTransform.position,
					                       60,
					                       TowerDefenceVariables.fPlanetExplosionForce,
					                       TowerDefenceVariables.fPlanetExplosionMass);
			RootLink.GameManagerLink.
				ProcessPlayerDeath();
			// Sound coroutines are stopped before the end theme is merged in.
			RootLink.PlaySoundSourceLink.StopAllCoroutines();
			RootLink.PlaySoundSourceLink.MergeThemeSounds(RootLink.PlaySoundSourceLink.m_aEndMenuTheme);
			RootLink.GuiButtonManagerLink.
			bRocketManEndLevelGUIon = true ;					
		}
		/// <summary>
		/// Starts the delayed new-planet sequence.
		/// </summary>
		public void callnewPlanet(  )
		{
			StartCoroutine(WaitForNewPlanet()) ;
		}
		
		/// <summary>
		/// After 1.5 seconds, pushes bodies near the camera. In the menu it then resets camera and
		/// wave state, turns auto waves back on after that reset, and places a fresh planet in slot
		/// 1. In play state only the push happens.
		/// </summary>
		private IEnumerator WaitForNewPlanet()
		{
			yield return new WaitForSeconds(1.5f);

	
			MyF.AddExplosionForceManyBodiesChangeMass(RootLink.CameraMgrLink.
					                       tCamTransform.position,
					                       60,
					                       TowerDefenceVariables.fPlanetExplosionForce,
					                       TowerDefenceVariables.fPlanetExplosionMass);
			// Only the menu gets a new planet here.
			if( MyF.iGameState == MyF.iMenuState )
			{
			// reset the camera 
				ResetCameraAndWaves();
			// turn on auto play
				bAutoWaveToggle = true ;
			// The planet goes in slot 1, the same place as the menu scene's first planet.
			GameObject ItemMod1 = RootLink.PoolingMangerLink.
				CreateItemNRtn(MyF.sPlanetNm,
					           m_gPlanetPrefab);
			if( ItemMod1 )
			{
				bsPlanetLink = ItemMod1.
					GetComponent<BSCollisionNSetup>() ;
				bsPlanetLink.SetAliveNPos(vPlanet1StartPos);
			}
			}
		}
			/// <summary>
			/// Mines and both satellite kinds get clockwise orbit and the minimum orbit distance
			/// before SetAliveNPos and ItemSetupOnCreate. Like every creator below, they use the
			/// shared scratch fields gNewItemMod and sPW and null them afterwards.
			/// </summary>
			private void CreateMine( Vector3 vSpawn )
			{
				gNewItemMod = RootLink.PoolingMangerLink.
					CreateItemNRtn(MyF.sMineSatNm, MinePrefab) ;
				if( gNewItemMod )
				{
					sPW = gNewItemMod.GetComponent<BSCollisionNSetup>() ;
					sPW.ThisAnimatedObjectLink.bOrbitClockwize = true ;
					// Orbit settings go on before the item is made alive.
					sPW.ThisAnimatedObjectLink.fStartGravityDist = MyF.fMinOrbitDist ;
					sPW.SetAliveNPos(vSpawn);
					sPW.ItemSetupOnCreate();
				}
				gNewItemMod = null ;
				sPW = null ;
			}
			
			/// <summary>
			/// Satellite sentry: the same orbit settings as the mine, plus a sentry type.
			/// </summary>
			private void SentrySat( int type , Vector3 vSpawn )
			{
				gNewItemMod = RootLink.PoolingMangerLink.
					CreateItemNRtn(MyF.sSentrySatNm, SentrySatPrefab) ;
				if( gNewItemMod )
				{
					sPW = gNewItemMod.GetComponent<BSCollisionNSetup>() ;
					sPW.ThisAnimatedObjectLink.bOrbitClockwize = true ;
					sPW.ThisAnimatedObjectLink.fStartGravityDist = MyF.fMinOrbitDist ;
					// PresentItem passes types 0-5 and 8-11 here.
					sPW.iSentryTypeId = type ;
					sPW.SetAliveNPos(vSpawn);
					sPW.ItemSetupOnCreate();
				}
				gNewItemMod = null ;
				sPW = null ;
			}
			
			/// <summary>
			/// Ground sentry: only the type is set. Types 0-11 follow PresentItem's mapping, and
			/// the menu scene places types 0, 1, 2, 4, 6, 7, 8 and 9.
			/// </summary>
			private void Sentry( int type , Vector3 vSpawn )
			{ 
				gNewItemMod = RootLink.PoolingMangerLink.
					CreateItemNRtn(MyF.sSentryGunNm, SentryPrefab) ;
				if( gNewItemMod )
				{
					sPW = gNewItemMod.GetComponent<BSCollisionNSetup>() ;
					// The type must be in place before ItemSetupOnCreate reads the item's setup.
					sPW.iSentryTypeId = type ;
					sPW.SetAliveNPos(vSpawn);
					sPW.ItemSetupOnCreate();
				}
				gNewItemMod = null ;
				sPW = null ;
			}
			
			/// <summary>
			/// Standing sentry, built like the ground sentry from its own prefab and pool name.
			/// </summary>
			private void StandingSentry( int type , Vector3 vSpawn )
			{
				gNewItemMod = RootLink.PoolingMangerLink.
					CreateItemNRtn(MyF.sStandingSentryGunNm, 
					               StandingSentryPrefab) ;
				if( gNewItemMod )
				{
					sPW = gNewItemMod.GetComponent<BSCollisionNSetup>() ;
					sPW.iSentryTypeId = type ;
					sPW.SetAliveNPos(vSpawn);
					sPW.ItemSetupOnCreate();
				}
				gNewItemMod = null ;
				sPW = null ;
			}
			
			/// <summary>
			/// Detection satellite: orbit settings only, no type.
			/// </summary>
			private void SataliteDetect( Vector3 vSpawn )
			{
				gNewItemMod = RootLink.PoolingMangerLink.
					CreateItemNRtn(MyF.sSatComNm, SatalitePrefab) ;
				if( gNewItemMod )
				{
					sPW = gNewItemMod.GetComponent<BSCollisionNSetup>() ;
					sPW.ThisAnimatedObjectLink.bOrbitClockwize = true ;
					sPW.ThisAnimatedObjectLink.fStartGravityDist = MyF.fMinOrbitDist ;
					sPW.SetAliveNPos(vSpawn);
					sPW.ItemSetupOnCreate();
				}
				gNewItemMod = null ;
				sPW = null ;
			}
			
			/// <summary>
			/// Building type 0 is the box and 1 the girder, as PresentItem passes them.
			/// </summary>
			private void MakeBuilding( int type , Vector3 vSpawn )
			{
				gNewItemMod = RootLink.PoolingMangerLink.
					CreateItemNRtn(MyF.sBoxNm, BoxPrefab) ;
				if( gNewItemMod )
				{
					sPW = gNewItemMod.GetComponent<BSCollisionNSetup>() ;
					// One box prefab serves both building types; the type field tells them apart.
					sPW.iBuildingTypeId = type ;
					sPW.SetAliveNPos(vSpawn);
					sPW.ItemSetupOnCreate();
				}
				gNewItemMod = null ;
				sPW = null ;
			}
			
			/// <summary>
			/// Places one shield per planet link still set, centred on that planet's slot position
			/// (vPlanet1StartPos and so on).
			/// </summary>
			private void CreateShield()
			{
				if( bsPlanetLink )
				{ // Null Check
					gNewItemMod = RootLink.PoolingMangerLink.
						CreateItemNRtn(MyF.sShieldWeaponNm,gShieldPrefab) ;
					if( gNewItemMod )
					{
						sPW = gNewItemMod.GetComponent<BSCollisionNSetup>() ;
						// The shield goes on the slot position, not a position read from the
						// planet.
						sPW.SetAliveNPos(vPlanet1StartPos);
						sPW.ItemSetupOnCreate();
					}
				}
				if( bsPlanet2Link )
				{ // Null Check
					gNewItemMod = RootLink.PoolingMangerLink.
						CreateItemNRtn(MyF.sShieldWeaponNm,gShieldPrefab) ;
					if( gNewItemMod )
					{
						sPW = gNewItemMod.GetComponent<BSCollisionNSetup>() ;
						sPW.SetAliveNPos(vPlanet2StartPos);
						sPW.ItemSetupOnCreate();
					}
				}
				if( bsPlanet3Link )
				{ // Null Check
					gNewItemMod = RootLink.PoolingMangerLink.
						CreateItemNRtn(MyF.sShieldWeaponNm,gShieldPrefab) ;
					if( gNewItemMod )
					{
						sPW = gNewItemMod.GetComponent<BSCollisionNSetup>() ;
						sPW.SetAliveNPos(vPlanet3StartPos);
						sPW.ItemSetupOnCreate();
					}
				}
				gNewItemMod = null ;
				sPW = null ;
			}

		public bool CoundDownTrigger ;
		
		/// <summary>
		/// Set when the countdown should end now, either by reaching zero or by CallEnemyTest. The
		/// countdown coroutine then starts the play wave and clears the flag.
		/// </summary>
		public bool bToggleCountDownDie ;
		/// <summary>
		/// Seconds part of the countdown as two digits, such as 07. CallEnemyTest reads it to tell
		/// whether a countdown is showing.
		/// </summary>
		public string sDisplayCountDownString ;
		
		/// <summary>
		/// minute and second are split out of the remaining time on each frame.
		/// </summary>
		private int minute, second ;
		private const string 
				sStringFormatTwoDidgets = "00";
		
		/// <summary>
		/// Starts a countdown coroutine. doUpdate calls it once per cleared wave because it clears
		/// bDonewaves in the same step.
		/// </summary>
		public void CallCountDown(int iTimeSecs)
		{
			StartCoroutine(CountDownTimerSetCo( iTimeSecs )) ;
		}
		
		/// <summary>
		/// Seconds left. CountDownTimerSetCo overwrites it at start and sets it to 0 on exit.
		/// </summary>
		public float fAmountToGoDown = 1000 ; 
		
		/// <summary>
		/// Counts down by frame time. At zero, or when bToggleCountDownDie is set, it switches the
		/// time-warp buttons to texture 1, changes the music to the wave start and danger theme,
		/// and starts play wave type 0. If every planet goes first, it ends and sets bDonewaves
		/// instead.
		/// </summary>
		private IEnumerator CountDownTimerSetCo( int iCountDownAmount )
		{
			// Cleared at start so an earlier early-end request does not end this countdown at
			// once.
			bToggleCountDownDie = false ;
			fAmountToGoDown = iCountDownAmount;
			while(true)
			{
				fAmountToGoDown -= Time.deltaTime ;
				// The string shows only the seconds within the minute, so 75.4 seconds left gives
				// minute 1 and second 15, shown as 15.
				minute = Mathf.FloorToInt(fAmountToGoDown / 60);
				second = Mathf.FloorToInt(fAmountToGoDown - minute * 60); 
				sDisplayCountDownString = second.ToString
					(sStringFormatTwoDidgets) ;
				if( fAmountToGoDown <= 0 )
				{
					bToggleCountDownDie = true ;
				}
				else
				{
					// This runs on every frame while the seconds read 6, starting the wave-wait
					// sound and stopping the game theme each time.
					if( second == 6 )
					{
						RootLink.PlaySoundSourceLink.cLPlay(
							RootLink.PlaySoundSourceLink.m_aWaveWait);
						RootLink.PlaySoundSourceLink.LStop(
							RootLink.PlaySoundSourceLink.m_aGameTheme);
					}
					yield return new WaitForSeconds(0);	
				}
				// Checked on every pass; losing all planets reopens the gate without starting a
				// wave.
				if( RootLink.AnimateSpaceItems.m_lPlanets.Count == 0 )
				{
					fAmountToGoDown = 0;
					bDonewaves = true ;
					break ;
				}
				if( bToggleCountDownDie )
				{
					// At zero the loop does not yield before reaching here, so the wave starts on
					// that same pass.
					for(int i = 0 ; i<RootLink.
					    GuiButtonManagerLink.
					    BSTimeWarpBtns.Length;i++ )
					{ // turn on the other texture for time warp btns
						RootLink.GuiButtonManagerLink.
						BSTimeWarpBtns[i].GetComponent<AddGuiButton>().
						    ToggleOtherTextures(1);
					}
					RootLink.PlaySoundSourceLink.ForceStop(
						RootLink.PlaySoundSourceLink.m_aWaveWait);
					RootLink.PlaySoundSourceLink.ForceStop(
						RootLink.PlaySoundSourceLink.m_aGameTheme);
					RootLink.PlaySoundSourceLink.ForcePlay(
						RootLink.PlaySoundSourceLink.m_aWaveStart);
					RootLink.PlaySoundSourceLink.LMergeSounds(
						RootLink.PlaySoundSourceLink.m_aWaveStart,
						RootLink.PlaySoundSourceLink.m_aDangerTheme);
					
					// The flag was true here, so flipping clears it before the wave request.
					bToggleCountDownDie = ! bToggleCountDownDie ;
					CallWaveSequenceType(0);
					fAmountToGoDown = 0 ;
					break ;
				}
			}
			yield return null ;
		}
		
		/// <summary>
		/// bRobotCreated gates the robot's per-frame updates and a second robot present;
		/// bBoughtRobot records that a robot was bought. CleanScene clears both.
		/// </summary>
		public bool bRobotCreated ,
			bBoughtRobot ;
		
		/// <summary>
		/// Scratch holders shared by the creation helpers and nulled after each use.
		/// </summary>
		private GameObject gNewItemMod ;

		private AnimatedObject ao ;

		private BSCollisionNSetup sPW ;

		/// <summary>
		/// Builds the menu background. It clears the scene, starts the menu theme, puts a planet in
		/// slot 1, resets camera and waves, enables auto waves, and places eight sentries on the
		/// present ring. ResetCameraAndWaves runs before the sentries because in menu state it
		/// recomputes the spawn points they use.
		/// </summary>
		public void SetupMenuBKScene()
		{
			// CleanScene sets menu state, which ResetCameraAndWaves relies on below.
			CleanScene() ;
			RootLink.PlaySoundSourceLink.
				MergeThemeSounds(RootLink.PlaySoundSourceLink.
				                 m_aMenuTheme);
				// The menu planet comes from the same shared pool as play planets.
				UnityEngine.GameObject ItemMod = RootLink.PoolingMangerLink.
					CreateItemNRtn(MyF.sPlanetNm,
					           m_gPlanetPrefab);
			if( ItemMod )
			{
				bsPlanetLink = ItemMod.
					GetComponent<BSCollisionNSetup>() ;
				bsPlanetLink.SetAliveNPos(vPlanet1StartPos);
			}
			// The reset turns auto waves off, so they are turned back on after it.
			ResetCameraAndWaves();
			// turn on auto play
			bAutoWaveToggle = true ;
			// Sentry types 0, 1, 2, 4, 6, 7, 8 and 9 on present points 1 to 8, clockwise from the
			// top.
			Sentry(0, tPSpawnPos1);
			Sentry(1, tPSpawnPos2);
			Sentry(2, tPSpawnPos3);
			Sentry(4, tPSpawnPos4);
			Sentry(6, tPSpawnPos5);
			Sentry(7, tPSpawnPos6);
			Sentry(8, tPSpawnPos7);
			Sentry(9, tPSpawnPos8);
		}
		
		/// <summary>
		/// Gives the camera a black background, the ortho limits and the menu reset size, and
		/// places it at the play or menu centre. In the menu it also recomputes spawn points around
		/// CameraMenuPos with no ring widening; a play scene has already done that itself. Wave
		/// state then returns to the start: no active generators, bDonewaves true, auto waves off,
		/// wave 0, iLastWave -1 and nothing pending.
		/// </summary>
		private void ResetCameraAndWaves()
		{
			// Background, limits and size are reset the same way in both states.
			RootLink.CameraMgrLink.cMyCam.backgroundColor = Color.black ;
			RootLink.
				CameraMgrLink.
				fOrthoMIN = TowerDefenceVariables.fOrthMin ;
			RootLink.
				CameraMgrLink.
				fOrthoMAX = TowerDefenceVariables.fOrthMax ;
			RootLink.
				CameraMgrLink.
				SetOrthoSize(TowerDefenceVariables.fOrthMenuResetPos) ;
			// Only the camera position depends on the state.
			if( MyF.iGameState == MyF.iPlayState )
			{ // if game state
				RootLink.
				CameraMgrLink.
				SetCameraPos(CameraPlayPos);
			}
			else
			{
				RootLink.
					CameraMgrLink.
					SetCameraPos(CameraMenuPos);
				// Menu spawn rings use the base radii: 40 and 33 outer, 18 and 13 inner, 7 and 6
				// for presents.
				UpdateSpawnPoints( CameraMenuPos ,
				                  0 ,0  ) ;
			}
			// CleanScene stops the generator coroutines before they can count themselves down, so
			// the count is forced to 0 here.
			iWavesCountActive = 0 ;
			bDonewaves = true ;
			
			// set wave to still 
			bAutoWaveToggle = false ;
			iWaveCount  =  0 ;
			iLastWave  = -1 ;
			bWaveWaitToggle = false ;
			
		}
		/// <summary>
		/// Resets to an empty menu-state scene. It stops this object's coroutines (waves,
		/// countdown, presents and logo screens) and the sound source's, unpauses, leaves slow
		/// motion, returns every pooled object, forgets the planets, and zeroes credits and the
		/// results counters.
		/// </summary>
		private void CleanScene()
		{ // clean scene
			// Stopping every coroutine also stops any wave or countdown running at that moment.
			StopAllCoroutines() ;
			RootLink.PlaySoundSourceLink
				.StopAllCoroutines() ;
			// Menu state is set here; CreateGoodPlanetPlayScene switches to play only after
			// placing planets.
			MyF.iGameState = MyF.iMenuState ;
			RootLink.ResetPause();
			// InitiateSlowMoYo is called only while bisSlowYo is set.
			if(RootLink.bisSlowYo)
			{ // if currently in slow mo
				RootLink.InitiateSlowMoYo() ;
			}
			// Every pooled object, including the robot, goes back to its pool before the flags
			// below are cleared.
			RootLink.PoolingMangerLink.
				DeactivateAllPool() ;
			// The robot (or its present) went back to the pool, so a new game may buy one again.
			bRobotCreated = false ;
			bBoughtRobot = false ;
			bsPlanetLink = null ;
			bsPlanet2Link = null ;
			bsPlanet3Link = null ;
			// turn on light and reset credit amount
			RootLink.CameraMgrLink
				.gDirectionalLight.SetActive(true) ;
			// Credits go to zero; a play scene sets its starting credits afterward.
			RootLink.GameManagerLink
				.iPlayerCredits = 0 ;
			// reset the items gui number 
			RootLink.GuiButtonManagerLink.
				iFriendItemAmount = 0 ;
			// reset the results page
			RootLink.GuiButtonManagerLink
				.iCountItemsPurchased = 0 ;
			RootLink.GuiButtonManagerLink
				.iCountCreditsSpent = 0 ;
			RootLink.GuiButtonManagerLink
				.iCountDamageDelt = 0 ;
			RootLink.GuiButtonManagerLink
				.iCountEnemiesStopped = 0 ;
			RootLink.GuiButtonManagerLink
				.iCountDamageTaken = 0 ;
			RootLink.GuiButtonManagerLink
				.iCountFriendlyItemsDestroyed = 0 ;
		}
		
		/// <summary>
		/// Places all 24 spawn points around middle at z 0. Outer enemy points sit 40 units out on
		/// the axes and 33 on each axis at the diagonals, about 46.7 away; inner points 18 and 13,
		/// about 18.4; present points 7 and 6, about 8.5. iOuterModSize widens the outer ring.
		/// iInnerModSize widens both the inner ring and the present ring, so 10 moves the inner
		/// axis points to 28.
		/// </summary>
		void UpdateSpawnPoints( Vector3 middle , int iInnerModSize , 
		                       int iOuterModSize)
		{
			/////////////// enemy fighters
			tSpawnPos1 = new Vector3(middle.x , 
									 middle.y+(iEOutterSpawnDist + 
							                   iOuterModSize) , 
									 0 ) ;
			tSpawnPos5 = new Vector3(middle.x , 
						 middle.y-(iEOutterSpawnDist +
				                   iOuterModSize) , 
						  0 ) ;
			tSpawnPos3 = new Vector3(middle.x+(iEOutterSpawnDist + 
			                                   iOuterModSize), 
						             middle.y ,
					                 0 ) ;
			tSpawnPos7 = new Vector3(middle.x-(iEOutterSpawnDist + 
			                                       iOuterModSize), 
				         middle.y ,
					     0 ) ;
			tSpawnPos2 = new Vector3(middle.x+(iEInnerSpawnDist + 
			                                   iOuterModSize), 
					                 middle.y+(iEInnerSpawnDist + 
				                               iOuterModSize), 
					                 0 );
			tSpawnPos6 = new Vector3(middle.x-(iEInnerSpawnDist + 
			                                       iOuterModSize), 
					                 middle.y-(iEInnerSpawnDist + 
			                                           iOuterModSize) ,
					                 0 );
			tSpawnPos8 = new Vector3(middle.x-(iEInnerSpawnDist + 
			                                        iOuterModSize), 
					                 middle.y+(iEInnerSpawnDist + 
			                                           iOuterModSize),
					                 0 );
			tSpawnPos4 = new Vector3(middle.x+(iEInnerSpawnDist + 
			                                   iOuterModSize), 
						             middle.y-(iEInnerSpawnDist + 
					                 		   iOuterModSize) ,
					                 0 );
			
			
				/////only for walking planet moving 
			tSpawnPos9 = new Vector3(middle.x , 
							middle.y+(iEOutterSpawnDist2+
					                  iInnerModSize) , 
							0 ) ;
			tSpawnPos13 = new Vector3(middle.x , 
							middle.y-(iEOutterSpawnDist2+
					                  iInnerModSize) , 
							0 ) ;
			tSpawnPos11 = new Vector3(middle.x+(iEOutterSpawnDist2+
			                                    iInnerModSize), 
				         middle.y,
					     0 ) ;
			tSpawnPos15 = new Vector3(middle.x-(iEOutterSpawnDist2+
			                                    iInnerModSize), 
				         				middle.y,
					     0 ) ;
			tSpawnPos10 = new Vector3(middle.x+(iEInnerSpawnDist2+
			                                    iInnerModSize), 
					             middle.y+(iEInnerSpawnDist2+
				                           iInnerModSize), 
					             0 );
			tSpawnPos14 = new Vector3(middle.x-(iEInnerSpawnDist2+
			                                    iInnerModSize), 
					             middle.y-(iEInnerSpawnDist2+
			                           iInnerModSize) ,
					             0 );
			tSpawnPos16 = new Vector3(middle.x-(iEInnerSpawnDist2+
			                                    iInnerModSize), 
					             middle.y+(iEInnerSpawnDist2+
			                           		  iInnerModSize),
					             0 );
			tSpawnPos12 = new Vector3(middle.x+(iEInnerSpawnDist2+
			                                    iInnerModSize), 
						             middle.y-(iEInnerSpawnDist2+
					                 		   iInnerModSize) ,
					                 0 );
			tPSpawnPos1 = new Vector3(middle.x , 
									 middle.y+(iPOutterSpawnDist + 
							                   iInnerModSize) , 
									 0 ) ;
			tPSpawnPos5 = new Vector3(middle.x , 
						 middle.y-(iPOutterSpawnDist +
				                   iInnerModSize) , 
						  0 ) ;
			tPSpawnPos3 = new Vector3(middle.x+(iPOutterSpawnDist + 
			                                   iInnerModSize), 
						             middle.y ,
					                 0 ) ;
			tPSpawnPos7 = new Vector3(middle.x-(iPOutterSpawnDist + 
			                                       iInnerModSize), 
				         middle.y ,
					     0 ) ;
			tPSpawnPos2 = new Vector3(middle.x+(iPInnerSpawnDist + 
			                                   iInnerModSize), 
					                 middle.y+(iPInnerSpawnDist+
				                               iInnerModSize), 
					                 0 );
			tPSpawnPos6 = new Vector3(middle.x-(iPInnerSpawnDist + 
			                                       iInnerModSize), 
					                 middle.y-(iPInnerSpawnDist + 
			                                         iInnerModSize) ,
					                 0 );
			tPSpawnPos8 = new Vector3(middle.x-(iPInnerSpawnDist + 
			                                        iInnerModSize), 
					                 middle.y+(iPInnerSpawnDist +
			                                         iInnerModSize),
					                 0 );
			tPSpawnPos4 = new Vector3(middle.x+(iPInnerSpawnDist + 
			                                        iInnerModSize), 
						             middle.y-(iPInnerSpawnDist + 
					                		   iInnerModSize) ,
					                 0 );
		}
		
		/// <summary>
		/// Starts a play game with one, two or three planets in the fixed slots. The camera centres
		/// on middlePos1, 2 or 3, and the inner and present rings are widened by 0, 5 or 10. Other
		/// counts place no planet and keep the previous centre and spawn points. It then enters
		/// play state, sets starting credits after CleanScene zeroed them, resets camera and waves,
		/// changes the music and turns on the play GUI.
		/// </summary>
		public void CreateGoodPlanetPlayScene(int iPlanetAmount)
		{
			CleanScene() ;

			// Each branch places its planets, sets CameraPlayPos and computes spawn points around
			// it.
			if( iPlanetAmount == 1)
			{ // if only start point planet 
				GameObject ItemMod1 = RootLink.PoolingMangerLink.
						CreateItemNRtn(MyF.sPlanetNm,m_gPlanetPrefab);
				if( ItemMod1 )
				{
					bsPlanetLink = ItemMod1.
						GetComponent<BSCollisionNSetup>() ;
					bsPlanetLink.SetAliveNPos(vPlanet1StartPos);
				}
			
			// camera pos 
				CameraPlayPos = middlePos1 ;
				// One planet: base radii around slot 1.
				UpdateSpawnPoints( CameraPlayPos , 0 ,0 ) ;
			}
			else if( iPlanetAmount == 2)
			{ // if 2 item planet 
				GameObject ItemMod1 = RootLink.PoolingMangerLink.
						CreateItemNRtn(MyF.sPlanetNm,m_gPlanetPrefab);
				if( ItemMod1 )
				{
					bsPlanetLink = ItemMod1.
						GetComponent<BSCollisionNSetup>() ;
					bsPlanetLink.SetAliveNPos(vPlanet1StartPos);
				}
				ItemMod1 = RootLink.PoolingMangerLink.
						CreateItemNRtn(MyF.sPlanetNm,m_gPlanetPrefab);
				if( ItemMod1 )
				{
					bsPlanet2Link = ItemMod1.
						GetComponent<BSCollisionNSetup>() ;
					bsPlanet2Link.SetAliveNPos(vPlanet2StartPos);
				}
				
				// camera pos 
				CameraPlayPos = middlePos2 ;
				// With inner widening 5, the inner axis points move to 23 units and the present
				// axis points to 12 from middlePos2.
				UpdateSpawnPoints( CameraPlayPos , 5 ,0 ) ;
			}
			else if( iPlanetAmount == 3)
			{ // if 3 item planet 
				GameObject ItemMod1 = RootLink.PoolingMangerLink.
						CreateItemNRtn(MyF.sPlanetNm,m_gPlanetPrefab);
				if( ItemMod1 )
				{
					bsPlanetLink = ItemMod1.
						GetComponent<BSCollisionNSetup>() ;
					bsPlanetLink.SetAliveNPos(vPlanet1StartPos);
				}
				ItemMod1 = RootLink.PoolingMangerLink.
						CreateItemNRtn(MyF.sPlanetNm,m_gPlanetPrefab);
				if( ItemMod1 )
				{
					bsPlanet2Link = ItemMod1.
						GetComponent<BSCollisionNSetup>() ;
					bsPlanet2Link.SetAliveNPos(vPlanet2StartPos);
				}
				ItemMod1 = RootLink.PoolingMangerLink.
						CreateItemNRtn(MyF.sPlanetNm,m_gPlanetPrefab);
				if( ItemMod1 )
				{
					bsPlanet3Link = ItemMod1.
						GetComponent<BSCollisionNSetup>() ;
					bsPlanet3Link.SetAliveNPos(vPlanet3StartPos);
				}
				// camera pos 
				CameraPlayPos = middlePos3 ;
				// With widening 10, the inner axis points sit 28 units and the present axis points
				// 17 from middlePos3.
				UpdateSpawnPoints( CameraPlayPos , 10,0 ) ;
			}
			

			
			// Play state is set before ResetCameraAndWaves, so the camera goes to CameraPlayPos
			// and the spawn points just computed are kept.
			MyF.iGameState = MyF.iPlayState ;
			// give them money 
			RootLink.GameManagerLink
				.iPlayerCredits = TowerDefenceVariables.iPlayerStartCredits ;
			
			// reset the camera 
			ResetCameraAndWaves();
			
			// reset the audio 
			RootLink.PlaySoundSourceLink
				.ForceStop(RootLink.PlaySoundSourceLink
                          .m_aMenuTheme);
			RootLink.PlaySoundSourceLink
				.ForceStop(RootLink.PlaySoundSourceLink
                          .m_aEndMenuTheme);
			RootLink.PlaySoundSourceLink
				.ForcePlay(RootLink.PlaySoundSourceLink
                          .m_aLoadingLevel);
			
			// The play GUI flag turns on warning bars, selection and input handling in the update
			// methods.
			RootLink.GuiButtonManagerLink.bRocketManPlayGUIon = true ;
		}
		
		// all the logo screens that keep playing 
		//  until nth screen is reached 

		private IEnumerator DoLogoScreenNth( float wait , int Id )
		{
			// turn off all pages before beging
			 RootLink.GuiButtonManagerLink.
				turnOffAllPages(RootLink.
					GuiButtonManagerLink.Pages, 
					true);
			// if first time logo screens
			if( Id == 1 )
			{
				// Id 1 plays the logo theme and shows the first logo page; any other Id plays the
				// shield sound and shows the second.
				RootLink.
					PlaySoundSourceLink.
					cPlay(RootLink.
			              PlaySoundSourceLink.m_aLogoTheme) ;
				RootLink.GuiButtonManagerLink.
					bLogoGUIon = true ;
				
				
			}
			else
			{
				RootLink.
					PlaySoundSourceLink.
					cPlay(RootLink.
			              PlaySoundSourceLink.m_aShield) ;
				RootLink.GuiButtonManagerLink.
					bLogo2GUIon = true ;
				
			}
			// Each screen stays up for the wait passed in, fLogoScreenWait for both.
			yield return new WaitForSeconds(wait);
			RootLink.GuiButtonManagerLink.
				turnOffAllPages(RootLink.
					GuiButtonManagerLink.Pages, 
					true);
			if( Id == 1 )
			{ // start again
				// Logo 1 chains to logo 2 with the same wait.
				StartCoroutine(DoLogoScreenNth(fLogoScreenWait,2)) ;
			}
			else
			{ // set up the menu
				RootLink.GuiButtonManagerLink.
					bRocketManMainMenuGUIon = true ;
				// After logo 2, the main menu page is raised and the menu scene built; CleanScene
				// inside it stops this coroutine too, with nothing left to run.
				SetupMenuBKScene();
			}
		}

}
