/*
 * Drives a 2D sprite object. It caches its name, transform and renderer, pays one credit and plays
 * a sound on its first trigger entry, and slides left each LateUpdate if named Cloud or Bird. It
 * also runs sprite sequences that either loop until stopped or play once and then toggle the
 * object's active state.
 */
using UnityEngine;
using System.Collections;

public class CubeScript : MonoBehaviour {
	
	//other components
	[System.NonSerialized]
	public Transform m_tMyTransform;
	[System.NonSerialized]
	public GameObject gMyGameObj;
	[System.NonSerialized]
	public string sName;
	[System.NonSerialized]
	public SpriteRenderer srLink;
	[System.NonSerialized]
	public GameManager GameMgrLink;
	[System.NonSerialized]
	public myPlayerS playerSLink;
	
	//global
	
	[System.NonSerialized]
	public float moveSpeed = 0.35f;

	
	//local
	private bool bisActive;
	private bool bisPlayingAnimation;
	private bool bIsDoingAction;
	
	void Start()
	{
		// Each cached field is filled only if it was not already set from outside.
		if(sName != name)
		{
			sName = name;
		}
		if (m_tMyTransform != transform)
		{
			m_tMyTransform = transform;
		}
		gMyGameObj = gameObject;
		if(srLink == null)
		{
			srLink = GetComponent<SpriteRenderer>();
		}
	}
	
	void OnDisable()
	{
		StopAllCoroutines ();
		bisActive = false;
		bisPlayingAnimation = false;
	}
	
	void LateUpdate () {
		
		checkPlayingAnimationCutscreen ();
		doActionUpdateLoop ();
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		checkHitTrigger ();
	}
	
	void checkHitTrigger()
	{
		if(!bisActive)
		{
			bisActive = !bisActive;
			GameMgrLink.RootLink.PlaySoundSourceLink.ForcePlay(GameMgrLink.RootLink.PlaySoundSourceLink.m_aAddPoint);
			GameMgrLink.RootLink.GameManagerLink.iPlayerCredits++;
		}
	}
	
	void checkPlayingAnimationCutscreen()
	{
		if(!bisPlayingAnimation)
		{
			bisPlayingAnimation = !bisPlayingAnimation;
		}
		else
		{
			
		}
	}
	
	void doActionUpdateLoop()
	{
		if(!bIsDoingAction)
		{
			//do the action here
			switch(sName)
			{
			case "Cloud":
				// Moves against the transform's right axis at moveSpeed units per second,
				// independent of frame rate.
				m_tMyTransform.position -= m_tMyTransform.right * moveSpeed * Time.deltaTime;
				break;
			case "Bird":
				m_tMyTransform.position -= m_tMyTransform.right * moveSpeed * Time.deltaTime;
				break;
			default:			
				// Any other name sets the flag, so the switch is skipped on every later frame.
				bIsDoingAction = !bIsDoingAction;
				break;
			}
		}
	}

	void OutOfBoundsX(GameObject go, Transform tr, float x)
	{
		// Flips the active state rather than forcing it off, so on an active object it
		// deactivates.
		if (tr.position.x < x)
		{
			go.SetActive(!go.activeSelf);
		}
	}
	
	public void callCutScreen(Sprite[] m_tArray, float timegap)
	{
		StartCoroutine(CutScreens(m_tArray, timegap));
	}
	
	IEnumerator CutScreens(Sprite[] m_tArray, float timegap)
	{
		if(srLink == null)
		{
			srLink = this.GetComponent<SpriteRenderer>();
		}
		// Loops until stopped; the extra yield makes an empty array wait a frame per pass instead
		// of spinning.
		while(true)
		{
			for(int i=0; i < m_tArray.Length; i++)
			{
				srLink.sprite = m_tArray[i];
				yield return new WaitForSeconds(timegap);
			}
			yield return null;
		}
	}
	
	public void callCutScreenNDie(Sprite[] m_tArray, float timegap)
	{
		// Stops CutScreens first, so it cannot overwrite the sprite during this sequence.
		StopAllCoroutines ();
		StartCoroutine(CutScreensNDie(m_tArray, timegap));
	}
	
	IEnumerator CutScreensNDie(Sprite[] m_tArray, float timegap)
	{
		if(srLink)
		{
			for(int i=0; i < m_tArray.Length; i++)
			{
				srLink.sprite = m_tArray[i];
				yield return new WaitForSeconds(timegap);
			}
		}
		// Runs even when srLink is missing; toggling an active object disables it, which also
		// calls OnDisable.
		gMyGameObj.SetActive(!gMyGameObj.activeSelf);
		yield return null;
	}
}
