/*
 * Gathers keyboard, mouse and touch state into public fields that other components read.
 * doStartSetup must run before doUpdate, because the touch branch writes into the finger arrays
 * that it allocates. Each doUpdate call first refreshes the key flags. On PC it then mirrors the
 * left mouse button into isTouchingScreen; otherwise it copies the touch count and passes each
 * touch to SetFingersStates, which keeps a phase, position and start position per finger id.
 * CheckAnyTMK combines the touch flag and the any-key flag for callers.
 */
using UnityEngine;

public class InputControlMgr : MonoBehaviour {
		public bool bJoystickOn= false;
		[System.NonSerialized] public bool isTouchingScreen = false;
		[System.NonSerialized] public bool isPressingPhoneBtn = false;
		[System.NonSerialized] public bool isTouchingScreenBtn = false;
		
		[System.NonSerialized] public int iTouchCount;
		
		[System.NonSerialized] public bool KeyBoardAnyKey = false;
		[System.NonSerialized] public bool KeyBoardAnyKeyDown = false;
		

		/// <summary>
		/// FingersPhase slots hold one of these five values, and callers test a slot against them,
		/// for example FingersPhase[0] == Began.
		/// </summary>
		[System.NonSerialized] public string Began = "Began";
		[System.NonSerialized] public string Moved = "Moved";
		[System.NonSerialized] public string Stationary = "Stationary";
		[System.NonSerialized] public string Ended = "Ended";
		[System.NonSerialized] public string Canceled = "Canceled";
		[System.NonSerialized] public string[] FingersPhase;
		// Real time fingers positions in pixel
		[System.NonSerialized] public Vector2[] FingersPos;
		//mouse pos
		[System.NonSerialized] public Vector3 vMousePos;
		// Fingers position at the start of the touch in pixel
		[System.NonSerialized] public Vector2[] FingersStartPos;
		/// <summary>
		/// Holds the fingerId of the touch that SetFingersStates handled last, and indexes all
		/// three finger arrays.
		/// </summary>
		private int ifingerNumber;

	public void doStartSetup () {
		// Six slots, indexed directly by Touch.fingerId; a finger with an id of 6 or more is
		// left out.
		FingersPhase = new string[6];
		FingersPos = new Vector2[6];
		FingersStartPos = new Vector2[6];
	}
	
	public void doUpdate () {
		
		// Each flag flips only when it differs from the Input query, so after this block it equals
		// that query for the current frame.
		if (Input.anyKeyDown)
		{
				if (! KeyBoardAnyKeyDown) {
					KeyBoardAnyKeyDown = ! KeyBoardAnyKeyDown;	
				}
		}else if(KeyBoardAnyKeyDown){
			KeyBoardAnyKeyDown = ! KeyBoardAnyKeyDown;
		}
		if (Input.anyKey)
		{
				if (! KeyBoardAnyKey) {
					KeyBoardAnyKey = ! KeyBoardAnyKey;	
				}
		}else if(KeyBoardAnyKey){
			KeyBoardAnyKey = ! KeyBoardAnyKey;
		}
		// True while Menu is held, or in the single frame in which Escape is released.
		if (Input.GetKey(KeyCode.Menu) || Input.GetKeyUp(KeyCode.Escape))
			{
				if (! isPressingPhoneBtn) {
					isPressingPhoneBtn = ! isPressingPhoneBtn;	
				}
			}else if(isPressingPhoneBtn){
				isPressingPhoneBtn = ! isPressingPhoneBtn;
			}
		
		if (MyF.bOnPC)
			{
				// vMousePos is refreshed only on PC; the touch branch leaves it at its last value.
				if (vMousePos != Input.mousePosition) {
					vMousePos = Input.mousePosition;
				}
				if (Input.GetMouseButton (0)) {
					if (! isTouchingScreen) {
						isTouchingScreen = ! isTouchingScreen;
					}
				} else {
					if (isTouchingScreen) {
						isTouchingScreen = ! isTouchingScreen;
					}
					if (isTouchingScreenBtn) {
						isTouchingScreenBtn = ! isTouchingScreenBtn;
					}
				}
			}else{
				if (iTouchCount != Input.touchCount)
				{
					iTouchCount = Input.touchCount;
				}
				// Only touches reported this frame are written. A slot keeps its last phase and
				// position after its finger lifts, so slot 0 still reads Ended until a new touch
				// with fingerId 0 arrives.
				if (iTouchCount > 0)
				{
					if(!isTouchingScreen){
						isTouchingScreen =! isTouchingScreen;
					}
					foreach (Touch touch in Input.touches)
					{
						switch(touch.phase)
						{
						case TouchPhase.Began:
						SetFingersStates(Began, touch);
							break;	
						case TouchPhase.Moved:
						SetFingersStates(Moved, touch);
							break;
						case TouchPhase.Stationary:
						SetFingersStates(Stationary, touch);
							break;
						case TouchPhase.Ended:
						SetFingersStates(Ended, touch);
							break;
						case TouchPhase.Canceled:
						SetFingersStates(Canceled, touch);
							break;
						}
					}
				}else{
					// With no touches, only the two flags are cleared; the finger arrays keep
					// their contents.
					if (isTouchingScreen) {
						isTouchingScreen = ! isTouchingScreen;
					}
					if (isTouchingScreenBtn) {
						isTouchingScreenBtn = ! isTouchingScreenBtn;
					}
				}
			}
		}
	/// <summary>
	/// Returns true while the screen or mouse button is pressed or any key is held, as recorded by
	/// the latest doUpdate.
	/// </summary>
	public bool CheckAnyTMK(){
		if (isTouchingScreen || KeyBoardAnyKey) {
			return(true);
		}else
		{
			return(false);
		}
	}
	// Convert "touch" native object to our own format object in order to add some properties and keep Input automatic updating function
	void SetFingersStates(string state, Touch evt)
	{
		
		ifingerNumber = evt.fingerId;
		// The bound is checked against FingersPhase alone; FingersPos and FingersStartPos are
		// allocated with the same length, so they are also in range.
		if (ifingerNumber >= FingersPhase.Length)
		{
			return;
		}
			
		if (FingersPhase[ifingerNumber] != state)
		{
			FingersPhase[ifingerNumber] = state;
		}
		
		if (FingersPos[ifingerNumber] != evt.position)
		{
			FingersPos[ifingerNumber] = evt.position;
		}

		// The start position is recorded on Began and kept through Moved. Vector2.zero serves as
		// "no start recorded", which the Stationary branch below relies on.
		if(state == Began) // TouchPhase.Began
			{
			if (FingersStartPos[ifingerNumber] != evt.position)
			{
				FingersStartPos[ifingerNumber] = evt.position;
			}
		}
		
		if(state == Stationary) // TouchPhase.Stationary
		{
			// Refresh the start point in case we missed the TouchPhase event (tap happening during the "update" function of the "game state" script)
			if (FingersStartPos[ifingerNumber] == Vector2.zero)
			{
				FingersStartPos[ifingerNumber] = evt.position;
			}
		}
		
		if(state == Ended) // TouchPhase.Ended
		{
			// Clearing the start on Ended lets the next touch in this slot record a fresh start,
			// either on Began or through the Stationary fallback.
			if (FingersStartPos[ifingerNumber] != Vector2.zero)
			{
				FingersStartPos[ifingerNumber] = Vector2.zero;
			}
		}

	}		
}
