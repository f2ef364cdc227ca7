/*
 * Central sound player. doStartSetup finds child objects by their exact names, stores each child's
 * AudioSource in the matching field and sorts them into ThemeSounds and SFXSounds. Muting a group
 * sets every source in it to volume zero; unmuting writes back the per-sound volumes held in the
 * Vol fields. The toggles judge the current state from the first source of a group. The play,
 * stop, pitch and pan helpers act on whatever AudioSource the caller passes, while the merge and
 * stagger methods start coroutines that poll until one sound ends before starting the next.
 * doStartSetup must run before the mute, toggle and theme-merge calls, because they read the two
 * lists it fills.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlaySoundSource : MonoBehaviour
{
    //child objecs names
    //childsounds
    Transform m_tSoundEngine;
	/// <summary>
	/// Filled by doStartSetup with the logo, menu, game, danger, wave-wait and end-menu sources;
	/// theme muting and MergeThemeSoundsCo walk this list.
	/// </summary>
	public List<AudioSource> ThemeSounds;
	/// <summary>
	/// Filled by doStartSetup with every other named source; the SFX mute, unmute and toggle act on
	/// this list.
	/// </summary>
	public List<AudioSource> SFXSounds;
    //incase settings mutes childsound saved vales here
    const string logoThemeObjNm = "LogoTheme";
    public AudioSource m_aLogoTheme;
    const string menuThemeObjNm = "MenuTheme";
    public AudioSource m_aMenuTheme;
    const string gameThemeObjNm = "GameTheme";
    public AudioSource m_aGameTheme;
    const string dangerThemeObjNm = "DangerTheme";
    public AudioSource m_aDangerTheme;

    const string WaveWaitObjNm = "WaveWait";
    public AudioSource m_aWaveWait;
    const string WaveStartObjNm = "WaveStart";
    public AudioSource m_aWaveStart;
    const string ButtonObjNm = "ButtonClick";
    public AudioSource m_aButton;
    const string MoonWalkObjNm = "MoonWalk";
    public AudioSource m_aMoonWalk;
    const string ThrustObjNm = "Thrust";
    public AudioSource m_aThrust;
    const string RocketObjNm = "Rocket";
    public AudioSource m_aRocket;
    const string ThudObjNm = "Thud";
    public AudioSource m_aThud;
    const string AddPointObjNm = "AddPoint";
    public AudioSource m_aAddPoint;
    const string LazerShootObjNm = "LazerShoot";
    public AudioSource m_aLazerShoot;
    const string MissileShootObjNm = "MissileShoot";
    public AudioSource m_aMissileShoot;
    const string PlazmaShootObjNm = "PlazmaShoot";
    public AudioSource m_aPlazmaShoot;
    const string PlanetCrackObjNm = "PlanetCrack";
    public AudioSource m_aPlanetCrack;
    const string PlanetBangObjNm = "PlanetBang";
    public AudioSource m_aPlanetBang;
    const string ItemBangObjNm = "ItemBang";
    public AudioSource m_aItemBang;
    const string GameOverObjNm = "GameOver";
    public AudioSource m_aGameOver;
    const string LoadingLevelObjNm = "LoadingLevel";
    public AudioSource m_aLoadingLevel;
    const string NextPageObjNm = "NextPage";
    public AudioSource m_aNextPage;
    const string ItemSelectObjNm = "ItemSelect";
    public AudioSource m_aItemSelect;
    const string EnemySelectObjNm = "EnemySelect";
    public AudioSource m_aEnemySelect;
    const string ErrorObjNm = "Error";
    public AudioSource m_aError;
    const string PresentOpenObjNm = "PresentOpen";
    public AudioSource m_aPresentOpen;
    const string RepairItemObjNm = "RepairItem";
    public AudioSource m_aRepairItem;
    const string ShieldObjNm = "Shield";
    public AudioSource m_aShield;
    const string BuyItemObjNm = "BuyItem";
    public AudioSource m_aBuyItem;
    const string ShieldHitObjNm = "ShieldHit";
    public AudioSource m_aShieldHit;
    const string BlackHoleOpenObjNm = "BlackHoleOpen";
    public AudioSource m_aBlackHoleOpen;
    const string BlackHoleSpawnObjNm = "BlackHoleSpawn";
    public AudioSource m_aBlackHoleSpawn;
    const string EndMenuThemeObjNm = "EndMenuTheme";
    public AudioSource m_aEndMenuTheme;
    //backup voumes so antimute knows what it was befor the mute
    //  Theme sounds  Using this method to force default vol re antimute??
    float logoThemeVol = 1f;
    float menuThemeVol = 1f;
    float gameThemeVol = 1f;
    float dangerThemeVol = 1f;

    float WaveWaitVol = 1f;
    float WaveStartVol = 1f;
    float ButtonVol = 1f;
    float MoonWalkVol = 1f;
    float ThrustVol = 1f;
    float RocketVol = 1f;
    float ThudVol = 1f;
    float AddPointVol = 1f;
    float LazerShootVol = 1f;
    float MissileShootVol = 1f;
    float PlazmaShootVol = 1f;
    float PlanetCrackVol = 1f;
    float PlanetBangVol = 1f;
    /// <summary>
    /// ItemBang is the only sound restored to half volume; every other listed sound comes back at
    /// 1.
    /// </summary>
    float ItemBangVol = 0.5f;
    float GameOverVol = 1f;
    float LoadingLevelVol = 1f;
    float NextPageVol = 1f;
    float ItemSelectVol = 1f;
    float EnemySelectVol = 1f;
    float ErrorVol = 1f;
    float PresentOpenVol = 1f;
    float RepairItemVol = 1f;
    float ShieldVol = 1f;
    float BuyItemVol = 1f;
    float ShieldHitVol = 1f;
    float BlackHoleOpenVol = 1f;
    float BlackHoleSpawnVol = 1f;
    float EndMenuThemeVol = 1f;

    /// <summary>
    /// This is not a Unity message, so other code has to call it. Each child whose name matches a
    /// constant fills the matching field, and a child with an unknown name is logged and skipped.
    /// If two children share a name, the later child wins. Calling the method again appends every
    /// source to the lists a second time.
    /// </summary>
    public void doStartSetup()
    {
        m_tSoundEngine = transform;
        for (int i = 0; i < m_tSoundEngine.childCount; i++)
        {
            switch (m_tSoundEngine.GetChild(i).name)
            {
                case logoThemeObjNm:
                    m_aLogoTheme = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case menuThemeObjNm:
                    m_aMenuTheme = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case gameThemeObjNm:
                    m_aGameTheme = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case dangerThemeObjNm:
                    m_aDangerTheme = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case EndMenuThemeObjNm:
                    m_aEndMenuTheme = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case WaveWaitObjNm:
                    m_aWaveWait = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case ButtonObjNm:
                    m_aButton = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case NextPageObjNm:
                    m_aNextPage = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case WaveStartObjNm:
                    m_aWaveStart = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case LoadingLevelObjNm:
                    m_aLoadingLevel = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case GameOverObjNm:
                    m_aGameOver = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case AddPointObjNm:
                    m_aAddPoint = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case MoonWalkObjNm:
                    m_aMoonWalk = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case ThrustObjNm:
                    m_aThrust = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case RocketObjNm:
                    m_aRocket = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case ThudObjNm:
                    m_aThud = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case LazerShootObjNm:
                    m_aLazerShoot = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case PlazmaShootObjNm:
                    m_aPlazmaShoot = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case MissileShootObjNm:
                    m_aMissileShoot = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case PlanetCrackObjNm:
                    m_aPlanetCrack = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case PlanetBangObjNm:
                    m_aPlanetBang = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case ItemBangObjNm:
                    m_aItemBang = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case ItemSelectObjNm:
                    m_aItemSelect = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case EnemySelectObjNm:
                    m_aEnemySelect = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case ErrorObjNm:
                    m_aError = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case PresentOpenObjNm:
                    m_aPresentOpen = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case RepairItemObjNm:
                    m_aRepairItem = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case ShieldObjNm:
                    m_aShield = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case BuyItemObjNm:
                    m_aBuyItem = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case ShieldHitObjNm:
                    m_aShieldHit = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case BlackHoleOpenObjNm:
                    m_aBlackHoleOpen = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                case BlackHoleSpawnObjNm:
                    m_aBlackHoleSpawn = m_tSoundEngine.GetChild(i).GetComponent<AudioSource>();
                    break;
                default:
                    Debug.Log("!!AudioNotFound!!:" + m_tSoundEngine.GetChild(i).name);
                    break;
            }
        }
        // WaveWait is grouped with the themes, so the theme mute toggle covers it and
        // MergeThemeSoundsCo lets it finish like a theme.
        ThemeSounds.Add(m_aLogoTheme);
        ThemeSounds.Add(m_aMenuTheme);
        ThemeSounds.Add(m_aGameTheme);
        ThemeSounds.Add(m_aDangerTheme); 
        ThemeSounds.Add(m_aWaveWait);
        ThemeSounds.Add(m_aEndMenuTheme);
        SFXSounds.Add(m_aButton);
        SFXSounds.Add(m_aNextPage);
        SFXSounds.Add(m_aWaveStart);
        SFXSounds.Add(m_aLoadingLevel);
        SFXSounds.Add(m_aGameOver);
        SFXSounds.Add(m_aAddPoint);
        SFXSounds.Add(m_aMoonWalk);
        SFXSounds.Add(m_aThrust);
        SFXSounds.Add(m_aRocket);
        SFXSounds.Add(m_aThud);
        SFXSounds.Add(m_aLazerShoot);
        SFXSounds.Add(m_aPlazmaShoot);
        SFXSounds.Add(m_aMissileShoot);
        SFXSounds.Add(m_aPlanetCrack);
        SFXSounds.Add(m_aPlanetBang);
        SFXSounds.Add(m_aItemBang);
        SFXSounds.Add(m_aItemSelect);
        SFXSounds.Add(m_aEnemySelect);
        SFXSounds.Add(m_aError);
        SFXSounds.Add(m_aPresentOpen);
        SFXSounds.Add(m_aRepairItem);
        SFXSounds.Add(m_aShield);
        SFXSounds.Add(m_aBuyItem);
        SFXSounds.Add(m_aShieldHit);
        SFXSounds.Add(m_aBlackHoleOpen);
        SFXSounds.Add(m_aBlackHoleSpawn);
        // Both groups are unmuted at once, so every source starts at its stored volume rather than
        // at the volume set in the scene.
        antimuteThemeSounds();
        antimuteSFXSounds();
    }
    //change voume and save current to back up woud be good thing if not all saved vols same
    //woud be eaiser if unity storedAllAudiosrc into certin name/id top level childs dash1='theme', dash2= 'sfx' eg
	private void AntiMuteAll(List<AudioSource> Sounds)
	{
		for (int i =0; i < Sounds.Count; i++)
		{
            // An AudioSource's name is its game object's name, so the same constants that found
            // the children pick the stored volume here. A source with any other name gets volume
            // 1.
            switch (Sounds[i].name)
            {
                case logoThemeObjNm:
                    Sounds[i].volume = logoThemeVol;
                    break;
                case menuThemeObjNm:
                    Sounds[i].volume = menuThemeVol;
                    break;
                case gameThemeObjNm:
                    Sounds[i].volume = gameThemeVol;
                    break;
                case dangerThemeObjNm:
                    Sounds[i].volume = dangerThemeVol;
                    break;
                case WaveWaitObjNm:
                    Sounds[i].volume = WaveWaitVol;
                    break;
                case EndMenuThemeObjNm:
                    Sounds[i].volume = EndMenuThemeVol;
                    break;
                case ButtonObjNm:
                    Sounds[i].volume = ButtonVol;
                    break;
                case NextPageObjNm:
                    Sounds[i].volume = NextPageVol;
                    break;
                case WaveStartObjNm:
                    Sounds[i].volume = WaveStartVol;
                    break;
                case LoadingLevelObjNm:
                    Sounds[i].volume = LoadingLevelVol;
                    break;
                case GameOverObjNm:
                    Sounds[i].volume = GameOverVol;
                    break;
                case AddPointObjNm:
                    Sounds[i].volume = AddPointVol;
                    break;
                case MoonWalkObjNm:
                    Sounds[i].volume = MoonWalkVol;
                    break;
                case ThrustObjNm:
                    Sounds[i].volume = ThrustVol;
                    break;
                case RocketObjNm:
                    Sounds[i].volume = RocketVol;
                    break;
                case ThudObjNm:
                    Sounds[i].volume = ThudVol;
                    break;
                case LazerShootObjNm:
                    Sounds[i].volume = LazerShootVol;
                    break;
                case PlazmaShootObjNm:
                    Sounds[i].volume = PlazmaShootVol;
                    break;
                case MissileShootObjNm:
                    Sounds[i].volume = MissileShootVol;
                    break;
                case PlanetCrackObjNm:
                    Sounds[i].volume = PlanetCrackVol;
                    break;
                case PlanetBangObjNm:
                    Sounds[i].volume = PlanetBangVol;
                    break;
                case ItemBangObjNm:
                    Sounds[i].volume = ItemBangVol;
                    break;
                case ItemSelectObjNm:
                    Sounds[i].volume = ItemSelectVol;
                    break;
                case EnemySelectObjNm:
                    Sounds[i].volume = EnemySelectVol;
                    break;
                case ErrorObjNm:
                    Sounds[i].volume = ErrorVol;
                    break;
                case PresentOpenObjNm:
                    Sounds[i].volume = PresentOpenVol;
                    break;
                case RepairItemObjNm:
                    Sounds[i].volume = RepairItemVol;
                    break;
                case ShieldObjNm:
                    Sounds[i].volume = ShieldVol;
                    break;
                case BuyItemObjNm:
                    Sounds[i].volume = BuyItemVol;
                    break;
                case ShieldHitObjNm:
                    Sounds[i].volume = ShieldHitVol;
                    break;
                case BlackHoleOpenObjNm:
                    Sounds[i].volume = BlackHoleOpenVol;
                    break;
                case BlackHoleSpawnObjNm:
                    Sounds[i].volume = BlackHoleSpawnVol;
                    break;
                default:
                    Sounds[i].volume = 1f;
                    break;
            }
		    
		}
	}
	/// <summary>
	/// Mutes by volume only. The sources keep playing silently, so unmuting makes them audible
	/// where they already are rather than restarting them.
	/// </summary>
	private void MuteAll(List<AudioSource> Sounds)
	{
		for (int i =0; i < Sounds.Count; i++)
		{
			 Sounds[i].volume =0;
		}
	}
	private bool CheckMuteAll(List<AudioSource> Sounds)  // just checks first one, assumes the rest are same
	{
		// A group counts as muted when its first source's volume is exactly zero. If that one
		// source is set to 0 elsewhere, for example with ChangeAudioSVolume, the next toggle
		// unmutes the whole group. The list needs at least one entry.
		if (Sounds[0].volume ==0)
			return true;
		return false;
	}
    //TOGGLEMUTES
    public void ToggleSFXMute()
	{
		// If the group reads as muted, the stored volumes are restored; otherwise every SFX source
		// is set to 0. ToggleThemeMute does the same for ThemeSounds.
		if(checkSFXSoundsMuted())
			antimuteSFXSounds();
		else
			muteSFXSounds();
	}
	public void ToggleThemeMute()
	{
		if(checkThemeSoundsMuted())
			antimuteThemeSounds();
		else
			muteThemeSounds();
	}
	public void muteThemeSounds()
	{
		MuteAll(ThemeSounds);
	}
	public void antimuteThemeSounds()
	{
		AntiMuteAll(ThemeSounds);
	}
	public void muteSFXSounds()
	{
		MuteAll(SFXSounds);
	}
	public void antimuteSFXSounds()
	{
		AntiMuteAll(SFXSounds);
	}
	public bool checkSFXSoundsMuted()
	{
		if(CheckMuteAll(SFXSounds))
			return true;
		return false;
	}
	public bool checkThemeSoundsMuted()
	{
		if(CheckMuteAll(ThemeSounds))
			return true;
		return false;
	}




	public void cPlay(AudioSource aus)
	{
		// The source starts only when it is idle, so calling this every frame does not restart the
		// clip. The loop flag is left as it is.
		if (aus.isPlaying)
			return;
		else
			aus.Play();
	}
	public void cLPlay(AudioSource aus)
	{
		// Like cPlay, but looping is turned on. A source that is already playing keeps its current
		// loop flag.
		if (aus.isPlaying)
			return;
		else
		{
			aus.loop = true;
			aus.Play();
		}
	}
	public void ForcePlay(AudioSource aus)
	{
		// Always restarts the clip from the beginning: a playing source is stopped first and then
		// played again.
		if(aus.isPlaying)
		{
			aus.Stop();
			aus.Play();
		}
		else
		{
			aus.Play();
		}
	}	
	public void ForceLPlay(AudioSource aus)
	{
		// Restarts the clip like ForcePlay and leaves the source looping.
		if(aus.isPlaying)
		{
			aus.Stop();
			aus.loop = true;
			aus.Play();
		}
		else
		{
			aus.loop = true;
			aus.Play();
		}
	}	
	public void ForceStop(AudioSource aus)
	{
		// Loop is cleared before stopping, so a later plain Play runs once. An idle source is left
		// untouched, loop flag included.
		if(aus.isPlaying)
		{
			aus.loop = false;
			aus.Stop();
		}
	}

	public void LStop(AudioSource aus)
	{
		// Playback is not stopped. Only loop is cleared, so the current pass of the clip plays to
		// its end and stops there. An idle source keeps its loop flag.
		if(aus.isPlaying)
		{
			aus.loop = false;
		}
	}
	
	public void ChangeAudioSVolume(AudioSource aus, float volume)
	{
		// Sets one source's volume. This is the same value the group mute writes 0 to and
		// AntiMuteAll overwrites, so a volume set here is replaced on the next unmute.
		if(aus.volume != volume)
			aus.volume = volume;
	}

	public void ChangeAudioLVolume(float volume)
	{
		// Sets the global AudioListener volume. It scales every source and is separate from the
		// per-source volumes the mute methods change.
		if(AudioListener.volume != volume)
			AudioListener.volume = volume;
	}
	public void Stagger2Samples(float fPitch, AudioSource aus, AudioSource aus2)
	{
		// Plays aus at fPitch and, once it has finished, starts aus2 looping at the same pitch. If
		// aus is looping it never stops, so aus2 never starts.
		StartCoroutine(PlaySoundsStaggered(fPitch, aus, aus2));
	}
	private IEnumerator PlaySoundsStaggered(float fPitch, AudioSource aus, AudioSource aus2)
	{
			
		// If aus is already playing it is not restarted. Only its pitch changes, and the wait
		// covers the rest of its current play.
		cPlayTweekedPitch(fPitch,aus);
		while(true)// aus.isPlaying was false on fast laptop evern thought sound clearly came out, used while true did end up working
		{
			
			if (!aus.isPlaying)
			{
				cLPlayTweekedPitch(fPitch, aus2);
				break;
			}
			// Checks again every 0.01 s until aus is idle.
			yield return new WaitForSeconds(.01f);
		}
		yield return null;
	}
    public void TweekPitchWithvalue(float fDefault, float value, AudioSource aus)
	{
		// value is an offset from fDefault. After MyF.round(value, 2), any result from -0.01 to
		// 0.01 inclusive falls in a dead zone that puts pitch back to fDefault. Example: fDefault
		// 1 with value 0.25 gives pitch 1.25, while value 0.01 gives pitch 1.
		value = MyF.round(value,2);
		if (value > .01f || (value < -.01f) )
		{
			if(aus.pitch != value + fDefault)
				aus.pitch = value + fDefault;
		}
		else
		{
			if(aus.pitch != fDefault)
				aus.pitch = fDefault;
		}
			
	}
	public void TweekStereoPanWithvalue(float value, AudioSource aus)
	{
		// Uses the same dead zone as the pitch method, but the value is the pan itself: 0.5 pans
		// to 0.5, and anything from -0.01 to 0.01 centres it at 0.
		value = MyF.round(value,2);
		if (value > .01f || (value < -.01f) )
		{
			if(aus.panStereo != value)
				aus.panStereo = value;
		}
		else
		{
			if(aus.panStereo != 0f)
				aus.panStereo = 0f;
		}
	}
	public void cPlayTweekedPitch(float fPitch, AudioSource aus)
	{
		// The pitch is applied even while the source plays, so it changes the sound in progress.
		// Playback starts only when the source is idle.
		if (aus.pitch != fPitch)
			aus.pitch = fPitch;
		
		if (aus.isPlaying)
			return;
		else
			aus.Play();
		
		
	}
	public void cLPlayTweekedPitch(float fPitch, AudioSource aus)
	{
		// Same as cPlayTweekedPitch, but looping is turned on when the source is started.
		if(aus.pitch != fPitch)
			aus.pitch = fPitch;
		
		if (aus.isPlaying)
			return;
		else    
		{
			aus.loop = true;
			aus.Play();
		}
	}
	
	//MERGE SOND  FUNCTIONS//
	public void MergeThemeSounds(AudioSource aus1)
	{
		StartCoroutine(MergeThemeSoundsCo(aus1));
	}
	private IEnumerator MergeThemeSoundsCo(AudioSource aus1)
	{
		// On each pass, every other theme in ThemeSounds that is still playing has its loop
		// cleared, so it ends after its current pass; aus1 itself is skipped. The check repeats
		// after a zero-second wait until no other theme is playing.
		for (;;) 
		{
			bool bStillPlaying = false;
			for (int i =0; i < ThemeSounds.Count; i ++)
			{
				if (ThemeSounds[i] != aus1 && ThemeSounds[i].isPlaying == true)
				{
					// This only ever sets the flag to true, to record that some other theme is
					// still playing.
					if (bStillPlaying == false)
						bStillPlaying = !bStillPlaying;
					
					if (ThemeSounds[i].loop == true)
						ThemeSounds[i].loop = false;
				}
				
			}
			// aus1 starts looping only when no other theme is playing. If aus1 is already playing,
			// it is set to loop and left playing.
			if (bStillPlaying == false)
			{
				aus1.loop = true;
				if (aus1.isPlaying == false)
					aus1.Play();
				break;
			}
			yield return new WaitForSeconds(0f);
		}
		yield return null;
	}
	
	
	
	
	
	
	
	
	public void LMergeSounds(AudioSource aus1, AudioSource aus2)
	{
		StartCoroutine(LMergeSoundsCo(aus1, aus2));
	}
	private IEnumerator LMergeSoundsCo(AudioSource aus1, AudioSource aus2)
	{
		for (;;) 
		{
			// While aus1 plays, its loop is cleared so that it can end. Once it is idle, aus2 is
			// started looping, which happens at once if aus1 was idle from the start. aus2.Play()
			// is called even when aus2 is already playing.
			if (aus1.isPlaying == true)
			{
				if (aus1.loop == true)
					aus1.loop = false;
			}
			else if (aus1.isPlaying == false)
			{
				aus2.loop = true;
				aus2.Play();
				break;
			}
			
			yield return new WaitForSeconds(0f);
		}
		yield return null;
	}
																									//not loopings
	public void MergeSounds(AudioSource aus1, AudioSource aus2)
	{
		StartCoroutine(MergeSoundsCo(aus1, aus2));
	}
	private IEnumerator MergeSoundsCo(AudioSource aus1, AudioSource aus2)
	{
		for (;;) 
		{
			// Waits for aus1 in the same way as LMergeSoundsCo, but aus2 is then played once with
			// looping off.
			if (aus1.isPlaying == true)
			{
				if (aus1.loop == true)
					aus1.loop = false;
			}
			else if (aus1.isPlaying == false)
			{
				aus2.loop = false;
				aus2.Play();
				break;
			}
			
			yield return new WaitForSeconds(0f);
		}
		yield return null;
	}
}
