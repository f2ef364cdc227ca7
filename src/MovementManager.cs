/*
 * Turns mouse, touch, accelerometer and arrow-key input into movement of transforms and into
 * forces on 2D rigidbodies. On PC (MyF.bOnPC) it reads Input directly. Elsewhere it reads the
 * finger state filled by RootLink.InputControlMgrLink, so that component's doUpdate should run
 * earlier in the frame. RootLink is not serialized and must be assigned by other code before these
 * methods run. Swipe and force gestures keep their state in fields and treat zero vectors as "not
 * started". ForceOn2DRigidbodies picks a screen region and arms a trigger, which ApplyForceOnRigs
 * consumes once.
 */
using UnityEngine;

public class MovementManager : MonoBehaviour {
        [System.NonSerialized] public Root RootLink;
		/// <summary>
		/// vFirstTouchPos is the screen point where a drag began, and SwipeTarget is the target's
		/// world position at that moment. Vector3.zero means unset, and ResetFirstTouch restores
		/// it.
		/// </summary>
		Vector3 vFirstTouchPos;
		Vector3 SwipeTarget;
		Vector3 vTargetStartPos;
		Vector3 newpos;
		//protector values
		float fDeadZoneSize = 0.1f;
		float fCircleDis;
		const float fCircleMaxAccelerometer = 3f;
        const float fAccelerometerDeadZoneSize = 0.01f;
		Vector2 vMovement;
		Vector3 vDirection;
		public bool bFlat;
	public void MoveTargetSwipeY(Transform Target)
	{
            if (MyF.bOnPC)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    vFirstTouchPos = Input.mousePosition;
                    SwipeTarget = Target.position;
                }
                if (Input.GetMouseButton(0))
                {
                    MyF.m_vModablePosV3.x = Target.position.x;
                    // Only y follows the drag. The target moves by the world-space vertical
                    // distance between the press point and the current point. Example: press at
                    // world y 2 with the target at y 5, drag to world y 3.5, and the target lands
                    // at 5 + 1.5 = 6.5.
                    MyF.m_vModablePosV3.y = SwipeTarget.y + (RootLink.CameraMgrLink.cMyCam.ScreenToWorldPoint(Input.mousePosition).y - RootLink.CameraMgrLink.cMyCam.ScreenToWorldPoint(vFirstTouchPos).y);
                    MyF.m_vModablePosV3.z = Target.position.z;
                    Target.position = MyF.m_vModablePosV3;
                }
                else
                {
                    ResetFirstTouch();
                }
            }
            else {
                // Touch has no press event here. The first call with zeroed fields seeds them from
                // finger 0's start position and from the target's current position, and they stay
                // fixed until the touch ends and ResetFirstTouch clears them.
                if (vFirstTouchPos == Vector3.zero)
                {
                    vFirstTouchPos = RootLink.InputControlMgrLink.FingersStartPos[0];
                }
                if(SwipeTarget == Vector3.zero)
                {
                    SwipeTarget = Target.position;
                }
                if (RootLink.InputControlMgrLink.isTouchingScreen)
                {
                    MyF.m_vModablePosV3.x = Target.position.x;
                    // Same formula as the mouse branch, using finger 0's current position from
                    // InputControlMgr.
                    MyF.m_vModablePosV3.y = SwipeTarget.y + (RootLink.CameraMgrLink.cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.FingersPos[0]).y - RootLink.CameraMgrLink.cMyCam.ScreenToWorldPoint(vFirstTouchPos).y);
                    MyF.m_vModablePosV3.z = Target.position.z;
                    Target.position = MyF.m_vModablePosV3;
                }
                else
                {
                    ResetFirstTouch();
                }
            }
	}
    /// <summary>
    /// Also public, so a caller can drop a drag in progress; the next press or touch then seeds new
    /// start values.
    /// </summary>
    public void ResetFirstTouch()
    {
        if (vFirstTouchPos != Vector3.zero)
        {
            vFirstTouchPos = Vector3.zero;
        }
        if (SwipeTarget != Vector3.zero)
        {
            SwipeTarget = Vector3.zero;
        }
    }
		public void MoveTransformCircleWithAccelerometer(Transform tMoveTran,Vector3 vCircleMiddle,float fCircleSize,float fSpeed, float fDeadZoneSize) 
   		{ 
            // Moves only when tilt exceeds the dead zone on either axis, and only while still
            // inside the circle radius; once outside, only a tilt back toward the middle moves it.
            if (Input.acceleration.x > fDeadZoneSize || Input.acceleration.x < -fDeadZoneSize || Input.acceleration.y > fDeadZoneSize || Input.acceleration.y < -fDeadZoneSize)
            {
                // Distance is measured in 3D, so a z offset between the transform and the middle
                // counts toward the radius.
                fCircleDis = Vector3.Distance(tMoveTran.position, vCircleMiddle);
                // Both vectors convert to Vector2, dropping z, and a positive dot means the tilt
                // points toward the middle. Example: middle (0,0), object at (5,0), radius 4. The
                // distance 5 fails the radius check, but a tilt x of -0.5 gives (-0.5)(-5) = 2.5 >
                // 0, so the object moves.
                if (fCircleDis < fCircleSize || Vector2.Dot(Input.acceleration, vCircleMiddle - tMoveTran.position) > 0f)
                {
                    newpos.x = Input.acceleration.x;
                    newpos.y = Input.acceleration.y;
                    // Keeping z at zero makes the normalized step lie in the XY plane, built from
                    // the tilt's x and y only.
                    if (newpos.z != 0f)
                    {
                        newpos.z = 0f;
                    }
                    // Normalizing gives a constant speed whatever the tilt strength.
                    newpos.Normalize();
                    // The resulting step length is fSpeed * Time.deltaTime per call, whatever the
                    // tilt.
                    newpos = newpos * Time.deltaTime;
                    tMoveTran.position = tMoveTran.position + newpos * fSpeed;
                }
            }
   		}
	private void getAccelerometer(float fMoveSpeed, Transform movetran)
    {
        vMovement.x = Input.acceleration.x;
        vMovement.y = Input.acceleration.y;
        if (!bFlat)
        {
            // When not flat, y is shifted and doubled so a device held at an angle reads as
            // neutral: a raw y of -0.5 becomes 0, and -0.25 becomes 0.5.
            vMovement.y = (vMovement.y + 0.5f) * 2f;    	
    	}
        if (vMovement.x > fDeadZoneSize || vMovement.x < -fDeadZoneSize || vMovement.y > fDeadZoneSize || vMovement.y < -fDeadZoneSize)
        {
            // Blends from the transform's position toward the tilt vector by 7 * deltaTime (0.14
            // at deltaTime 0.02). Assigning the result to the Vector2 drops z, and normalizing
            // keeps only the direction.
            vMovement = Vector3.Lerp(movetran.position, vMovement, 7f * Time.deltaTime);
            vMovement.Normalize();
            vDirection = new Vector3(vMovement.x, vMovement.y, 0f);
            movetran.Translate(vDirection * fMoveSpeed * Time.deltaTime);
            
        }
    }
    /// <summary>
    /// Region codes: 1–4 come from GetBumpChoiceFromMT, 5–8 from GetBumpChoiceFromMTDrive, and 0
    /// means no region. ApplyForceOnRigs acts only on 1–4.
    /// </summary>
    private const int iTopLeft = 1;
    private const int iBottomLeft = 2;
    private const int iTopRight = 3;
    private const int iBottomRight = 4;
    private const int iVerticalMBar = 5;
    private const int iHorizontalMBar = 6;
    private const int iRightMBar = 7;
    private const int iLeftMBar = 8;
    /// <summary>
    /// Screen point of the current press used by the force methods; Vector2.zero means no press has
    /// been recorded yet.
    /// </summary>
    private Vector2 vFirstTouchPosForce;
    private int iState;
	private bool bApplyForceTrigger;
	private bool bTriggerApplyForce;
    /// <summary>
    /// Returns 1 to 4 for a corner region past 60% or below 40% of each screen axis, and 0 for the
    /// middle bands. A width of 1080 gives 1080*60/100 = 648.
    /// </summary>
    public int GetBumpChoiceFromMT(Vector2 ScreenPos)
    {
        int itemp = 0;
        // The integer math truncates (width 1079 gives 64740 / 100 = 647), and the comparisons are
        // strict, so a point exactly on a 40% or 60% line falls in a middle band.
        if (ScreenPos.x > Screen.width * 60 / 100)
        {
            if (ScreenPos.y > Screen.height * 60 / 100)
            {
                itemp = iTopRight;
            }
            if (ScreenPos.y < Screen.height * 40 / 100)
            {
                itemp = iBottomRight;
            }
        }
        if (ScreenPos.x < Screen.width * 40 / 100)
        {
            if (ScreenPos.y > Screen.height * 60 / 100)
            {
                itemp = iTopLeft;
            }
            if (ScreenPos.y < Screen.height * 40 / 100)
            {
                itemp = iBottomLeft;
            }
        }
        return itemp;
    }
    public int GetBumpChoiceFromMTDrive(Vector2 ScreenPos)
    {
        int itemp = 0;
        // Later tests overwrite earlier ones, so their order matters. At 1000×1000: (500,500) gets
        // 5, then 6; (800,500) gets 6, then 7; (500,800) stays 5; (800,800) stays 0.
        if(
        ScreenPos.x > Screen.width * 40 / 100 &&
        ScreenPos.x < Screen.width * 60 / 100
        )
        {
            itemp = iVerticalMBar;
        }
        if (
        ScreenPos.y > Screen.height * 40 / 100 &&
        ScreenPos.y < Screen.height * 60 / 100
        )
        {
            itemp = iHorizontalMBar;
        }
        
        if (
        ScreenPos.x > Screen.width * 60 / 100 &&
        ScreenPos.y > Screen.height * 40 / 100 &&
        ScreenPos.y < Screen.height * 60 / 100
        )
        {
            itemp = iRightMBar;
        }
        if (
        ScreenPos.x < Screen.width * 40 / 100 &&
        ScreenPos.y > Screen.height * 40 / 100 &&
        ScreenPos.y < Screen.height * 60 / 100
        )
        {
            itemp = iLeftMBar;
        }
        return itemp;
    }
    public void ForceOn2DRigidbodies()
    {
        if (MyF.bOnPC)
        {
			#region mousescrSpeed
            // On PC the region is chosen once, at the press. Each frame the button is held arms
            // the trigger, and release clears the stored start point.
            if (Input.GetMouseButtonDown(0))
            {
                vFirstTouchPosForce.x = Input.mousePosition.x;
                vFirstTouchPosForce.y = Input.mousePosition.y;
                iState = GetBumpChoiceFromMT(vFirstTouchPosForce);
            }
            if (Input.GetMouseButton(0))
            {
                bApplyForceTrigger = true;
            }else{
                if (vFirstTouchPosForce != Vector2.zero)
					{
						vFirstTouchPosForce = Vector2.zero;
					}
            }
			#endregion
        }else{
			if(RootLink.InputControlMgrLink.isTouchingScreen)
			{
				// The region is chosen on the first touching frame, from finger 0's start
				// position, and is reused until the touch ends and the start point is cleared.
				if(vFirstTouchPosForce == Vector2.zero)
				{
					vFirstTouchPosForce = RootLink.InputControlMgrLink.FingersStartPos[0];
					iState = GetBumpChoiceFromMT(vFirstTouchPosForce);
				}
				bApplyForceTrigger = true;
			}else{
					if (vFirstTouchPosForce != Vector2.zero)
					{
						vFirstTouchPosForce = Vector2.zero;
					}
			}
        }
    }
    public void ApplyForceOnRigs(Vector3 Direction, float Force, Rigidbody2D front, Rigidbody2D back)
    {
        if (bApplyForceTrigger)
        {
            // Clearing the trigger limits each arming to one force, so a held press pushes only as
            // often as ForceOn2DRigidbodies re-arms it.
            bApplyForceTrigger = !bApplyForceTrigger;
            // Top regions push along Direction and bottom regions against it; left regions act on
            // back and right regions on front. Force 500 with fixedDeltaTime 0.02 passes 500 ×
            // 0.02 = 10 times Direction to AddForce.
            switch (iState)
            {
                case iTopLeft:
                    		back.AddForce(Direction * Force * Time.fixedDeltaTime);
                    break;
                case iBottomLeft: 
                    		back.AddForce(-Direction * Force * Time.fixedDeltaTime);
                    break;
                case iTopRight: 
                    		front.AddForce(Direction * Force * Time.fixedDeltaTime);
                    break;
                case iBottomRight: 
                    		front.AddForce(-Direction * Force * Time.fixedDeltaTime);
                    break;
                default:
                    break;
            }
        }
    }
    public void ApplyForceOnRigs(Vector3 direction, float force,Rigidbody2D rig ,bool trigger)
    {
        if (trigger)
        {
            trigger = !trigger;
			// Zeroing velocity first removes the body's current motion, so the added force alone
			// sets where it goes.
			if (rig.velocity != Vector2.zero)
			{
				rig.velocity = Vector2.zero;
			}
                    		rig.AddForce(direction * force * Time.fixedDeltaTime);
        }
    }
	public void ForceOn2DRigidbody () {
        if (MyF.bOnPC)
        {
            if (Input.GetMouseButton(0))
            {
    
		        if (! bTriggerApplyForce) {
			        bTriggerApplyForce = ! bTriggerApplyForce;	
		        }
		    }
        }else{
			// On touch, the trigger arms while finger 0's stored phase reads Began. On PC it arms
			// while the left button is held.
			if (RootLink.InputControlMgrLink.FingersPhase[0] == RootLink.InputControlMgrLink.Began) {
			if (! bTriggerApplyForce) {
			bTriggerApplyForce = ! bTriggerApplyForce;	
			}
			}
        }
	}
	public void MoveTranWithKeyboardArrows(float fMoveSpeed, Transform movetran)
        {
            // Later tests overwrite earlier ones, so diagonals beat single keys, and Left beats
            // Right when both are held: Right plus Left gives "L", and Up plus Down plus Left
            // gives "TL".
            string action = string.Empty;
            if (Input.GetKey(KeyCode.UpArrow))
            {
                action = "T";
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                action = "B";
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                action = "R";
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                action = "L";
            }
            if (Input.GetKey(KeyCode.DownArrow)&& Input.GetKey(KeyCode.LeftArrow))
            {
                action = "BL";
            }
            if (Input.GetKey(KeyCode.DownArrow)&& Input.GetKey(KeyCode.RightArrow))
            {
                action = "BR";
            }
            if (Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.RightArrow))
            {
                action = "TR";
            }
            if (Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.LeftArrow))
            {
                action = "TL";
            }
            // Up and Down move along local z (Vector3.forward), not y, so this suits a transform
            // moving across a ground plane.
            switch (action)
            {
                case "T":
                    // Translate uses local space by default, so the directions are the local
                    // axes; diagonals move about 1.41 times faster than single keys.
                    movetran.Translate(Vector3.forward * fMoveSpeed * Time.deltaTime);
                    action = string.Empty;
                    break;
                case "B":
                    movetran.Translate(-Vector3.forward * fMoveSpeed * Time.deltaTime);
                    action = string.Empty;
                    break;
                case "L":
                    movetran.Translate(-Vector3.right * fMoveSpeed * Time.deltaTime);
                    action = string.Empty;
                    break;
                case "R":
                    movetran.Translate(Vector3.right * fMoveSpeed * Time.deltaTime);
                    action = string.Empty;
                    break;
				case "TR":
                    movetran.Translate(Vector3.forward * fMoveSpeed * Time.deltaTime);
					movetran.Translate(Vector3.right * fMoveSpeed * Time.deltaTime);
                    action = string.Empty;
                    break;
				case "TL":
                    movetran.Translate(Vector3.forward * fMoveSpeed * Time.deltaTime);
					movetran.Translate(-Vector3.right * fMoveSpeed * Time.deltaTime);
                    action = string.Empty;
                    break;
				case "BR":
                    movetran.Translate(-Vector3.forward * fMoveSpeed * Time.deltaTime);
					movetran.Translate(Vector3.right * fMoveSpeed * Time.deltaTime);
                    action = string.Empty;
                    break;
				case "BL":
                    movetran.Translate(-Vector3.forward * fMoveSpeed * Time.deltaTime);
					movetran.Translate(-Vector3.right * fMoveSpeed * Time.deltaTime);
                    action = string.Empty;
                    break;
                default:
                    break;
            }
        }
}
