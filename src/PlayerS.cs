using UnityEngine;

/// <summary>
/// The player's robot. SceneManager drives it: it sets the one-shot requests from taps and holds
/// and calls the update methods each frame and physics step; each request is consumed once its
/// push has been given to the rigidbody. bOnPlanetInAir is true while the robot is off its
/// planet's surface.
/// </summary>
public class PlayerS : MonoBehaviour
{
    Root RootLink;

    [System.NonSerialized]
    public Transform tMyTran;
    [System.NonSerialized]
    public GameObject gPlayer;
    [System.NonSerialized]
    public Rigidbody2D rbMyRig2D;
    [System.NonSerialized]
    public SpriteRenderer srLink;
    [System.NonSerialized]
    public Gun sGunLink;

    // Set on the prefab: Gun.Awake reads tGun, so these must not wait for this Awake.
    public Transform tGun;
    public Transform tGunSpawn;
    public AnimatedObject sRingShoot;
    public AnimatedObject sRingMove;
    public GameObject gSpotLight;

    public int iHealth = 100;
    // World radii round the robot; a tap inside the shoot ring shoots, between the rings moves.
    public float fShootRing = 2f;
    public float fMoveRing = 5f;

    public string sGuiName = "Robot";
    public string sGuiDescription = "Move + Shoot Rings!";

    public bool facingLeft = false;

    [System.NonSerialized]
    public bool bisSelectItem = false;
    [System.NonSerialized]
    public bool bOnPlanetInAir = true;
    [System.NonSerialized]
    public AnimatedObject sActivePlanetLink;

    // One-shot requests, set by SceneManager and GetPlayerInputs.
    [System.NonSerialized]
    public bool bDoJumpAction, bDoOrbRight, bDoOrbLeft, bDoUpAction, bDoDownAction, bDoRightAction, bDoLeftAction;
    // Degrees about z that turn the robot's up toward the touch point.
    [System.NonSerialized]
    public float fAngleOfRotation;

    // Same ground line as BSCollisionNSetup's fMinCollisionCheck and the orbs' gravity scale.
    const float fGroundDist = 3.2f;
    const float fGroundMargin = 0.5f;
    const float fGravityScaler = 0.2f;
    const float fThrustSpeed = 12f;
    const float fJumpSpeed = 5f;
    const float fOrbitSpeed = 4f;
    const float fMaxVelocity = 6f;
    const float fRotSpeed = 8f;

    bool bDoneSetup = false;
    Vector3 vPlanetPos;
    Vector3 vFromPlanet;
    Vector3 vAim;
    float fPlanetDist;
    float fTargetAngle;

    void Awake()
    {
        // Needs an object named "RootManager" with a Root component in the scene.
        RootLink = GameObject.Find(MyF.sRootScriptGO).GetComponent<Root>();
        tMyTran = transform;
        gPlayer = gameObject;
        rbMyRig2D = GetComponent<Rigidbody2D>();
        srLink = GetComponent<SpriteRenderer>();
        sGunLink = GetComponent<Gun>();
        // Planet gravity is given in PlayerFixedUpdate, as orbs get theirs.
        rbMyRig2D.gravityScale = 0;
    }

    /// <summary>
    /// The first enable is skipped (Start resets once every Awake has run); later enables are
    /// pool reuse. A planet is linked at once, since enemies read it as soon as the robot exists.
    /// </summary>
    void OnEnable()
    {
        if (bDoneSetup)
        {
            ResetRobot();
        }
        SetActivePlanet();
    }

    void Start()
    {
        bDoneSetup = true;
        ResetRobot();
    }

    void ResetRobot()
    {
        iHealth = 100;
        bisSelectItem = false;
        bOnPlanetInAir = true;
        bDoJumpAction = bDoOrbRight = bDoOrbLeft = false;
        bDoUpAction = bDoDownAction = bDoRightAction = bDoLeftAction = false;
        rbMyRig2D.velocity = Vector2.zero;
        rbMyRig2D.angularVelocity = 0;
        sRingShoot.gameObject.SetActive(false);
        sRingMove.gameObject.SetActive(false);
        gSpotLight.SetActive(false);
    }

    void SetActivePlanet()
    {
        AnimatedObject planet = RootLink.AnimateSpaceItems.GetClosestPlanet(tMyTran.position);
        if (planet)
        {
            sActivePlanetLink = planet;
        }
        else if ((!sActivePlanetLink || !sActivePlanetLink.gMyGameObj.activeSelf) && RootLink.AnimateSpaceItems.m_lPlanets.Count > 0)
        {
            // Out of every planet's reach it keeps its last planet, as items fall back to the first.
            sActivePlanetLink = RootLink.AnimateSpaceItems.m_lPlanets[0];
        }
    }

    /// <summary>
    /// On PC the arrow keys stand in for the phone's double (right) and triple (left) taps.
    /// </summary>
    public void GetPlayerInputs()
    {
        if (MyF.bOnPC && bisSelectItem)
        {
            if (Input.GetKeyUp(KeyCode.RightArrow))
            {
                if (bOnPlanetInAir)
                {
                    bDoJumpAction = true;
                }
                else
                {
                    bDoOrbRight = true;
                }
            }
            if (Input.GetKeyUp(KeyCode.LeftArrow))
            {
                if (bOnPlanetInAir)
                {
                    bDoJumpAction = true;
                }
                else
                {
                    bDoOrbLeft = true;
                }
            }
        }
    }

    /// <summary>
    /// Links the nearest planet, keeps the robot on its surface (as ClampTransformToPivot keeps
    /// items) and works out whether it is in the air.
    /// </summary>
    public void PlayerMovementUpdate()
    {
        SetActivePlanet();
        if (sActivePlanetLink)
        {
            vPlanetPos = sActivePlanetLink.tMyTran.position;
            vFromPlanet = tMyTran.position - vPlanetPos;
            vFromPlanet.z = 0f;
            fPlanetDist = vFromPlanet.magnitude;
            vFromPlanet.Normalize();

            if (fPlanetDist < fGroundDist)
            {
                MyF.m_vModablePosV3 = vPlanetPos + vFromPlanet * fGroundDist;
                MyF.m_vModablePosV3.z = tMyTran.position.z;
                tMyTran.position = MyF.m_vModablePosV3;
                fPlanetDist = fGroundDist;
                // Only the inward part of the velocity is dropped, so it can still run round.
                MyF.m_fModableFloat = Vector3.Dot(rbMyRig2D.velocity, vFromPlanet);
                if (MyF.m_fModableFloat < 0f)
                {
                    rbMyRig2D.velocity = (Vector3)rbMyRig2D.velocity - vFromPlanet * MyF.m_fModableFloat;
                }
            }

            bOnPlanetInAir = fPlanetDist > fGroundDist + fGroundMargin;

            // Atmosphere drag, as GravityUpdate gives orbs.
            if (fPlanetDist < sActivePlanetLink.fAtmosphereDistance)
            {
                if (rbMyRig2D.drag != sActivePlanetLink.fAtmosphereDrag)
                {
                    rbMyRig2D.drag = sActivePlanetLink.fAtmosphereDrag;
                }
            }
            else if (rbMyRig2D.drag != 0f)
            {
                rbMyRig2D.drag = 0f;
            }
        }
    }

    /// <summary>
    /// The body sprite mirrors to the facing side; the gun keeps its own angle (Gun idles by
    /// facingLeft).
    /// </summary>
    public void SpriteAnimator()
    {
        if (srLink.flipX != facingLeft)
        {
            srLink.flipX = facingLeft;
        }
    }

    /// <summary>
    /// The rings are not registered orbs, so their pulse is stepped here the way
    /// AnimateSpaceItemsLink steps an orb's; SceneManager starts and stops it.
    /// </summary>
    public void UpdateRingsize()
    {
        PulseRing(sRingShoot);
        PulseRing(sRingMove);
    }

    void PulseRing(AnimatedObject ring)
    {
        if (ring.bIncrementPulseObj && !RootLink.isTogglePaused())
        {
            MyF.m_vModablePosV3 = ring.tMyTran.localScale;
            if (ring.pulseflip)
            {
                MyF.m_vModablePosV3.y = MyF.m_vModablePosV3.x = MyF.m_vModablePosV3.x + ring.pulseSpeed;
                if (MyF.m_vModablePosV3.x > ring.vStartScale.x)
                {
                    ring.pulseflip = !ring.pulseflip;
                }
            }
            else
            {
                MyF.m_vModablePosV3.y = MyF.m_vModablePosV3.x = MyF.m_vModablePosV3.x - ring.pulseSpeed;
                if (MyF.m_vModablePosV3.x <= ring.vStartScale.x * ring.fPulseAmount)
                {
                    ring.pulseflip = !ring.pulseflip;
                }
            }
            ring.tMyTran.localScale = MyF.m_vModablePosV3;
        }
    }

    /// <summary>
    /// Gravity toward its planet, then each pending request gives its push once and is cleared.
    /// In the air the robot stands upright to its planet; on the ground a move turns it toward the
    /// touch (fAngleOfRotation) and thrusts it that way.
    /// </summary>
    public void PlayerFixedUpdate()
    {
        if (!sActivePlanetLink)
        {
            return;
        }

        vPlanetPos = sActivePlanetLink.tMyTran.position;
        vFromPlanet = tMyTran.position - vPlanetPos;
        vFromPlanet.z = 0f;
        vFromPlanet.Normalize();
        rbMyRig2D.AddForce(-vFromPlanet * MyF.CalcGravity(rbMyRig2D.mass, sActivePlanetLink.fPlanetMass, tMyTran.position, vPlanetPos, fGravityScaler) * Time.fixedDeltaTime);

        if (!bOnPlanetInAir && bDoUpAction)
        {
            fTargetAngle = fAngleOfRotation;
        }
        else
        {
            fTargetAngle = MyF.LookatDir(vFromPlanet, -Vector3.forward).eulerAngles.z;
        }
        rbMyRig2D.angularVelocity = 0;
        rbMyRig2D.MoveRotation(Mathf.LerpAngle(rbMyRig2D.rotation, fTargetAngle, fRotSpeed * Time.fixedDeltaTime));

        if (bDoUpAction)
        {
            bDoUpAction = false;
            Thrust(tMyTran.up);
        }
        if (bDoDownAction)
        {
            bDoDownAction = false;
            Thrust(-tMyTran.up);
        }
        if (bDoRightAction)
        {
            bDoRightAction = false;
            Thrust(tMyTran.right);
            FaceSide(false);
        }
        if (bDoLeftAction)
        {
            bDoLeftAction = false;
            Thrust(-tMyTran.right);
            FaceSide(true);
        }
        if (bDoJumpAction)
        {
            bDoJumpAction = false;
            rbMyRig2D.velocity = (Vector3)rbMyRig2D.velocity + vFromPlanet * fJumpSpeed;
            RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aRocket);
        }
        // An orbit push starts from rest, as OrbitUpdate gives orbs, and runs it round the planet.
        if (bDoOrbRight)
        {
            bDoOrbRight = false;
            rbMyRig2D.velocity = MyF.m_qEulerZm90 * vFromPlanet * fOrbitSpeed;
            FaceSide(false);
            RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aMoonWalk);
        }
        if (bDoOrbLeft)
        {
            bDoOrbLeft = false;
            rbMyRig2D.velocity = MyF.m_qEulerZ90 * vFromPlanet * fOrbitSpeed;
            FaceSide(true);
            RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aMoonWalk);
        }

        MyF.ClampVelocity2D(rbMyRig2D, fMaxVelocity);
    }

    void Thrust(Vector3 vDir)
    {
        rbMyRig2D.velocity = (Vector3)rbMyRig2D.velocity + vDir * (fThrustSpeed * Time.fixedDeltaTime);
        RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aThrust);
    }

    void FaceSide(bool bLeft)
    {
        if (facingLeft != bLeft)
        {
            Flip();
        }
    }

    public void Flip()
    {
        facingLeft = !facingLeft;
    }

    /// <summary>
    /// Called every frame the player holds inside the shoot ring. Asks the gun for one shot at the
    /// touch point whenever it is not busy; the gun turns, fires and waits fShootingWait.
    /// </summary>
    public void ShootWeapon()
    {
        if (!sGunLink.bIsShooting)
        {
            if (MyF.bOnPC)
            {
                vAim = RootLink.CameraMgrLink.cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.vMousePos);
            }
            else
            {
                vAim = RootLink.CameraMgrLink.cMyCam.ScreenToWorldPoint(RootLink.InputControlMgrLink.FingersPos[0]);
            }
            // Flat aim: the gun's alignment test compares against its up axis, which has no z.
            vAim.z = tMyTran.position.z;
            sGunLink.ShootItem(vAim, sGunLink.iTheGunType, 0);
        }
    }

    public void UpgradeGun()
    {
        if (sGunLink.iWeaponGrade < sGunLink.iUpgradeAmount)
        {
            sGunLink.iWeaponGrade++;
            sGunLink.UpdateRocketManGun();
        }
    }

    /// <summary>
    /// At no health the robot leaves play: it counts as a lost unit, goes back to the pool, and
    /// SceneManager stops driving it (so this runs once). Another robot can then be bought.
    /// </summary>
    public void DeactivateRobot()
    {
        if (MyF.iGameState == MyF.iPlayState)
        {
            RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aItemBang);
            RootLink.GuiButtonManagerLink.iCountFriendlyItemsDestroyed++;
        }
        RootLink.GuiButtonManagerLink.iFriendItemAmount--;
        RootLink.SceneManagerLink.bRobotCreated = false;
        RootLink.SceneManagerLink.bBoughtRobot = false;
        gPlayer.SetActive(false);
        tMyTran.position = RootLink.PoolingMangerLink.PoolingHoldingPos;
    }
}
