/*
 * Forwards Unity's Awake, Start, Update, LateUpdate and FixedUpdate calls to the other managers
 * reached through RootLink, so their setup and per-frame work run in one fixed order. It also
 * handles the end of a run. On player death it grants credit-based achievements, saves the wave
 * score and death count, and unlocks hidden levels. It shows an ad on every fifth death unless the
 * no-ads product flag is stored. Every method reads RootLink, so it must be set before Awake runs.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	[System.NonSerialized]
	public Root RootLink;
	[System.NonSerialized]
	public float fStartLevelTime;
	[System.NonSerialized]
	public int iPlayerCredits;

	public bool bNewHighScore;

	/////////////////////////////////////////////////////////////
	////// Awake is called when the script instance is being loaded.
	private void Awake()
	{
		RootLink.CameraMgrLink.doAwake();
		RootLink.SceneManagerLink.doAwake();
	}

	/////////////////////////////////////////////////////////////
	////// Start is called on the frame when a script is enabled just before any of the Update methods is called the first time.
	private void Start()
	{
		RootLink.PlaySoundSourceLink.doStartSetup();
		RootLink.SavedDataManagerLink.doStartSetup();
		RootLink.InUnityAppPMgrLink.doStartSetup();
		RootLink.GoogleSManagerLink.doStartSetup();

		// Ad setup is skipped entirely when the no-ads product flag is stored as nonzero.
		if ( ZPlayerPrefs.GetInt( RootLink.InUnityAppPMgrLink.sNoAdsProductGID ) == 0 )
		{
			RootLink.AdvertManagerLink.doStartSetup();
		}

		RootLink.GuiButtonManagerLink.doStartSetup();
		RootLink.InputControlMgrLink.doStartSetup();
		RootLink.CameraMgrLink.doStartSetup();
		RootLink.AnimateSpaceItems.doStartSetup();

		MyF.AttatchTransformToTransform( RootLink.tMyTransform, RootLink.CameraMgrLink.tCamTransform );

		RootLink.SceneManagerLink.doStartSetup();
	}

	/////////////////////////////////////////////////////////////
	////// Update is called every frame, if the MonoBehaviour is enabled.
	private void Update()
	{
		RootLink.AnimateSpaceItems.doUpdate();
		RootLink.InputControlMgrLink.doUpdate();
		RootLink.SceneManagerLink.doUpdate();
		RootLink.GuiButtonManagerLink.doUpdate();

		// A reward is paid only while the game is in the play state; otherwise bPayReward stays
		// set and is paid on a later frame in that state.
		if ( MyF.iGameState == MyF.iPlayState && RootLink.AdvertManagerLink.bPayReward )
		{
			// Clearing the flag before paying ensures one reward gives exactly one payout;
			// Random.Range with ints excludes the upper bound, so the amount is 20 to 999.
			RootLink.AdvertManagerLink.bPayReward = !RootLink.AdvertManagerLink.bPayReward;
			RootLink.SceneManagerLink.GivePlayerCredits( Random.Range(20, 1000) );
		}
	}

	/////////////////////////////////////////////////////////////
	////// LateUpdate is called every frame, if the MonoBehaviour is enabled.
	private void LateUpdate()
	{
		RootLink.SceneManagerLink.doLateUpdate();
		RootLink.GuiButtonManagerLink.doLateUpdate();
		RootLink.CameraMgrLink.doLateUpdate();
	}

	/////////////////////////////////////////////////////////////
	////// This function is called every fixed framerate frame, if the MonoBehaviour is enabled.
	private void FixedUpdate()
	{
		RootLink.AnimateSpaceItems.doFixedUpdate();
		RootLink.SceneManagerLink.doFixedUpdate();
	}

	public void ProcessPlayerDeath()
	{
		// Achievements are checked against iPlayerCredits before any score or death data is saved.
		CheckAchievements();

		// bNewHighScore takes whatever SetINTDataIfGreater returns for the wave count reached.
		bNewHighScore = RootLink.SavedDataManagerLink.SetINTDataIfGreater( RootLink.SavedDataManagerLink.ScoreNm,
																		   RootLink.SceneManagerLink.iWaveCount );

		// The count is incremented before the ad check below, so that check includes this death:
		// deaths 5, 10, 15 and so on show an ad.
		RootLink.SavedDataManagerLink.IncrementINTData( RootLink.SavedDataManagerLink.DieCountNm );

		if ( RootLink.SceneManagerLink.iWaveCount >= TowerDefenceVariables.iUnlockExtraLevelsAmount &&
			ZPlayerPrefs.GetInt( RootLink.SavedDataManagerLink.UnlockHiddenLevelNm ) == 0 )
		{
			// Once set to 1, the hidden-level flag is never written again here.
			ZPlayerPrefs.SetInt( RootLink.SavedDataManagerLink.UnlockHiddenLevelNm, 1 );
		}

		// show ad every 5th death
		if ( ZPlayerPrefs.GetInt( RootLink.InUnityAppPMgrLink.sNoAdsProductGID ) == 0 && 
            MyF.CheckValueIsMultipleOF( RootLink.SavedDataManagerLink.GetINTData( RootLink.SavedDataManagerLink.DieCountNm ), 5) )
	    {
			RootLink.AdvertManagerLink.ShowUnityAd();
	    }
	}  

	private void CheckAchievements()
	{
		// Thresholds are strict, so 51 credits passes the bronze and silver checks but not gold.
		// Because of short-circuiting, the saved flag is read first and the service is called only
		// while that flag is 0. The flag is stored only if the unlock returns true, so a failed
		// unlock is retried on a later death.
		if ( iPlayerCredits > 25 && 
			RootLink.SavedDataManagerLink.GetINTData( RootLink.SavedDataManagerLink.BronzeANm ) == 0 &&
			RootLink.GoogleSManagerLink.UnLockAchivement( RootLink.GoogleSManagerLink.Bronze ) )
		{
			RootLink.SavedDataManagerLink.SetINTData( RootLink.SavedDataManagerLink.BronzeANm, 1 );
		}

		if ( iPlayerCredits > 50 && 
			RootLink.SavedDataManagerLink.GetINTData( RootLink.SavedDataManagerLink.SilverANm ) == 0 &&
			RootLink.GoogleSManagerLink.UnLockAchivement( RootLink.GoogleSManagerLink.Silver ) )
		{
			RootLink.SavedDataManagerLink.SetINTData( RootLink.SavedDataManagerLink.SilverANm, 1 );
		}

		if ( iPlayerCredits > 100 && 
			RootLink.SavedDataManagerLink.GetINTData( RootLink.SavedDataManagerLink.GoldANm ) == 0 &&
			RootLink.GoogleSManagerLink.UnLockAchivement( RootLink.GoogleSManagerLink.Gold ) )
		{
			RootLink.SavedDataManagerLink.SetINTData( RootLink.SavedDataManagerLink.GoldANm, 1 );
		}

		if ( iPlayerCredits > 200 && 
			RootLink.SavedDataManagerLink.GetINTData( RootLink.SavedDataManagerLink.PlatinumANm ) == 0 &&
			RootLink.GoogleSManagerLink.UnLockAchivement( RootLink.GoogleSManagerLink.Platinum ) )
		{
			RootLink.SavedDataManagerLink.SetINTData( RootLink.SavedDataManagerLink.PlatinumANm, 1 );
		}

		if ( iPlayerCredits > 500 && 
			RootLink.SavedDataManagerLink.GetINTData( RootLink.SavedDataManagerLink.DiamondANm ) == 0 &&
			RootLink.GoogleSManagerLink.UnLockAchivement( RootLink.GoogleSManagerLink.Diamond ) )
		{
			RootLink.SavedDataManagerLink.SetINTData( RootLink.SavedDataManagerLink.DiamondANm, 1 );
		}
	} 

	// Unlocking the no ad achivement can only be triggered here after making a purchase
	public void CheckNSetNoAdsButtonAchivement()
	{
		// Uses the same pattern as the credit achievements: the unlock call is skipped once the
		// saved flag is set, and the flag is saved only when the unlock succeeds.
		if( RootLink.SavedDataManagerLink.CheckINTDataIfFalse( RootLink.SavedDataManagerLink.NoAdsAchivementNm ) &&
			RootLink.GoogleSManagerLink.UnLockAchivement( RootLink.GoogleSManagerLink.NoAds ) )
		{
			RootLink.SavedDataManagerLink.SetINTData( RootLink.SavedDataManagerLink.NoAdsAchivementNm, 1 );
		}

		// toggle the "no ad" button images
		for ( int i=0; i < RootLink.GuiButtonManagerLink.BSNoAdsBtns.Length ; i++ ) 
		{
			// Runs whether or not the achievement was unlocked, switching each no-ads button to
			// texture index 1.
			RootLink.GuiButtonManagerLink.BSNoAdsBtns[i].GetComponent< AddGuiButton >().ToggleOtherTextures( 1 );
		}
	}
}
