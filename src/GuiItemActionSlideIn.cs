/*
 * Animates a UI element's entrance, exit and look from boolean options. It can slide in from far
 * off or start from a random point, shake on arrival, fade colour, and grow its font. Awake caches
 * the RectTransform, Text and Image with their starting colour and size, and Start records the
 * resting position. SetupFunction then arms triggers that Update turns into coroutines or
 * per-frame lerps. CallMoveBackNDie reverses the entrance and deactivates the grandparent object,
 * which reaches OnDisable and Reset; these restore position and colour. The public scale and
 * colour helpers apply their change on each call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GuiItemActionSlideIn : MonoBehaviour {

	public GameObject myGameObject; 
				  
	public Transform tMyTran; 
	public RectTransform tMyRectTran; 
	
	public Image thisCanvasTexture;
	public Text  thisCanvasText;
	
	public bool bActionShake;
	
	public bool bActionMatrix;
	public bool bActionVertical;
	public bool bActionHorizontal;
	public bool bActionMoveBackOnDis;

	public bool bActionDoFadeINOUT;
	
	public bool bActionDoFontSize;
	
	// shake action
	private bool  bDoShakeTrigger;
	private Vector3 TopLeft,TopRight,BottomLeft,BottomRight;
	private bool    bMoveTopLeftTrigger, bMoveTopRightTrigger, bMoveBottomLeftTrigger, bMoveBottomRightTrigger, bEndShakeTrigger;
	private float   sizeShake = 0.01f;
	private float   fShakeSpeed = 25;
	
	// action matrix action
	private bool    bMatrixDoMoveTrigger;
	private Vector3	vMatrixStartPos;
	private float   fMatrixSpeed = 1.0f;
	
	// slide action
	private bool    bDoSlideTrigger;
	private Vector3	vSlideStartPos;
	/// <summary>
	/// Awake multiplies this by iMoveSlideDistBitFurther, so the default -1 becomes an offset of
	/// -3000 units from the resting position.
	/// </summary>
	public 	float   fSlideDistance = -1.0f;
	private	float   fSlideSpeed = 5.0f;
	private	bool    bDoMoveBackTrigger;
	
	private Vector3 vTarget; // move to position holder
	
	private float m_fDistance = 100;	// distance the guiItem need to move distance that has to be less then 
	public  Vector3 vEndPos = Vector3.zero;
	
	// fadeinto
	private bool INfadeToggle, OutfadeToggle;
	/// <summary>
	/// If both an Image and a Text exist, this holds the Image colour, because Awake reads the
	/// Image second. Fade-in, Reset and ResetColor all return to this value.
	/// </summary>
	private Color cFadeInToStart;
	private float fadeSpeed = 2.7f;
	private Color cFadeOutTo = Color.clear;
	public  float fStartScale;
	
	private int iFontSizeStart;
	private bool bDoFontSizeChangeTrigger;
	private int iFontSizeTarget;
	private int iFontJumpTOSize = 3;
	private float fFontSizeSpeed = 0.2f;
	
	
	private bool bGotText;
	private bool bGotTexture;
	
	private Vector2 ResetRect;
	private bool bDoneSetup;
	private const int iMoveSlideDistBitFurther = 3000;
	private bool isGamePaused;


	
	public GuiItemActionSlideIn()
	{
	}
	/*******************************************************/
	// Awake - Get all components
	/*******************************************************/	
	void Awake()
	{
		// get gameobject
		myGameObject  = this.gameObject;
		tMyRectTran	  = this.GetComponent<RectTransform>();
		fStartScale   = tMyRectTran.localScale.y;
		
		// get text
		thisCanvasText = GetComponent<Text>();
		if(thisCanvasText) 
		{
			bGotText = !bGotText;
			cFadeInToStart = thisCanvasText.color;
			iFontSizeStart = thisCanvasText.fontSize;
		}
		
		// get texture
		thisCanvasTexture = GetComponent<Image>();
		if(thisCanvasTexture)
		{
			bGotTexture = !bGotTexture;
			cFadeInToStart = thisCanvasTexture.color; 
			
		}
		
		ResetRect = Vector2.zero;
		
		// slide distance set multiply for more distance
		fSlideDistance = fSlideDistance * iMoveSlideDistBitFurther;
	}
	/*******************************************************/
    // Use this for initialization
	/*******************************************************/
	void Start ()
	{
		bDoneSetup = !bDoneSetup;
		// This is the resting point that every entrance moves to and that Reset snaps back to.
		vEndPos = tMyRectTran.position;	
		
		if(bActionHorizontal)
		{
			vSlideStartPos = vEndPos;
			vSlideStartPos.x += fSlideDistance;
		}
		// If both horizontal and vertical are set, this rebuilds vSlideStartPos from vEndPos, so
		// only the vertical offset survives. For example, vEndPos (400, 300) with the default
		// distance gives a start of (400, -2700).
		if(bActionVertical)
		{
			vSlideStartPos = vEndPos;
			vSlideStartPos.y += fSlideDistance;
		}
		
		SetupFunction();
	}
	void OnEnable()
	{
		// Start already runs SetupFunction on the first enable. This guard limits OnEnable to
		// later re-enables, when vEndPos and the slide start already exist.
		if(bDoneSetup){
			SetupFunction ();
		}
	}
	void OnDisable()
	{
		Reset ();
	}
	/*******************************************************/
    // Update is called once per frame
	/*******************************************************/
	void Update () 
	{
		if (Time.timeScale == 0 && !isGamePaused) {
			isGamePaused = !isGamePaused;
			Reset ();
		} else if (isGamePaused && Time.timeScale != 0) {
			isGamePaused = !isGamePaused;
		}
		// matrix move to position
		if (bMatrixDoMoveTrigger && myGameObject.activeSelf) {			
			bMatrixDoMoveTrigger = !bMatrixDoMoveTrigger;	

			vMatrixStartPos = new Vector3(Random.value,Random.value,-1);
			tMyRectTran.position = vMatrixStartPos;
			
			// If both matrix and slide are set, both entrances start in the same frame. Each
			// passes bActionShake, so every landing on vEndPos toggles the shake trigger.
			StartCoroutine (MoveObj (vEndPos, fMatrixSpeed, bActionShake));
		}
		
		// if slide then move to position
		if (bDoSlideTrigger && myGameObject.activeSelf) {
			bDoSlideTrigger = !bDoSlideTrigger;
			
			tMyRectTran.position = vSlideStartPos;
			
			StartCoroutine (MoveObj (vEndPos, fSlideSpeed, bActionShake));
		}
		
		// The corners lie 0.01 off vEndPos on both axes. MoveObj visits them TopLeft, BottomRight,
		// TopRight, BottomLeft, then returns to vEndPos.
		if (bDoShakeTrigger) {
			TopLeft = new Vector3 (vEndPos.x - sizeShake, 
			                       vEndPos.y + sizeShake , 
			                       vEndPos.z);
			TopRight = new Vector3 (vEndPos.x + sizeShake, 
			                        vEndPos.y + sizeShake, 
			                        vEndPos.z);
			BottomLeft = new Vector3 (vEndPos.x - sizeShake, 
			                          vEndPos.y - sizeShake, 
			                          vEndPos.z);
			BottomRight= new Vector3 (vEndPos.x + sizeShake, 
			                          vEndPos.y - sizeShake, 
			                          vEndPos.z);
			bMoveTopLeftTrigger = true;
			bDoShakeTrigger = !bDoShakeTrigger;
		}
		
		if (bMoveTopLeftTrigger) {
			StartCoroutine (MoveObj(TopLeft,fShakeSpeed,false));
			bMoveTopLeftTrigger = !bMoveTopLeftTrigger;			
		}
		
		if (bMoveTopRightTrigger) {
			StartCoroutine (MoveObj(TopRight,fShakeSpeed,false));
			bMoveTopRightTrigger = !bMoveTopRightTrigger;	
		}
		
		if (bMoveBottomLeftTrigger) {
			StartCoroutine (MoveObj(BottomLeft,fShakeSpeed,false));
			bMoveBottomLeftTrigger = !bMoveBottomLeftTrigger;			
		}
		
		if (bMoveBottomRightTrigger) {	
			
			bMoveBottomRightTrigger = !bMoveBottomRightTrigger;	
			StartCoroutine (MoveObj(BottomRight,fShakeSpeed,false));
		}
		
		if (bEndShakeTrigger) {
			
			bEndShakeTrigger = !bEndShakeTrigger;
			StartCoroutine (MoveObj(vEndPos,fShakeSpeed,false));
		}

		if (OutfadeToggle) {
			FadeOutOfCurrentScene();
		}
		
		if (INfadeToggle) {			
			FadeInToCurrentScene();
		}
		
		if (bDoFontSizeChangeTrigger) {
			LerpTextFontSizeOnItem(iFontSizeTarget);
		}
		
		// The exit returns to the start of whichever entrance was used: the last random matrix
		// start or the slide start.
		if (bDoMoveBackTrigger && myGameObject.activeSelf) {	
			bDoMoveBackTrigger = !bDoMoveBackTrigger;		
			if(bActionMatrix){
				StartCoroutine (MoveObjNDie (vMatrixStartPos, fMatrixSpeed ));
			}else{
				StartCoroutine (MoveObjNDie (vSlideStartPos, fSlideSpeed ));
			}
		}
	}
	void SetupFunction()
	{
		// Zero offsets place the rect's corners exactly on its anchors before the entrance
		// replays.
		tMyRectTran.offsetMin = ResetRect;
		tMyRectTran.offsetMax = ResetRect;

		// inloopDie must be cleared here. A leftover true value would make every new MoveObj end
		// after a single step.
		ResetCoroutines ();
		ResetShake ();
		
		if(bActionHorizontal || bActionVertical)
		{
			bDoSlideTrigger = true;
		}
		
		// setup for the matrix move
		if(bActionMatrix)
		{	
			vMatrixStartPos = new Vector3(Random.value,Random.value,-1);
			bMatrixDoMoveTrigger = true;		
		}
		
		// setup for pop up fadein
		if (bActionDoFadeINOUT) 
		{
			// Colours start fully clear, and DoFadeIN lerps them back toward cFadeInToStart.
			if(bGotText)
			    thisCanvasText.color    = Color.clear;
			if(bGotTexture) 
				thisCanvasTexture.color = Color.clear;
			DoFadeIN();		
		}
				
		// font size lerp
		if( bActionDoFontSize && bGotText) 
		{
			iFontSizeTarget = iFontSizeStart; // set target
			// Text starts at size 3 and grows back to its original size in LerpTextFontSizeOnItem.
			thisCanvasText.fontSize = iFontJumpTOSize; // font start
			bDoFontSizeChangeTrigger = true;				
		}
	}
	/*******************************************************/
	// call to start move back NDie
	/*******************************************************/
	public void CallMoveBackNDie()
	{
		// Fade-out and move-back run side by side. Whichever finishes first deactivates the
		// grandparent, and that halts the other.
		if (bActionDoFadeINOUT) {
			DoFadeOUT ();
		}
		if(bActionMoveBackOnDis && !bDoMoveBackTrigger) {
			bDoMoveBackTrigger = !bDoMoveBackTrigger;				
		}
	}
	/*******************************************************/
	// Coroutine moveObj
	/*******************************************************/
	bool inloopJustMove;
	float tempPercent;
	/// <summary>
	/// The rate grows by 0.02 per frame, so slide speed 5 becomes 6 after 50 frames (t = 0.1 at 60
	/// fps). tempPercent, m_fDistance and inloopJustMove are fields shared by every MoveObj and
	/// MoveObjNDie running at the same time.
	/// </summary>
	IEnumerator MoveObj(Vector3 endPosition, float fSpeed, bool bTriggerShake)
	{
		inloopJustMove=true;
		m_fDistance = 10f;
		tempPercent = 0f;
		while (true) {
			m_fDistance = Vector3.Distance (endPosition,tMyRectTran.position);
			// A shake leg is shorter than 0.03, so it stops within a tenth of the shake's size.
			if (m_fDistance > (fSpeed == fShakeSpeed ? sizeShake * 0.1f : 0.03f)) {
				tempPercent +=0.02f;
				tMyRectTran.position = Vector3.Lerp (tMyRectTran.position, endPosition,(fSpeed+tempPercent)*Time.deltaTime );
			} else {
				tMyRectTran.position = endPosition;
				// Only an entrance landing on vEndPos starts the shake. The last shake leg also
				// ends on vEndPos but passes false, so the shake runs once per arrival.
				if(bTriggerShake && vEndPos == endPosition){
					bDoShakeTrigger = !bDoShakeTrigger;
				}
				if(endPosition == TopLeft){
					bMoveBottomRightTrigger = !bMoveBottomRightTrigger;
				}
				if(endPosition == BottomRight){
					bMoveTopRightTrigger = !bMoveTopRightTrigger;
				}
				if(endPosition == TopRight){
					bMoveBottomLeftTrigger = !bMoveBottomLeftTrigger;
				}
				if(endPosition == BottomLeft){
					bEndShakeTrigger = !bEndShakeTrigger;
				}		
				inloopJustMove = false;
			}
			// While MoveObjNDie runs, any MoveObj stops on its next step wherever it stands and
			// clears the shake triggers, so only the exit drives the position.
			if (inloopDie) {
				ResetShake();
				inloopJustMove=false;
			}
			if (!inloopJustMove) {
				yield return null;
				break;
			}
			else
				yield return new WaitForSeconds (0f);
		}
	}

	/*******************************************************/
	// Coroutine moveObj then die away
	/*******************************************************/
	bool inloopDie;
	/// <summary>
	/// Uses the same growing-rate approach with a fixed 0.03 stop distance, then hides the item
	/// through transform.parent.parent. This requires the item to have a parent that has its own
	/// parent.
	/// </summary>
	IEnumerator MoveObjNDie(Vector3 endPosition, float fSpeed)
	{
		inloopDie=true;
		m_fDistance = 10f;
		tempPercent = 0f;
		while (true) {
			m_fDistance = Vector3.Distance (endPosition,tMyRectTran.position);
			if (m_fDistance > 0.03f) {
				tempPercent +=0.02f;
				tMyRectTran.position = Vector3.Lerp (tMyRectTran.position, endPosition, (fSpeed+tempPercent)*Time.deltaTime);
			} else {
				tMyRectTran.position = endPosition;
				
				// move, die
				if(this.transform.parent.parent.gameObject.activeSelf){				
					this.transform.parent.parent.gameObject.SetActive(false);
				}
				inloopDie = false;
			}
			if(!inloopDie){
				break;
			}
			else{
				yield return new WaitForSeconds (0f);
			}
		}		
		yield return null;		
	}	
		
	/*******************************************************/
	// Fade in - gui item
	/*******************************************************/
	void DoFadeIN()
	{
		// The two fade flags are kept mutually exclusive, so Update never fades both ways in one
		// frame.
		if (OutfadeToggle) {
			OutfadeToggle = !OutfadeToggle;
		}
		if (!INfadeToggle) {
			INfadeToggle =!INfadeToggle;
		}
	}
	/*******************************************************/
	// Fade out - gui item
	/*******************************************************/
	void DoFadeOUT()
	{	
		if (INfadeToggle) {
			INfadeToggle = !INfadeToggle;
		}
		
		if(!OutfadeToggle){
			OutfadeToggle =!OutfadeToggle;
		}
	}
	/*******************************************************/
	// Fade function
	/*******************************************************/
	void FadeColourOnItem(Color cFadeTo)
	{
		if (bGotText) {
			// t = 2.7 × deltaTime (about 0.045 at 60 fps) closes roughly 4.5% of the remaining
			// colour gap per frame.
			thisCanvasText.color = Color.Lerp (thisCanvasText.color, cFadeTo, fadeSpeed * Time.deltaTime );
		}
		
		if (bGotTexture) {
			thisCanvasTexture.color   = Color.Lerp ( thisCanvasTexture.color, cFadeTo, fadeSpeed * Time.deltaTime );
		}
	}
	/*******************************************************/
	// move font size function
	/*******************************************************/	
	float flerpIter;
	void LerpTextFontSizeOnItem(int itarget)
	{
		if (bGotText) {
			if(thisCanvasText.fontSize >= itarget){
				bDoFontSizeChangeTrigger = false;
				// flerpIter is a field, so it must be zeroed here or the next grow would start at
				// full speed.
				flerpIter = (0);
			}else{
				flerpIter +=fFontSizeSpeed;
				// The int cast truncates. Going from 3 to 30 at 60 fps, the first call gives 3 +
				// 27 × 0.0033 ≈ 3.09, which becomes 3. The size first rises around the 12th call,
				// when flerpIter reaches 2.4.
				thisCanvasText.fontSize = (int)Mathf.Lerp ( thisCanvasText.fontSize, itarget,Time.deltaTime* flerpIter);		
			}
		}
	}
	/*******************************************************/
	// if fade in
	/*******************************************************/
	void FadeInToCurrentScene()
	{
		if (bGotText) {
			if(thisCanvasText.color == cFadeInToStart){
				INfadeToggle = false;
			}else{
				FadeColourOnItem(cFadeInToStart);
			}
		}
		
		if (bGotTexture) {
			if(thisCanvasTexture.color == cFadeInToStart){
				INfadeToggle = false;
			}else{
				FadeColourOnItem(cFadeInToStart);
			}
		}
	}
	/*******************************************************/
	// if fade out
	/*******************************************************/
	void FadeOutOfCurrentScene()
	{
		if (bGotText) {
			
			// Color.clear is (0,0,0,0). Reaching it ends the fade and hides the grandparent, just
			// as MoveObjNDie does.
			if(thisCanvasText.color == cFadeOutTo){
				OutfadeToggle = false;	
				
				if(this.transform.parent.parent.gameObject.activeSelf){				
					this.transform.parent.parent.gameObject.SetActive(false);
				}
			}else{
				FadeColourOnItem(cFadeOutTo);
			}
		}
		
		if (bGotTexture) 
		{
			if(thisCanvasTexture.color == cFadeOutTo){
				OutfadeToggle = false;	
				
				if(this.transform.parent.parent.gameObject.activeSelf){				
					this.transform.parent.parent.gameObject.SetActive(false);
				}
			}else{
				FadeColourOnItem(cFadeOutTo);
			}
		}
	}

	/*******************************************************/
	// Reset - Stop all action
	/*******************************************************/
	void Reset()
	{	
		StopAllCoroutines ();
		bDoShakeTrigger	      		= false;
		bMoveTopLeftTrigger  		= false;
		bMoveTopRightTrigger  		= false;
		bMoveBottomLeftTrigger      = false;
		bMoveBottomRightTrigger     = false;
		bEndShakeTrigger        	= false;
		
		// The editor sends Reset when the component is added, before Awake has set the transform.
		if(tMyRectTran)
			tMyRectTran.position  	= vEndPos;
		
		if(bGotText)
			thisCanvasText.color    = cFadeInToStart;
		
		if(bGotTexture)
			thisCanvasTexture.color = cFadeInToStart;
	}
	/*******************************************************/
	// shake is done then call to reset
	/*******************************************************/
	void ResetShake()
	{
		bDoShakeTrigger     = false;
		bMoveTopLeftTrigger = false;
		bMoveTopRightTrigger= false;
		bMoveBottomLeftTrigger  = false;
		bMoveBottomRightTrigger = false;
		bEndShakeTrigger        = false;
	}
	
	void ResetCoroutines()
	{
		// Only the loop flags are cleared here; running coroutines are not stopped.
		inloopDie = false;
		inloopJustMove= false;
	}

	Vector3 vMod;
	/*******************************************************/
	// change scale on gui item
	/*******************************************************/
	public void ChangeScaleOnGuiItem(float change)
	{
		if(tMyRectTran){
			vMod = tMyRectTran.localScale;
			// Only x and y take the new value; z keeps its current scale.
			vMod.x= vMod.y = change;
			tMyRectTran.localScale = vMod;	
		}
	}
	/*******************************************************/
	// change scale on gui item
	/*******************************************************/
	public void InstantChangeScaleOnCanvasItem(float change)
	{ 
		// Fetches the RectTransform itself, so this works before Awake has cached it.
		tMyRectTran = this.GetComponent<RectTransform>();
		
		vMod = tMyRectTran.localScale;
		vMod.x= vMod.y = change;
		tMyRectTran.localScale = vMod;			
	}
	float lerp;
	/*******************************************************/
	// change scale on gui item
	/*******************************************************/
	public void ChangeScalePingPongLerpOnGuiItem(float from, float to, float speed)
	{
		vMod = tMyRectTran.localScale;
		// PingPong carries t from 0 to 1 and back once every 2 / speed seconds (speed 2 gives 1
		// s). The scale follows only while this is called repeatedly.
		lerp = Mathf.PingPong (Time.time*speed, 1f);
		vMod.x= vMod.y = Mathf.Lerp (from, to, lerp);	
		tMyRectTran.localScale = vMod;
	}
	/*******************************************************/
	// reset scale on gui item
	/*******************************************************/
	public void ResetScaleOnGuiItem()
	{
		if(tMyRectTran == null)
		{
			tMyRectTran  = this.GetComponent<RectTransform>();
		}
		if(tMyRectTran){
			
			// A value of 0 is treated as unset, so the current y scale becomes the start value.
			if(fStartScale == 0){ // if not yet been set
				fStartScale   = tMyRectTran.localScale.y;
			}
			
			vMod = tMyRectTran.localScale;
			vMod.x= vMod.y = fStartScale;
			tMyRectTran.localScale = vMod;
		}		
	}
	/*******************************************************/
	// change colour on gui item
	/*******************************************************/
	public void ChangeColor(Color change)
	{
		if(bGotText){
			thisCanvasText.color = change;
		}
		if(bGotTexture){
			thisCanvasTexture.color = change;
		}
	}
	/*******************************************************/
	// change colour on gui item
	/*******************************************************/
	public void ChangeFlipColor(Color one, Color two)
	{
		if (bGotText) {
			// Calls alternate between the two colours. From any colour other than two, the first
			// call sets two.
			if(thisCanvasText.color != two){
				thisCanvasText.color = two;
			}else{
				thisCanvasText.color = one;
			}
		}
		if (bGotTexture) {
			if(thisCanvasTexture.color != two){
				thisCanvasTexture.color = two;
			}else{
				thisCanvasTexture.color = one;
			}
		}
	}
	/*******************************************************/
	// change colour on gui item
	/*******************************************************/
	public void ChangeColorLerp(Color from, Color to,float speed)
	{	
		// Sweeps from → to → from once every 2 / speed seconds while called repeatedly.
		lerp = Mathf.PingPong (Time.time*speed, 1f) / 1f;	
		
		if(bGotText){
			thisCanvasText.color = Color.Lerp(from, to,lerp);
		}
		
		if(bGotTexture){
			thisCanvasTexture.color = Color.Lerp(from, to,lerp);
		}
	}
	/*******************************************************/
	// colour back to normal
	/*******************************************************/
	public void ResetColor()
	{
		if(bGotText){
			thisCanvasText.color = cFadeInToStart;
		}
		if(bGotTexture){
			thisCanvasTexture.color = cFadeInToStart;
		}
	}
	
}
