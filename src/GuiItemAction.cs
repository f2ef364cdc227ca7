/*
 * Moves a UI element to its resting position and then shakes it around that point. Update turns
 * per-frame flags into MoveObj coroutines, and each finished MoveObj raises the flag for the next
 * step, so control cycles Update → MoveObj → flag → Update. Start records the resting point and
 * SetupFunction arms the first, randomized entry move. When the time scale drops to zero, Reset
 * stops every coroutine and snaps the element back to rest.
 */
using UnityEngine;
using System.Collections;

public class GuiItemAction : MonoBehaviour {

	private Transform m_tMyTran; 
	
	private bool mbShake;
	private Vector3 TopLeft,TopRight,BottomLeft,BottomRight;
	private bool moveTopLeft,moveTopRight,moveBottomLeft,moveBottomRight,endShake;
	
	
	private bool mbMatrixMove;
	private Vector3 vTarget;

	private float m_fMoveSpeed;
	private bool got1stPos;
	private Vector3 m_vEndPos;

	private float sizeShake = 0.01f;
	private float ShakeSpeed = 25;
	private float mfMatrixSpeed = 2.5f;

	private bool isGamePaused;
	
	// distance the guiItem need to move distance that has to be less then 
	private float m_fDistance = 100;
	public GuiItemAction()
	{
	}
	void OnEnable()
	{
		SetupFunction ();
	}
	void Awake () {
		SetupFunction ();
	}
	/*******************************************************/
    // Use this for initialization
	/*******************************************************/
	void Start () 
	{
		if (m_tMyTran == null) {
			m_tMyTran = transform;
		}
		m_vEndPos = m_tMyTran.position;
		SetupFunction ();

	}
	/*******************************************************/
    // Update is called once per frame
	/*******************************************************/
	void Update () 
	{
		// Toggling only on the edges means Reset runs once when the time scale first hits zero,
		// not on every paused frame; isGamePaused clears when time resumes.
		if (Time.timeScale == 0 && !isGamePaused) {
			isGamePaused = !isGamePaused;
			Reset ();
		} else if (isGamePaused && Time.timeScale != 0) {
			isGamePaused = !isGamePaused;
		}
		
		if(mbMatrixMove)
		{	
			// Random.value lies in [0,1], so the entry starts somewhere in the unit square at z =
			// -1 before easing to m_vEndPos.
			m_tMyTran.position = 
				new Vector3(Random.value,Random.value,-1);	
			
			// Passing true makes MoveObj set mbShake when this move lands on m_vEndPos, which
			// chains the entry into the shake.
			StartCoroutine (MoveObj(m_vEndPos,mfMatrixSpeed,true));
			mbMatrixMove = !mbMatrixMove;
		}
		if (mbShake) 
		{
			
			// Each corner sits sizeShake (0.01) off the resting point on both axes.
			TopLeft = new Vector3 (m_vEndPos.x - sizeShake, 
			                       m_vEndPos.y + sizeShake , 
			                       m_vEndPos.z);
			TopRight = new Vector3 (m_vEndPos.x + sizeShake, 
			                        m_vEndPos.y + sizeShake, 
			                        m_vEndPos.z);
			BottomLeft = new Vector3 (m_vEndPos.x - sizeShake, 
			                          m_vEndPos.y - sizeShake, 
			                          m_vEndPos.z);
			BottomRight= new Vector3 (m_vEndPos.x + sizeShake, 
			                          m_vEndPos.y - sizeShake, 
			                          m_vEndPos.z);
			
			moveTopLeft = true;
			mbShake = !mbShake;
		}
		if (moveTopLeft) {
			StartCoroutine (MoveObj(TopLeft,ShakeSpeed,false));
			moveTopLeft = !moveTopLeft;			
		}
		if (moveTopRight) 
		{
			StartCoroutine (MoveObj(TopRight,ShakeSpeed,false));
			moveTopRight = !moveTopRight;	
		}
		if (moveBottomLeft) 
		{
			StartCoroutine (MoveObj(BottomLeft,ShakeSpeed,false));
			moveBottomLeft = !moveBottomLeft;			
		}
		if (moveBottomRight) {
			StartCoroutine (MoveObj(BottomRight,ShakeSpeed,false));
			moveBottomRight = !moveBottomRight;	
		}
		if (endShake) 
		{
			StartCoroutine (MoveObj(m_vEndPos,ShakeSpeed,false));
			endShake = !endShake;
		}
	}
	/*******************************************************/
    // Coroutine moveObj
	/*******************************************************/
	IEnumerator MoveObj(Vector3 endPosition, float fSpeed, bool bShack)
	{
		bool inloop = true;
		m_fDistance = 10f;
		while (true) {
			// A shake leg is shorter than 0.1, so it stops within a tenth of the shake's size.
			if (m_fDistance > (fSpeed == ShakeSpeed ? sizeShake * 0.1f : 0.1f)) {
				m_fDistance = Vector3.Distance (endPosition, m_tMyTran.position);
				// Lerp closes a fixed fraction of the remaining gap each frame. At 60 fps a shake
				// leg covers 25/60 ≈ 0.42 of it and the entry covers 2.5/60 ≈ 0.04, so the motion
				// eases out.
				m_tMyTran.position = Vector3.Lerp (m_tMyTran.position, endPosition, fSpeed * Time.deltaTime);
			} else {
				m_tMyTran.position = endPosition;
				m_fDistance = 100;
				// Each arrival raises the next leg's flag: TopLeft, BottomRight, TopRight,
				// BottomLeft, then back to m_vEndPos. That last leg passes false, so the shake
				// runs once and stops.
				if(bShack && m_vEndPos == endPosition){
					mbShake = !mbShake;
				}
				if(endPosition == TopLeft){
					moveBottomRight = !moveBottomRight;
				}
				if(endPosition == BottomRight){
					moveTopRight = !moveTopRight;
				}
				if(endPosition == TopRight){
					moveBottomLeft = !moveBottomLeft;
				}
				if(endPosition == BottomLeft){
					endShake = !endShake;
				}				
				inloop = false;
			}
			if (!inloop) {
				yield return null;
				break;
			}
			else
				yield return new WaitForSeconds (0f);
		}
	}
	void SetupFunction()
	{
		if (Time.timeScale != 0) {
			// Awake, OnEnable and Start all call this. Checking before toggling keeps a repeated
			// call from switching the flag back off.
			if (!mbMatrixMove) {
				mbMatrixMove = !mbMatrixMove;
			}
			
			if (!got1stPos) {
				got1stPos = !got1stPos;
			}
		}
	}
	

	void Reset()
	{
		StopAllCoroutines ();
		mbShake      = false;
		moveTopLeft  = false;
		moveTopRight = false;
		moveBottomLeft  = false;
		moveBottomRight = false;
		endShake        = false;
		
		mbMatrixMove = false;
		// The editor sends Reset when the component is added, before Start has set the transform.
		if (m_tMyTran) {
			m_tMyTran.position = m_vEndPos;
		}
	}
}
