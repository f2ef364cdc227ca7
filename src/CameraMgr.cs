using UnityEngine;
using UnityEngine.UI;


public class CameraMgr : MonoBehaviour {
	/// <summary>
	/// RootLink gives access to the input manager, the GUI button manager and CameraMgrLink. The
	/// owner must assign it before doLateUpdate runs, because nearly every input path reads through
	/// it.
	/// </summary>
	[System.NonSerialized]
	public Root RootLink;

    #region links
    /// <summary>
    /// doStartSetup overwrites this with Camera.main, so a value set in the Inspector does not
    /// survive setup.
    /// </summary>
    public                  Camera                          cMyCam;
    [System.NonSerialized]
    public                  GameObject                      gCamera;
    [System.NonSerialized]
    public                  Transform                       tCamTransform;
    /// <summary>
    /// FpsCameraSetup builds the yaw and pitch on top of this base rotation. doStartSetup sets it
    /// to MyF.m_qIdentity.
    /// </summary>
    private                 Quaternion                      qOriginalRotation;
    /// <summary>
    /// Chooses which mouse axes FpsCameraSetup applies. As an enum field, its default is 0, which
    /// is MouseXAndY.
    /// </summary>
    private                 RotationAxes                    rAxes;
    #endregion

    #region GUI
    public                  GameObject                      gTextPopPreFab;
    public                  GameObject                      gTextPopPreFabNotMoving;
    public                  GameObject                      gTexturePopPreFab;
    public                  GameObject                      gTextPopCanvas;
    public                  GameObject                      gTextPopPreFabCanvas;
    #endregion

    #region FPS options
    public bool             bFPSCameraOn;
    public                  float                           fMoveSpeed                                  = 5.0f;
    public                  float                           fSensitivityX                               = 10.0f;
    public                  float                           fSensitivityY                               = 10.0f;
                            /// <summary>
                            /// These are the limits passed to MyF.ClampAngle for the accumulated
                            /// yaw (X) and pitch (Y) in FpsCameraSetup.
                            /// </summary>
                            float                           fMinimumX                                   = -360.0f;
                            float                           fMaximumX                                   = 360.0f;
                            float                           fMinimumY                                   = -360.0f;
                            float                           fMaximumY                                   = 360.0f;
                            /// <summary>
                            /// Accumulated yaw and pitch in degrees. They persist between frames,
                            /// so each frame only adds that frame's mouse delta.
                            /// </summary>
                            float                           fRotationX                                  = 0.0f;
                            float                           fRotationY                                  = 0.0f;
                            float                           XAxis;
                            float                           YAxis;
    #endregion

    #region TouchMouse
    /// <summary>
    /// Master switch for the hit checks in doLateUpdate. The bMouse3dHitObj, bMouse2dHitObj and
    /// bTouch3dHitObj flags then choose which casts run.
    /// </summary>
    public                  bool                            bisTMKObjectHit;
    #endregion

    #region CameraDefaultEffect
    /// <summary>
    /// doStartSetup fetches this from the camera object, and the menu ripple on touch uses it.
    /// </summary>
    public                  RippleEffect                    reLink;
    #endregion

    #region bas
    private                 const string                    sMainCameraNm                               = "MainCamera";
    private                 const string                    sPopupCanvasNm                              = "PopUpCanvas";
    #endregion

	#region SkyBox
	private                 bool                            bHasSkyBox;
    private                 Skybox                          sTheSkyBox;
    private                 const string                    sShaderVariableRotation                     = "_Rotation";
                            const string                    sShaderVariableExposure                     = "_Exposure";
    /// <summary>
    /// Direction flag for FlipExposureSkyBox: true while the exposure rises toward 8, false while
    /// it falls toward 0.
    /// </summary>
    private                 bool                            bSkyBoxFlipExposure                         = false;
    private                 float                           fSkyBoxExposure;
    /// <summary>
    /// Skybox rotation in degrees. RotateSkyBox advances it and wraps it to 0 once it passes 360.
    /// </summary>
    private                 float                           fSkyBoxRotation                             = 140f;
    private                 const string                    sShaderVariableTintColour                   = "_Tint Color";
    private                 Material                        mSkyBoxMat;
	#endregion

    #region DirectionalLight
    /// <summary>
    /// doAwake sets this only when it finds a light. RotateDirectionalLight does nothing while it
    /// is false.
    /// </summary>
    private                 bool                            bHasDirectionalLightAttatched;
    public                  GameObject                      gDirectionalLight;
    public                  Transform                       tDirectionalLight;
    #endregion

    #region CameraControl
    /// <summary>
    /// While true, doLateUpdate eases the camera toward vSetTargetPosVariable each frame and clears
    /// the flag once the position matches.
    /// </summary>
    public                  bool                            bDoMove;
    private                 bool                            bDoZoom;
    /// <summary>
    /// Bounds for the orthographic size used by pinch and scroll zoom. DoZoom clamps the real size
    /// into this range.
    /// </summary>
    public                  float                           fOrthoMIN                                   = 0f;
    public                  float                           fOrthoMAX                                   = 20f;
    private                 const float                     fOrthoSPEED                                 = 0.2f;
    private                 Vector3                         vShakePos;
    private                 const float                     fShakeSpeed                                 = 7f;
    /// <summary>
    /// Shake state: OriginalPos is the rest position, shake_intensity is the current offset radius,
    /// and shake_decay is subtracted from it each frame.
    /// </summary>
    private                 Vector3                         OriginalPos;
    private                 float                           shake_decay;
    private                 float                           shake_intensity;
    /// <summary>
    /// Target orthographic size that DoZoom eases toward. SetOrthoSize and StartDoZoom both write
    /// it.
    /// </summary>
    private                 float                           fSetTargetOrthoZoomVariable;
    private                 float                           fMod;
    /// <summary>
    /// Target position that DoMove eases toward. Every queued camera move goes through this field.
    /// </summary>
    private                 Vector3                         vSetTargetPosVariable;
    private                 float                           minX;
    private                 float                           maxX;
    private                 float                           minY;
    private                 float                           maxY;
    private                 float                           vertExtent;
    private                 float                           horzExtent;
                            float                           m_TargetX;
                            float                           m_TargetY;
                            float                           m_TargetZ;
    private                 float                           m_fDistanceToTarget                         = 0f;
    /// <summary>
    /// Lerp rate per second for DoMove. Each StartDoMove call replaces it: 6 for swipes, 7 for
    /// shakes, or the caller's speed.
    /// </summary>
    private                 float                           m_fTargetMoveSpeed                          = 6f;
    private                 Vector3                         vMod;
    private                 const float                     fSwipeSpeed                                 = 6f;
    public                  bool                            bWinSwipeDir;
    public                  bool                            bTouchSwipeDir;
    public                  bool                            bWinSwipe;
                            /// <summary>
                            /// Screen position where the current drag started. Vector3.zero means
                            /// no drag is active, and the swipe and direction methods share this
                            /// field.
                            /// </summary>
                            Vector3                         m_vFirstTouchPos;
                            /// <summary>
                            /// Camera position at the start of a drag, so the drag offset is added
                            /// to a fixed origin rather than to the moving camera.
                            /// </summary>
                            Vector3                         CameraStartSwipePos;
    public                  bool                            bWinPinch;
    public                  bool                            bTouchSwipe;
    public                  bool                            bTouchPinch;
    /// <summary>
    /// Pinch state: the finger distance and ortho size captured on the first two-finger frame, the
    /// current distance, and the size being requested.
    /// </summary>
    private                 float                           fStartDistance;
    private                 float                           fEndDistance;
    private                 float                           fMoveToSize;
    private                 float                           fSavedOrthoSize;
    private                 bool                            bIsPinching                                 = false;
    /// <summary>
    /// Change in ortho size per pixel of change in finger distance in TouchPinch.
    /// </summary>
    private                 const float                     fZoomSCalerDist                             = 0.07f;
    [System.NonSerialized]
	public	string                          DirectionOfSwipeF1;
	[System.NonSerialized]
	public	string                          DirectionOfSwipeF2;
    #endregion

    #region CheckHitObj
    /// <summary>
    /// Smallest distance between the start point and the current point for which CheckDirection
    /// reports a direction.
    /// </summary>
    private                 float                           threshold                                   = 0.01f;
    private                 Vector3                         posoftouch;
    private                 GameObject                      gCheckHitObj;
    /// <summary>
    /// Radius of the Physics2D overlap circle in GetClosestGToFromScreenToWorld. doStartSetup
    /// replaces it with the value from TowerDefenceVariables.
    /// </summary>
    private                 float                           fSizeOfCheckRadiusCollider                 = 0.5f;
    private                 Collider2D[]                    colliders;
    private                 float                           fClosestDist;
    private                 float                           fThisDist;
    private                 Ray                             rRay;
    private                 RaycastHit                      rhHit;
    private                 RaycastHit2D                    rhHit2d;
    /// <summary>
    /// Result of the last hit check. It is null when nothing was hit or when the hit object's name
    /// failed MyF.isMoveObjNm.
    /// </summary>
    public                  GameObject                      gHitObj;
    /// <summary>
    /// triangleIndex of the last 3D raycast hit. Unity reports -1 unless the collider is a
    /// MeshCollider.
    /// </summary>
    public                  int                             iTriangleNo;
    public                  int                             iLastTriangleNo;
    public  bool                                            bMouse3dHitObj;
    public  bool                                            bMouse2dHitObj;
    public  bool                                            bTouch3dHitObj;
    #endregion

    #region MoveObj
    /// <summary>
    /// Drag anchors for MoveObjWithSwipe: the pointer's screen position and the target's position
    /// when the drag began. Zero means not yet anchored.
    /// </summary>
    Vector3                         vFirstTouchMoveItem;
    Vector3                         vTargetTouchMoveItem;
    /// <summary>
    /// Offset from the pivot, clamped between the two radii, in MoveObjWithTouchMouseCircle.
    /// </summary>
    Vector3                         allowedPos;
    #endregion

    #region KeepCameraOnTarget
    /// <summary>
    /// KeepCameraOnTarget keeps a target inside the band from 10% to 90% of the screen on both
    /// axes.
    /// </summary>
    private const float             fScreenEdgeMargenMax                       = 0.9f;
    private const float             fScreenEdgeMargenMin                       = 0.1f;
    #endregion

    #region Setup
    /// <summary>
    /// Looks up a scene object named Directional light. If found, it flips
    /// bHasDirectionalLightAttatched (false by default, so a single call sets it true) and caches
    /// the transform that doStartSetup and RotateDirectionalLight use.
    /// </summary>
    public void doAwake()
    {
        gDirectionalLight = GameObject.Find("Directional light");
        if (gDirectionalLight)
        {
            bHasDirectionalLightAttatched = !bHasDirectionalLightAttatched;
            tDirectionalLight = gDirectionalLight.transform;
        }
    }

    /// <summary>
    /// Binds to Camera.main and seeds the move and zoom targets with the camera's current position
    /// and size, so the first DoMove or DoZoom does not pull toward stale values. It must run after
    /// doAwake, because its last step writes tDirectionalLight, which only doAwake sets.
    /// </summary>
    public void doStartSetup()
    {
        cMyCam = Camera.main;
        gCamera = cMyCam.gameObject;
        tCamTransform = gCamera.transform;
        vSetTargetPosVariable = tCamTransform.position;
        fSetTargetOrthoZoomVariable = cMyCam.orthographicSize;
        
        // Skybox support is optional. Without a Skybox component, bHasSkyBox stays false and
        // RotateSkyBox leaves the material alone.
        sTheSkyBox = gCamera.GetComponent<Skybox>();
        if (sTheSkyBox)
        {
            bHasSkyBox = !bHasSkyBox;
            mSkyBoxMat = sTheSkyBox.material;
        }

        // doAwake is called directly on the result of this lookup, so the camera object is
        // expected to carry a RippleEffect.
        reLink = gCamera.GetComponent<RippleEffect>();
        reLink.doAwake();
        qOriginalRotation = MyF.m_qIdentity;
        gTextPopCanvas = GameObject.Find(sPopupCanvasNm);
        fSizeOfCheckRadiusCollider = TowerDefenceVariables.fSizeOfSelectItemRadius;
        // Gives the light a fixed starting yaw of 90 degrees, from which RotateDirectionalLight
        // turns it.
        tDirectionalLight.rotation = Quaternion.Euler(0f, 90f, 0f);
    }
    #endregion
    #region Updater
    /// <summary>
    /// Runs once per frame in this order: sky and light rotation, shake, the queued move and zoom,
    /// FPS control, drag and pinch input, hit checks, then swipe direction. Shake comes before the
    /// DoMove step, so a shake target set this frame is eased toward in the same frame. Drag and
    /// pinch come after it, so their new targets start moving the camera on the next frame.
    /// </summary>
    public void doLateUpdate()
    {
        RotateSkyBox(1f);

        if (MyF.iGameState == MyF.iPlayState)
        {
            RotateDirectionalLight(5f);

            if (!RootLink.InputControlMgrLink.isTouchingScreen)
            {
                // Each frame picks a random point within shake_intensity of the rest position,
                // keeps its z, and shrinks the radius by shake_decay. With intensity 0.5 and decay
                // 0.3, frames use radii 0.5 and 0.2. The value then becomes -0.1, so the next
                // frame takes the else branch, zeroes it and puts the camera back at OriginalPos.
                if (shake_intensity > 0f)
                {
                    vShakePos = OriginalPos + Random.insideUnitSphere * shake_intensity;
                    vShakePos.z = OriginalPos.z;
                    shake_intensity = shake_intensity - shake_decay;
                    StartDoMove(vShakePos, fShakeSpeed);
                }
                else if (shake_intensity != 0f)
                {
                    shake_intensity = 0f;
                    SetCameraPos(OriginalPos);
                }
            }
            else
            {
                // While a finger or the mouse is down during play, the shake pauses. The rest
                // position follows the camera, so the shake resumes around wherever the player
                // dragged it.
                if (shake_intensity > 0f && OriginalPos != tCamTransform.position)
                {
                    OriginalPos = tCamTransform.position;
                }
            }
        }

        if (MyF.iGameState == MyF.iMenuState)
        {
            RotateDirectionalLight(10f);

            // The ripple fires only for a press that is not on a GUI button and only while
            // KeyBoardAnyKeyDown is set. The screen point is converted to viewport units (0 to 1)
            // before RippleEffect.Emit.
            if (!RootLink.InputControlMgrLink.isTouchingScreenBtn && RootLink.InputControlMgrLink.isTouchingScreen && RootLink.InputControlMgrLink.KeyBoardAnyKeyDown)
            {
                if (MyF.bOnPC) posoftouch = RootLink.CameraMgrLink.cMyCam.ScreenToViewportPoint(RootLink.InputControlMgrLink.vMousePos);
                else posoftouch = RootLink.CameraMgrLink.cMyCam.ScreenToViewportPoint(RootLink.InputControlMgrLink.FingersPos[0]);
                RootLink.CameraMgrLink.reLink.Emit(posoftouch);
            }

            // Same shake as in play, except that in the menu it also runs while the screen is
            // being touched.
            if (shake_intensity > 0f)
            {
                vShakePos = OriginalPos + Random.insideUnitSphere * shake_intensity;
                vShakePos.z = OriginalPos.z;
                shake_intensity = shake_intensity - shake_decay;
                StartDoMove(vShakePos, fShakeSpeed);
            }
            else if (shake_intensity != 0f)
            {
                shake_intensity = 0f;
                SetCameraPos(OriginalPos);
            }
        }

        // Distance:
        if (bDoMove == true)
        {
            // Clamping is off here (false, with zero bounds), so this is a plain ease toward the
            // target. Unity's Vector3 == treats positions within about 1e-5 as equal, which lets
            // the ever-shrinking lerp count as arrived and clear bDoMove.
            DoMove(tCamTransform, vSetTargetPosVariable, 0f, 0f, 0f, 0f, false);

            if (tCamTransform.position == vSetTargetPosVariable)
            {
                bDoMove = !bDoMove;
            }
        }
        // Zoom:
        if (bDoZoom == true)
        {
            // The zoom ends only when orthographicSize equals the target exactly as a float.
            DoZoom(fOrthoSPEED, fSetTargetOrthoZoomVariable, fOrthoMIN, fOrthoMAX);

            if (cMyCam.orthographicSize == fSetTargetOrthoZoomVariable)
            {
                bDoZoom = !bDoZoom;
            }
        }
        // FPS Camera:
        if (bFPSCameraOn == true)
        {
            FpsCameraSetup();
        }

        // Touch and mouse control
        if (!RootLink.InputControlMgrLink.isTouchingScreenBtn)
        {      
            if (MyF.bOnPC == true)
            {
                if (bWinSwipe == true) WinSwipe();
                if (bWinPinch == true) WinPinch(fOrthoMIN, fOrthoMAX);
            }
            else
            {
                if (bTouchSwipe == true) TouchSwipe();
                if (bTouchPinch == true) TouchPinch(fOrthoMIN, fOrthoMAX);
            }
        }

        //Checkhit:
        if (bisTMKObjectHit == true)
        {
            //Check hit under mouse:
			if (bMouse3dHitObj) MouseCheckHitObj3d();
			if (bMouse2dHitObj) MouseCheckHitObj2d();
			
			if (bTouch3dHitObj) TouchCheckHitObj3d();

            if (gHitObj)
            {
            }
        }

        //directions on screen:
        if (bTouchSwipeDir == true) TouchDir();
        if (bWinSwipeDir == true) WinDir();

    }
    #endregion

    #region CamPosUpdate
    public void AttatchCameraToTransform(Transform attatchTo)
    {
        MyF.AttatchTransformToTransform(tCamTransform, attatchTo);
    }

    public void DeatatchCameraFromTransform()
    {
        MyF.DetatchTransformFromTransform(tCamTransform);
    }

    /// <summary>
    /// Teleports the camera and also resets vSetTargetPosVariable, so an active DoMove stops
    /// pulling toward an older target. When the camera is already at pos, both writes are skipped.
    /// </summary>
    public void SetCameraPos(Vector3 pos)
    {
        if (tCamTransform.position != pos)
        {
            tCamTransform.position = pos;
            vSetTargetPosVariable = pos;
        }
    }

    /// <summary>
    /// Sets the size immediately and matches the zoom target, so a running DoZoom settles on the
    /// new size instead of easing away from it.
    /// </summary>
    public void SetOrthoSize(float size)
    {
        if (cMyCam.orthographicSize != size)
        {
            cMyCam.orthographicSize = size;
            fSetTargetOrthoZoomVariable = size;
        }
    }

    /// <summary>
    /// Starts a shake around the camera's current position, which doLateUpdate consumes until the
    /// intensity drops to zero or below. Calling it again mid-shake restarts from the current
    /// position, which is already offset.
    /// </summary>
    public void ShakeScreen(float intensity, float decay)
    {
        OriginalPos = tCamTransform.position;
        shake_intensity = intensity;
        shake_decay = decay;
    }

    //Old style:
    public void StartDoZoom(float Size)
    {
        // This only records the target and raises bDoZoom. The easing itself happens in
        // doLateUpdate through DoZoom.
        fSetTargetOrthoZoomVariable = Size;
        bDoZoom = true;
    }

    /// <summary>
    /// Each call covers 20% of the remaining gap, then clamps into [min, max]. fOrthoSPEED is a
    /// fixed Lerp factor and is not scaled by Time.deltaTime. Zooming from size 10 toward 5 gives
    /// 9, then 8.2, then 7.56, and so on.
    /// </summary>
    private void DoZoom(float speed, float target, float min, float max)
    {
        fMod = Mathf.Lerp(cMyCam.orthographicSize, target, speed);
        fMod = Mathf.Clamp(fMod, min, max);
        cMyCam.orthographicSize = fMod;
    }

    /// <summary>
    /// Queues an eased move by setting the lerp rate and the target and raising bDoMove; the motion
    /// itself happens in the next doLateUpdate. A later call in the same frame overwrites an
    /// earlier one.
    /// </summary>
    public void StartDoMove(Vector3 pos, float fSpeed)
    {
		m_fTargetMoveSpeed              =                   fSpeed;
        vSetTargetPosVariable = pos;
        bDoMove = true; 
    }

    /// <summary>
    /// Eases each axis separately with t = m_fTargetMoveSpeed × deltaTime. At speed 6 and 60 fps, t
    /// is 0.1, so each frame covers a tenth of the remaining gap. Mathf.Lerp clamps t to 1, so a
    /// very long frame simply lands on the target.
    /// </summary>
    private void DoMove(Transform camtran, Vector3 Target, float mapXmin, float mapXmax, float mapYmin, float mapYmax, bool Clamp)
    {
        if (camtran.position != Target)
        {
            m_TargetX = Mathf.Lerp(camtran.position.x, Target.x, m_fTargetMoveSpeed * Time.deltaTime);
            m_TargetY = Mathf.Lerp(camtran.position.y, Target.y, m_fTargetMoveSpeed * Time.deltaTime);
            m_TargetZ = Mathf.Lerp(camtran.position.z, Target.z, m_fTargetMoveSpeed * Time.deltaTime);
        }
        else
        {
            // Already at the target, so the target is copied exactly and vSetTargetPosVariable is
            // kept in step.
            m_TargetX = Target.x;
            m_TargetY = Target.y;
            m_TargetZ = Target.z;
            vSetTargetPosVariable = Target;
        }

        // Optional border clamp. The half-view extents are the ortho size and that size times the
        // aspect ratio, and the limits keep the view edges inside the given map size. At size 5
        // and 1920×1080 the horizontal extent is about 8.89, so with mapXmin and mapXmax of 40,
        // minX is about -11.11 and maxX about 11.11. Z is never clamped.
        if (Clamp == true)
        {
            //set borders
            vertExtent = cMyCam.orthographicSize;
            horzExtent = vertExtent * Screen.width / Screen.height;

            minX = horzExtent - mapXmin / 2.0f;
            maxX = mapXmax / 2.0f - horzExtent;
            minY = vertExtent - mapYmin / 2.0f;
            maxY = mapYmax / 2.0f - vertExtent;
            //dovers:
            m_TargetX = Mathf.Clamp(m_TargetX, minX, maxX);
            m_TargetY = Mathf.Clamp(m_TargetY, minY, maxY);
        }
        //set
        vMod.Set(m_TargetX, m_TargetY, m_TargetZ);

        camtran.position = vMod;
    }


    /// <summary>
    /// W, A, S and D move the camera in its local space at fMoveSpeed units per second. Rotation
    /// changes only while some key or mouse button is held (Input.anyKey). The angles are
    /// accumulated, clamped with MyF.ClampAngle, and rebuilt from qOriginalRotation each frame: yaw
    /// about the up axis, then pitch about the left axis.
    /// </summary>
    private void FpsCameraSetup()
    {
        if (Input.GetKey(KeyCode.W))
            tCamTransform.Translate(Vector3.forward * fMoveSpeed * Time.deltaTime);
        if (Input.GetKey(KeyCode.S))
            tCamTransform.Translate(-Vector3.forward * fMoveSpeed * Time.deltaTime);
        if (Input.GetKey(KeyCode.A))
            tCamTransform.Translate(-Vector3.right * fMoveSpeed * Time.deltaTime);
        if (Input.GetKey(KeyCode.D))
            tCamTransform.Translate(Vector3.right * fMoveSpeed * Time.deltaTime);

        if (Input.anyKey)
        {
            XAxis = Input.GetAxis("Mouse X");
            YAxis = Input.GetAxis("Mouse Y");
            if (rAxes == RotationAxes.MouseXAndY)
            {
                fRotationX += XAxis * fSensitivityX;
                fRotationY += YAxis * fSensitivityY;

                fRotationX = MyF.ClampAngle(fRotationX, fMinimumX, fMaximumX);
                fRotationY = MyF.ClampAngle(fRotationY, fMinimumY, fMaximumY);

                Quaternion xQuaternion = Quaternion.AngleAxis(fRotationX, Vector3.up);
                Quaternion yQuaternion = Quaternion.AngleAxis(fRotationY, Vector3.left);

                tCamTransform.localRotation = qOriginalRotation * xQuaternion * yQuaternion;
            }
            else if (rAxes == RotationAxes.MouseX)
            {
                fRotationX += XAxis * fSensitivityX;

                fRotationX = MyF.ClampAngle(fRotationX, fMinimumX, fMaximumX);

                Quaternion xQuaternion = Quaternion.AngleAxis(fRotationX, Vector3.up);
                tCamTransform.localRotation = qOriginalRotation * xQuaternion;
            }
            else
            {
                fRotationY += YAxis * fSensitivityY;
                fRotationY = MyF.ClampAngle(fRotationY, fMinimumY, fMaximumY);
                Quaternion yQuaternion = Quaternion.AngleAxis(fRotationY, Vector3.left);
                tCamTransform.localRotation = qOriginalRotation * yQuaternion;
            }
        }
    }
    #endregion

    #region GUItools
    //show gui
    public void CanvasTextPopUp(Vector3 pos, Color col, int size, string text, float x = 0f, float y = 0f, bool isworldtoscreenpos = true)
    {
        // Screen-space popup. pos is a world point converted to pixels, unless isworldtoscreenpos
        // is false, in which case pos is already in pixels. x and y are pixel offsets, and z is
        // zeroed.
        if (isworldtoscreenpos)
        {
            vMod = cMyCam.WorldToScreenPoint(pos);
        }
        else
        {
            vMod = pos;
        }
        vMod.x += x;
        vMod.y += y;
        vMod.z = 0f;

		// The prefab's Text sits on a child object. The root of the new instance is parented under
		// the popup canvas, with worldPositionStays false keeping its local layout, and then the
		// Text transform itself is moved to the screen point.
		MyF.m_gModableGUIText = Instantiate(gTextPopPreFabCanvas, Vector3.zero, MyF.m_qIdentity).GetComponentInChildren<Text>();
        MyF.m_gModableGUIText.transform.root.transform.SetParent(gTextPopCanvas.transform, false);
		MyF.m_gModableGUIText.transform.position = vMod;
        //--setup
      
        if (MyF.m_gModableGUIText)
        {
			MyF.m_gModableGUIText.text = text;
			MyF.m_gModableGUIText.color = col;
            // Scale depends on orientation: MyF.vFullScale in portrait, MyF.vFourtyPercentScale
            // otherwise.
            if (RootLink.GuiButtonManagerLink.bIsPortrait)
            {
				MyF.m_gModableGUIText.transform.localScale = MyF.vFullScale;
            }
            else
            {
				MyF.m_gModableGUIText.transform.localScale = MyF.vFourtyPercentScale;
            }
        }

    }

    /// <summary>
    /// Unlike CanvasTextPopUp, this places the instance at viewport coordinates (0 to 1 across the
    /// screen), so x and y are fractions of the screen: 0.05 shifts it by 5% of the width or
    /// height. bMovingDie picks between the two text prefabs, and the result is stored in the
    /// shared MyF.m_gModableGUIText.
    /// </summary>
    public void GuiTextPopUp(Vector3 pos, Color col, int size, string text, float x, float y, bool bMovingDie)
    {
        vMod = cMyCam.WorldToViewportPoint(pos);
        vMod.x += x;
        vMod.y += y;
        vMod.z = 0f;

        if (bMovingDie)
        {
			MyF.m_gModableGUIText = Instantiate(gTextPopPreFab, vMod, MyF.m_qIdentity).GetComponent<Text>();
        }
        else
        {
			MyF.m_gModableGUIText = Instantiate(gTextPopPreFabNotMoving, vMod, MyF.m_qIdentity).GetComponent<Text>();
        }
        //--setup
        if (MyF.m_gModableGUIText)
        {
			MyF.m_gModableGUIText.text = text;
			MyF.m_gModableGUIText.color = col;
			MyF.m_gModableGUIText.fontSize = size;
        }
    }

    /// <summary>
    /// Also positioned in viewport units. The sprite is replaced only when a non-null one is
    /// passed; otherwise the prefab's own sprite stays. size overrides only the y scale, leaving x
    /// and z as the prefab set them.
    /// </summary>
    public void GuiTexturePopUp(Sprite texture, Vector3 pos, float size, float x, float y)
    {
        vMod = cMyCam.WorldToViewportPoint(pos);
        vMod.x = vMod.x + x;
        vMod.y = vMod.y + y;
        vMod.z = 0f;
        //--prefab
		MyF.m_gModableGUITexture = Instantiate(gTexturePopPreFab, vMod, MyF.m_qIdentity).GetComponent<Image>();

        //--setup

        if (texture)
        {
			if (MyF.m_gModableGUITexture.sprite != texture)
            {
				MyF.m_gModableGUITexture.sprite = texture;
            }
        }

		vMod = MyF.m_gModableGUITexture.transform.localScale;
		vMod.y = size;
		MyF.m_gModableGUITexture.transform.localScale = vMod;
    }
    #endregion

    #region Special
    /// <summary>
    /// Mouse drag-to-pan. The anchor is the press point plus the camera position at that moment.
    /// Each held frame, the world distance from the anchor to the cursor is negated and added to
    /// the start position, so the scene stays under the cursor while the camera moves the other
    /// way. Both points go through the current camera, so with an orthographic view the offset does
    /// not drift as the camera moves.
    /// </summary>
    private void WinSwipe()
    {
        //get position
        // Handle finger movements based on tap
        if (Input.GetMouseButtonDown(0))
        {
            m_vFirstTouchPos = RootLink.InputControlMgrLink.vMousePos;
            CameraStartSwipePos = tCamTransform.position;
        }

        if (RootLink.InputControlMgrLink.isTouchingScreen)
        {
            // Re-anchors a held press whose button-down frame was missed, for example after
            // TurnCameraOn cleared the anchor.
            if (m_vFirstTouchPos == Vector3.zero)
            {
                m_vFirstTouchPos = RootLink.InputControlMgrLink.vMousePos;
                CameraStartSwipePos = tCamTransform.position;
            }


            MyF.m_vModablePosV3 = (cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.vMousePos) - cMyCam.ScreenToWorldPoint(m_vFirstTouchPos));
            MyF.m_vModablePosV3 *= -1;

            StartDoMove(MyF.m_vModablePosV3 + CameraStartSwipePos, fSwipeSpeed);
        }
        else
        {
            // Releasing the button returns both anchors to the zero sentinel.
            if (m_vFirstTouchPos != Vector3.zero)
                m_vFirstTouchPos = Vector3.zero;

            if (CameraStartSwipePos != Vector3.zero)
                CameraStartSwipePos = Vector3.zero;
        }
    }

    /// <summary>
    /// Each scroll tick nudges the zoom target by 0.3: scrolling up shrinks the ortho size (zooms
    /// in), scrolling down grows it, so from 5 one tick up asks for 4.7. The bound test comes
    /// before the step, so the target can pass min or max by up to 0.3, but DoZoom's clamp keeps
    /// the real size inside.
    /// </summary>
    private void WinPinch(float min, float max)
    {
        if (Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            if (fSetTargetOrthoZoomVariable > min) fSetTargetOrthoZoomVariable -= 0.3f;
            StartDoZoom(fSetTargetOrthoZoomVariable);
        }
        else if (Input.GetAxis("Mouse ScrollWheel") < 0)
        {
            if (fSetTargetOrthoZoomVariable < max) fSetTargetOrthoZoomVariable += 0.3f;
            StartDoZoom(fSetTargetOrthoZoomVariable);
        }   
    }

    /// <summary>
    /// Reports the direction from the press point to the cursor on every held frame, sharing
    /// m_vFirstTouchPos with WinSwipe. On release, the string becomes No movement once, at the
    /// moment the anchor is cleared.
    /// </summary>
    private void WinDir()
    {
        // Handle finger movements based on tap
        if (Input.GetMouseButtonDown(0))
        {
            m_vFirstTouchPos = RootLink.InputControlMgrLink.vMousePos;
        }

        if (RootLink.InputControlMgrLink.isTouchingScreen)
        {
            if (m_vFirstTouchPos == Vector3.zero)
                m_vFirstTouchPos = RootLink.InputControlMgrLink.vMousePos;

            DirectionOfSwipeF1 = CheckDirection(m_vFirstTouchPos, RootLink.InputControlMgrLink.vMousePos);
        }
        else
        {
            if (m_vFirstTouchPos != Vector3.zero)
            {
                m_vFirstTouchPos = Vector3.zero;
                DirectionOfSwipeF1 = "No movement";
            }
        }
    }

    /// <summary>
    /// Single-finger version of WinSwipe that anchors on the first one-finger frame. Any other
    /// finger count, including a second finger landing, clears the anchors, so the next one-finger
    /// drag starts fresh.
    /// </summary>
    private void TouchSwipe()
    {
        if (RootLink.InputControlMgrLink.iTouchCount == 1)
        {
            if (m_vFirstTouchPos == Vector3.zero)
            {
                m_vFirstTouchPos = RootLink.InputControlMgrLink.FingersPos[0];
                CameraStartSwipePos = tCamTransform.position;
            }

            // A one-pixel dead zone keeps a finger resting near its start point from issuing
            // moves.
            if (Vector3.Distance(RootLink.InputControlMgrLink.FingersPos[0], m_vFirstTouchPos) > 1f && m_vFirstTouchPos != Vector3.zero)
            {
                MyF.m_vModablePosV3 = (cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.FingersPos[0]) - cMyCam.ScreenToWorldPoint(m_vFirstTouchPos));
                MyF.m_vModablePosV3 *= -1;
               
                StartDoMove(CameraStartSwipePos + MyF.m_vModablePosV3, fSwipeSpeed);
            }
        }
        else
        {
            if (m_vFirstTouchPos != Vector3.zero)
                m_vFirstTouchPos = Vector3.zero;

            if (CameraStartSwipePos != Vector3.zero)
                CameraStartSwipePos = Vector3.zero;
        }
    }

    /// <summary>
    /// The size follows the change in finger distance: saved size + (start distance − current
    /// distance) × 0.07, so spreading the fingers zooms in. With a saved size of 5, a start of 300
    /// px and a current 340 px, the result is 5 − 2.8 = 2.2, inside (0, 20), so it is requested. A
    /// result at or beyond either bound is ignored, and the last accepted target stands.
    /// </summary>
    private void TouchPinch(float min, float max)
    {
        //pinch
        if (RootLink.InputControlMgrLink.iTouchCount == 2)
        {
            fEndDistance = Vector3.Distance(RootLink.InputControlMgrLink.FingersPos[0], RootLink.InputControlMgrLink.FingersPos[1]);
            
            if (!bIsPinching)
            {
                fStartDistance = Vector3.Distance(RootLink.InputControlMgrLink.FingersPos[0], RootLink.InputControlMgrLink.FingersPos[1]);
                fSavedOrthoSize = cMyCam.orthographicSize;
                bIsPinching = !bIsPinching;
            }
        }
        else
        {
            // Lifting a finger ends the pinch, so the next two-finger frame captures a fresh start
            // distance and size.
            if (bIsPinching)
            {
                bIsPinching = !bIsPinching;
            }
        }
        if (bIsPinching)
        {
            fMoveToSize = fSavedOrthoSize + ((fStartDistance - fEndDistance) * fZoomSCalerDist);
            
            if (fMoveToSize > min && fMoveToSize < max)
            {
                StartDoZoom(fMoveToSize);
            }
        }
    }

    /// <summary>
    /// Anchors to FingersStartPos[0] and reports directions for fingers 0 and 1, both measured from
    /// that one anchor. Both strings reset to No movement on release. FingersPos[1] is read
    /// whenever the screen is touched.
    /// </summary>
    private void TouchDir()
    {
        if (m_vFirstTouchPos == Vector3.zero && RootLink.InputControlMgrLink.isTouchingScreen)
            m_vFirstTouchPos = RootLink.InputControlMgrLink.FingersStartPos[0];

        if (RootLink.InputControlMgrLink.isTouchingScreen)
        {
            DirectionOfSwipeF1 = CheckDirection(m_vFirstTouchPos, RootLink.InputControlMgrLink.FingersPos[0]);
            DirectionOfSwipeF2 = CheckDirection(m_vFirstTouchPos, RootLink.InputControlMgrLink.FingersPos[1]);
        }
        else
        {
            if (m_vFirstTouchPos != Vector3.zero)
            {
                m_vFirstTouchPos = Vector3.zero;
                DirectionOfSwipeF1 = "No movement";
                DirectionOfSwipeF2 = "No movement";
            }
        }
    }

    /// <summary>
    /// Classifies the normalized movement by its dot product with up. A value of 0.5 or more means
    /// within 60 degrees of up, and -0.5 or less means within 60 degrees of down; otherwise the dot
    /// product with right decides between Right and Left. A move of (3,4) normalizes to (0.6,0.8),
    /// giving a dot with up of 0.8, so Up. A move of (-4,1) gives about 0.24 with up and about
    /// -0.97 with right, so Left. Distances under threshold give No movement, and the answer is
    /// also left in MyF.m_sModableString.
    /// </summary>
    public string CheckDirection(Vector3 first, Vector3 now)
    {
        MyF.m_vModablePosV3 = now - first;
        MyF.m_vModablePosV3.Normalize();
        MyF.m_fModableFloat = Vector3.Dot(MyF.m_vModablePosV3, Vector3.up);

        if (Vector3.Distance(first, now) < threshold)
        {
            MyF.m_sModableString = "No movement";
        }
        else if (MyF.m_fModableFloat >= 0.5f)
        {
            MyF.m_sModableString = "Up";
        }
        else if (MyF.m_fModableFloat <= -0.5f)
        {
            MyF.m_sModableString = "Down";
        }
        else
        {
            MyF.m_fModableFloat = Vector3.Dot(MyF.m_vModablePosV3, Vector3.right);

            if (MyF.m_fModableFloat >= 0.5f)
            {
                MyF.m_sModableString = "Right";
            }
            else
            {
                MyF.m_sModableString = "Left";
            }
        }
        return MyF.m_sModableString;
    }

    /// <summary>
    /// Same test as CheckDirection, but against tTran.up and tTran.right, so the directions follow
    /// that transform's orientation instead of the world axes.
    /// </summary>
    public string CheckDirectionWithSetTran(Vector3 first, Vector3 now, Transform tTran)
    {
        MyF.m_vModablePosV3 = now - first;
        MyF.m_vModablePosV3.Normalize();
        MyF.m_fModableFloat = Vector3.Dot(MyF.m_vModablePosV3, tTran.up);
        
        if (Vector3.Distance(first, now) < threshold)
        {
            MyF.m_sModableString = "No movement";
        }
        else if (MyF.m_fModableFloat >= 0.5f)
        {
            MyF.m_sModableString = "Up";
        }
        else if (MyF.m_fModableFloat <= -0.5f)
        {
            MyF.m_sModableString = "Down";
        }
        else
        {
            MyF.m_fModableFloat = Vector3.Dot(MyF.m_vModablePosV3, tTran.right);

            if (MyF.m_fModableFloat >= 0.5f)
            {
                MyF.m_sModableString = "Right";
            }
            else if (MyF.m_fModableFloat <= -0.5f)
            {
                MyF.m_sModableString = "Left";
            }
        }
        return MyF.m_sModableString;
    }

    /// <summary>
    /// Converts the pointer (the mouse on PC, the first finger otherwise) to world space through
    /// the given camera and collects the 2D colliders within fSizeOfCheckRadiusCollider. It returns
    /// the object whose transform is nearest that point, or null. Distance is measured to the
    /// collider's transform, not its surface, and in 3D, so z differences count. The starting best
    /// of 100 excludes anything 100 or more units away.
    /// </summary>
    public GameObject GetClosestGToFromScreenToWorld(Camera Cam)
    {
        gCheckHitObj = null;
        if (MyF.bOnPC) posoftouch = Cam.ScreenToWorldPoint(RootLink.InputControlMgrLink.vMousePos);
        else posoftouch = Cam.ScreenToWorldPoint(RootLink.InputControlMgrLink.FingersPos[0]);

        colliders = Physics2D.OverlapCircleAll(posoftouch, fSizeOfCheckRadiusCollider);
        if (colliders.Length > 0)
        {
            fClosestDist = 100f;
            foreach (Collider2D c in colliders)
            {
                if (c)
                {
                    fThisDist = Vector3.Distance(c.transform.position, posoftouch);
                    if (fThisDist < fClosestDist)
                    {
                        fClosestDist = fThisDist;
                        gCheckHitObj = c.gameObject;
                    }
                }
            }
        }
        return gCheckHitObj;

    }
    #endregion

    #region CheckHitObj
    /// <summary>
    /// Casts from the mouse into the 3D scene and keeps the hit object only if its name passes
    /// MyF.isMoveObjNm. iTriangleNo keeps the hit's index even when that name filter clears
    /// gHitObj.
    /// </summary>
    private void MouseCheckHitObj3d()
    {
        gHitObj = null;
       
        rRay = cMyCam.ScreenPointToRay(RootLink.InputControlMgrLink.vMousePos);
        // 500 is the ray length in world units. Only a movable object (MyF.isMoveObjNm) is kept.
        if (Physics.Raycast(rRay, out rhHit, 500))
        {
            iTriangleNo = rhHit.triangleIndex;
            gHitObj = rhHit.collider.gameObject;
            if (!MyF.isMoveObjNm(gHitObj.name))
            {
                gHitObj = null;
            }

        }
    }

    /// <summary>
    /// 2D variant. It builds the camera ray from the mouse or the first finger, then passes the
    /// ray's origin and direction to Physics2D.Raycast, which uses only their x and y.
    /// </summary>
    private void MouseCheckHitObj2d()
    {
        gHitObj = null;
        if (MyF.bOnPC == true)
        {
            rRay = cMyCam.ScreenPointToRay(RootLink.InputControlMgrLink.vMousePos);

        }
        else
        {
            rRay = cMyCam.ScreenPointToRay(RootLink.InputControlMgrLink.FingersPos[0]);
        }

        rhHit2d = Physics2D.Raycast(rRay.origin, rRay.direction);
        if (rhHit2d)
        {
            gHitObj = rhHit2d.collider.gameObject;
            if (!MyF.isMoveObjNm(gHitObj.name))
            {
                gHitObj = null;
            }
        }
    }

    /// <summary>
    /// Touch variant with unlimited ray length. The finger's z is forced to 0 before the ray is
    /// built.
    /// </summary>
    private void TouchCheckHitObj3d()
    {
        gHitObj = null;
        MyF.m_vModablePosV3.x = RootLink.InputControlMgrLink.FingersPos[0].x;
        MyF.m_vModablePosV3.y = RootLink.InputControlMgrLink.FingersPos[0].y;
        MyF.m_vModablePosV3.z = 0;

        rRay = cMyCam.ScreenPointToRay(MyF.m_vModablePosV3);
        if (Physics.Raycast(rRay, out rhHit, Mathf.Infinity))
        {
            iTriangleNo = rhHit.triangleIndex;
            gHitObj = rhHit.collider.gameObject;
            if (!MyF.isMoveObjNm(gHitObj.name))
            {
                gHitObj = null;
            }
        }
    }

    /// <summary>
    /// Clears the last hit result but leaves iTriangleNo as it is.
    /// </summary>
    private void ResetHitObj()
    {
        //leftbutton:
        gHitObj = null;

    }

    //move obj sideways:
   private void MoveObjWithSwipe(Transform Target)
    {
        //get position
        if (MyF.bOnPC == true)
        {
            // Drag with a grab offset: the target moves by the pointer's world displacement since
            // the anchor, so it does not jump to the pointer. On PC the anchor is set on
            // mouse-down. The touch branch below anchors once while the fields are zero and keeps
            // that anchor until ResetFirstTouchSelect zeroes it.
            if (Input.GetMouseButtonDown(0))
            {
                //rest distance template
                vFirstTouchMoveItem = RootLink.InputControlMgrLink.vMousePos;
                vTargetTouchMoveItem = Target.position;
            }

            if (RootLink.InputControlMgrLink.isTouchingScreen)
            {
                MyF.m_vModablePosV3.x = vTargetTouchMoveItem.x + (cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.vMousePos).x - cMyCam.ScreenToWorldPoint(vFirstTouchMoveItem).x);
                MyF.m_vModablePosV3.y = vTargetTouchMoveItem.y + (cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.vMousePos).y - cMyCam.ScreenToWorldPoint(vFirstTouchMoveItem).y);
                // Only x and y follow the pointer; the target keeps its own z.
                MyF.m_vModablePosV3.z = Target.position.z;
                Target.position = MyF.m_vModablePosV3;
            }
        }
        if (MyF.bOnPC == false)
        {
            if (vFirstTouchMoveItem == Vector3.zero)
            {
                //rest distance template
                vFirstTouchMoveItem = RootLink.InputControlMgrLink.FingersPos[0];
             }

            if (vTargetTouchMoveItem == Vector3.zero)
            {
                //rest distance template
                vTargetTouchMoveItem = Target.position;
            }

            if (RootLink.InputControlMgrLink.isTouchingScreen)
            {
                MyF.m_vModablePosV3.x = vTargetTouchMoveItem.x + (cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.FingersPos[0]).x - cMyCam.ScreenToWorldPoint(vFirstTouchMoveItem).x);
                MyF.m_vModablePosV3.y = vTargetTouchMoveItem.y + (cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.FingersPos[0]).y - cMyCam.ScreenToWorldPoint(vFirstTouchMoveItem).y);
                MyF.m_vModablePosV3.z = Target.position.z;
                Target.position = MyF.m_vModablePosV3;

            }
        }
    }

    /// <summary>
    /// Returns the MoveObjWithSwipe anchors to the zero sentinel, so the next touch drag
    /// re-anchors.
    /// </summary>
    private void ResetFirstTouchSelect()
    {
        if (vFirstTouchMoveItem != Vector3.zero)
            vFirstTouchMoveItem = Vector3.zero;

        if (vTargetTouchMoveItem != Vector3.zero)
            vTargetTouchMoveItem = Vector3.zero;

    }

    //follow finger move
    public void MoveObjWithTouchMouse(Transform Target)
    {
        // Snaps the target's x and y to the pointer's world point on every held frame, keeping its
        // z. Unlike MoveObjWithSwipe, there is no grab offset.
        if (MyF.bOnPC == true)
        {
            if (RootLink.InputControlMgrLink.isTouchingScreen)
            {
                MyF.m_vModablePosV3.x = cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.vMousePos).x;
                MyF.m_vModablePosV3.y = cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.vMousePos).y;
                MyF.m_vModablePosV3.z = Target.position.z;
                Target.position = MyF.m_vModablePosV3;
            }
        }
        else
        {
            if (RootLink.InputControlMgrLink.isTouchingScreen)
            {
                MyF.m_vModablePosV3.x = cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.FingersPos[0]).x;
                MyF.m_vModablePosV3.y = cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.FingersPos[0]).y;
                MyF.m_vModablePosV3.z = Target.position.z;

                Target.position = MyF.m_vModablePosV3;
            }
        }
    }

    //follow finger move around pivot
    public void MoveObjWithTouchMouseCircle(Transform Target,Vector3 vPivot, float fRadiusMax, float fRadiusMin)
    {
        // Keeps the target on the ring around vPivot between fRadiusMin and fRadiusMax. With pivot
        // (0,0), min 1 and max 3, a pointer at (0.5,0) places the target at (1,0), one at (5,0)
        // places it at (3,0), and one at (2,0) leaves it at (2,0). The target's z is restored
        // afterward.
        if (MyF.bOnPC == true)
        {
            if (RootLink.InputControlMgrLink.isTouchingScreen)
            {
				MyF.m_vModablePosV3.x = cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.vMousePos).x;
				MyF.m_vModablePosV3.y = cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.vMousePos).y;
				MyF.m_vModablePosV3.z = Target.position.z;

				allowedPos = MyF.m_vModablePosV3 - vPivot;
                if (allowedPos.magnitude < fRadiusMin)
                {
                    allowedPos = allowedPos.normalized * fRadiusMin;
                }
                allowedPos = Vector3.ClampMagnitude(allowedPos, fRadiusMax);

				MyF.m_vModablePosV3 = vPivot + allowedPos;
				MyF.m_vModablePosV3.z = Target.position.z;
				Target.position = MyF.m_vModablePosV3;
            }
        }
        else
        {
            if (RootLink.InputControlMgrLink.isTouchingScreen)
            {
                MyF.m_vModablePosV3.x = cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.FingersPos[0]).x;
                MyF.m_vModablePosV3.y = cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.FingersPos[0]).y;
                MyF.m_vModablePosV3.z = Target.position.z;

                allowedPos = MyF.m_vModablePosV3 - vPivot;
				if (allowedPos.magnitude < fRadiusMin)
				{
					allowedPos = allowedPos.normalized * fRadiusMin;
				}
				allowedPos = Vector3.ClampMagnitude(allowedPos, fRadiusMax);
				
				MyF.m_vModablePosV3 = vPivot + allowedPos;
				MyF.m_vModablePosV3.z = Target.position.z;
				Target.position = MyF.m_vModablePosV3;
            }
        }
    }

    //camera dragging and stuf
    public void KeepCameraOnTarget(Vector3 targetPos, float Speed)
    {
        // Recenters on the target only when its screen point leaves the middle band. At 1920×1080
        // that means x outside 192 to 1728 or y outside 108 to 972. The new target keeps the
        // camera's z and is eased toward at Speed through StartDoMove.
        MyF.m_vModablePosV3 = cMyCam.WorldToScreenPoint(targetPos);

        if (MyF.m_vModablePosV3.x > Screen.width * fScreenEdgeMargenMax 
            || MyF.m_vModablePosV3.x < Screen.width * fScreenEdgeMargenMin 
            || MyF.m_vModablePosV3.y > Screen.height * fScreenEdgeMargenMax 
            || MyF.m_vModablePosV3.y < Screen.height * fScreenEdgeMargenMin)
        {
            MyF.m_vModablePosV3 = targetPos;
            MyF.m_vModablePosV3.z = tCamTransform.position.z;
            StartDoMove(MyF.m_vModablePosV3, Speed);
        }
    }
    #endregion

    /// <summary>
    /// If any of the four drag and zoom flags is off, enables all four, first clearing the drag
    /// anchors so a stale start point cannot make the camera jump.
    /// </summary>
    public void TurnCameraOn()
    {
        if (bWinSwipe == false || bTouchSwipe == false || bWinPinch == false || bTouchPinch == false)
        {
            if (m_vFirstTouchPos != Vector3.zero)
                m_vFirstTouchPos = Vector3.zero;

            if (CameraStartSwipePos != Vector3.zero)
                CameraStartSwipePos = Vector3.zero;

            bWinSwipe = true;
            bTouchSwipe = true;
            bWinPinch = true;
            bTouchPinch = true;
        }
    }

    /// <summary>
    /// Disables drag and zoom. The anchors are left as they are; they are cleared on the next
    /// TurnCameraOn.
    /// </summary>
    public void TurnCameraOff()
    {
        if (bWinSwipe == true || bTouchSwipe == true || bWinPinch == true || bTouchPinch == true)
        {
            bWinSwipe = false;
            bTouchSwipe = false;
            bWinPinch = false;
            bTouchPinch = false;
        }
    }

    /// <summary>
    /// Turns only the yaw, at speed degrees per second: 5 in play and 10 in the menu.
    /// </summary>
    private void RotateDirectionalLight(float speed)
    {
        if (bHasDirectionalLightAttatched)
        {
            tDirectionalLight.Rotate(0f, speed * Time.deltaTime, 0f);
        }
    }

	/// <summary>
	/// Advances the skybox _Rotation property by speed degrees per second. At the speed 1 used by
	/// doLateUpdate, a full turn from 0 takes 360 seconds.
	/// </summary>
	private void RotateSkyBox(float speed)
    {
		if (bHasSkyBox)
		{
			fSkyBoxRotation += Time.deltaTime * speed;
			if (fSkyBoxRotation > 360f)
			{
				fSkyBoxRotation = 0f;
			}
			mSkyBoxMat.SetFloat(sShaderVariableRotation, fSkyBoxRotation);
		}
	}

	/// <summary>
	/// Ping-pongs the _Exposure property between 0 and 8 at speed units per second, so at speed 2
	/// each leg takes 4 seconds. On the first call the flag is false and the exposure is 0, so it
	/// clamps at 0 and turns upward. It writes to mSkyBoxMat, which doStartSetup sets only when the
	/// camera has a Skybox.
	/// </summary>
	private void FlipExposureSkyBox(float speed)
	{
		if (bSkyBoxFlipExposure)
		{
			fSkyBoxExposure += Time.deltaTime * speed;
			if (fSkyBoxExposure > 8f)
			{
				fSkyBoxExposure = 8f;
				bSkyBoxFlipExposure = !bSkyBoxFlipExposure;
			}
		}
		else
		{
			fSkyBoxExposure -= Time.deltaTime * speed;
			if (fSkyBoxExposure < 0f)
			{
				fSkyBoxExposure = 0f;
				bSkyBoxFlipExposure = !bSkyBoxFlipExposure;
			}
		}
		mSkyBoxMat.SetFloat(sShaderVariableExposure, fSkyBoxExposure);
	}

    /// <summary>
    /// MouseXAndY has the value 0, so it is what rAxes holds by default.
    /// </summary>
    private enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
}
