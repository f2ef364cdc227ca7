/*
 * Drives each pooled object in a 2D planet-defence scene (planets, asteroids, alien ships,
 * sentries, satellites, mines, boxes, projectiles, pickups), branching on the
 * AnimatedObject.sTranName string. Awake caches optional child parts by child name; Start
 * classifies the item and runs ItemSetupOnCreate then ItemSetupOnEnable, and later activations
 * rerun only ItemSetupOnEnable. Update runs per-type behaviour such as targeting, shooting, facing
 * the planet and homing; LateUpdate clamps the item around its planet and drains the hit lists
 * AnimatedObject collects; FixedUpdate applies queued force and rotation. SetAliveNPos registers
 * the item in lEnemyPool or lFriendPool, which targeting scans, and OnDisable unregisters and
 * resets it for reuse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Most optional parts are read only behind the matching bHas...Attatched flag set in Awake, so a
/// prefab may lack rings, light, selection box or beams. The asteroid, flying ship and gun paths
/// reach gSmokeObject, cc2d, gGun2, gGun3 and the gun sprite links directly, so prefabs of those
/// kinds need those parts.
/// </summary>
public class BSCollisionNSetup : MonoBehaviour
{
    /// <summary>
    /// Found once in Awake by looking up the GameObject named MyF.sRootScriptGO. The scene manager,
    /// pools, sound, camera and GUI counters are all reached through it.
    /// </summary>
    public Root RootLink;
    /// <summary>
    /// Sibling component that holds the movement state this class drives: sTranName, sPlanetOn, the
    /// Rigidbody2D, gravity and orbit flags, the move-to-target fields, and the collision and
    /// trigger lists drained in UpdateCollisions.
    /// </summary>
    public AnimatedObject ThisAnimatedObjectLink;
    /// <summary>
    /// Set from outside and cleared in SelectItemReset. For sentry types, when it is set together
    /// with the scene manager's bSelectedObjShootToggle, Update skips AiShoot so the item does not
    /// fire on its own.
    /// </summary>
    public bool bisSelectItem = false;
    /// <summary>
    /// While set, UpdateSelectedItem turns this item's colliders into triggers, GetTargetForGun
    /// ignores the item as a target, and a mine carrying it drops its chase target.
    /// </summary>
    public bool bisMoveItem = false;
    /// <summary>
    /// Flipped on in Start when MyF.isTargetItemNm matches. It makes AiShoot pick targets from
    /// lFriendPool instead of lEnemyPool, and it lets GetTargetForGun consider the robot as a
    /// target.
    /// </summary>
    public bool bisEnemyItem = false;
    /// <summary>
    /// Set in Start for projectile names. Update treats a projectile as active even while
    /// AnimatedObject gravity is off, and OnDisable leaves its smoke object on.
    /// </summary>
    public bool bisProjectile = false;
    /// <summary>
    /// Marks a friendly unit that pickups home toward. DetectFriendAndMove chases only lFriendPool
    /// entries that have this set, and it uses that unit's own fDectectionDistance as the reach.
    /// </summary>
    public bool bisFriendPickupItem = false;
    /// <summary>
    /// Set in Start for pickup names. Update then runs DetectFriendAndMove on every active frame,
    /// and collisions with units or the robot call doPickupItem.
    /// </summary>
    public bool bisPickupItem = false;

    /// <summary>
    /// Copies of transform, gameObject and tag, cached in Awake. The tag is not read again later,
    /// so sTagSet keeps the tag the object had when Awake ran.
    /// </summary>
    public Transform tMyTran;
    public GameObject gMyGObj;
    public string sTagSet;

    /// <summary>
    /// The circle collider marked as a trigger, as sorted in Awake; cc2d holds the solid one.
    /// </summary>
    private CircleCollider2D ccTrigger2D;

    /// <summary>
    /// Starts false and is flipped in Awake only when cc2d was found. It guards cc2d access in the
    /// reset, pool-death, selection and beam-width code.
    /// </summary>
    private bool bHasCircleColliderAttatched = false;
    private CircleCollider2D cc2d;

    private bool bHasBoxColliderAttatched = false;
    private BoxCollider2D bc2d;

    /// <summary>
    /// Set in Start for non-projectiles. LateUpdate clamps the position between fMinCollisionCheck
    /// and the planet's fGravityClampDistance only while it is set.
    /// </summary>
    private bool ClampToGravityToggle = false;

    private bool bHasGravityRingAttatched = false;
    /// <summary>
    /// Ring child that shows the gravity radius. ItemSetupOnCreate redraws it at the planet's
    /// fGravityDistance, and OnDisable resets it to MyF.fGravityDist.
    /// </summary>
    public Transform tGravityRing;
    public LineRenderer lrGravityRing;

    private bool bHasAtmosphereRingAttatched = false;
    /// <summary>
    /// Ring child that shows the atmosphere radius. It is drawn at fAtmosphereDistance and reset to
    /// MyF.fAtmosphereDist on disable.
    /// </summary>
    public Transform tAtmosphereRing;
    public LineRenderer lrAtmosphereRing;

    private bool bHasAttackRingAttatched = false;
    /// <summary>
    /// Red ring hidden in Awake and shown by SelectItemSetup with radius fShootingDistance.
    /// </summary>
    public Transform tAttackRing;
    /// <summary>
    /// GameObject handle used to show and hide the attack ring.
    /// </summary>
    public GameObject gAttackRing;
    public LineRenderer lrAttackRing;

    private bool bHasDetectionRingAttatched = false;
    /// <summary>
    /// Cyan ring hidden in Awake and shown by SelectItemSetup with radius fDectectionDistance.
    /// </summary>
    public Transform tDetectionRing;
    public GameObject gDetectionRing;
    public LineRenderer lrDetectionRing;

    private bool bHasLightAttatched = false;
    /// <summary>
    /// Muzzle or blink light. ShootGunTurret and the blink coroutines switch it on, and each time
    /// they tint it from health.
    /// </summary>
    public GameObject gSpotLight;
    public Light lSpotLight;
    /// <summary>
    /// Colour read in Awake and restored in OnDisable, because SetSpotlightColorOnHealth overwrites
    /// lSpotLight.color.
    /// </summary>
    public Color LightStartColour;

    private bool bHasGun1Attatched = false;
    /// <summary>
    /// First gun child. tGun1LocalStartPos is the rest position that recoil in ShootGunTurret and
    /// OnDisable return to. qGun1LocalRotation is the idle aim that AiShoot turns back to when no
    /// target is found.
    /// </summary>
    public Transform tGun1;
    /// <summary>
    /// Captured in Awake from the gun's pose as placed in the prefab.
    /// </summary>
    public Vector3 tGun1LocalStartPos;
    public Quaternion qGun1LocalRotation;
    GameObject gGun1;

    private bool bHasGun2Attatched = false;
    /// <summary>
    /// Second gun, following the same pattern as gun 1. Flying ships and the 3x sentry variants
    /// show it; single-gun sentries hide it.
    /// </summary>
    public Transform tGun2;
    public Vector3 tGun2LocalStartPos;
    public Quaternion qGun2LocalRotation;
    GameObject gGun2;

    private bool bHasGun3Attatched = false;
    /// <summary>
    /// Third gun, shown and hidden together with gun 2.
    /// </summary>
    public Transform tGun3;
    public Vector3 tGun3LocalStartPos;
    public Quaternion qGun3LocalRotation;
    public GameObject gGun3;

    /// <summary>
    /// Muzzle points, each the first child of its gun. Awake takes GetChild(0), so a gun child with
    /// no child of its own throws there. Shots spawn here, and aim vectors are measured from here.
    /// </summary>
    public Transform tSpawnGun1;
    public Transform tSpawnGun2;
    public Transform tSpawnGun3;

    /// <summary>
    /// Per-gun cooldown flag. It is true from the start of the Shooting coroutine until
    /// fShootingWait has passed; while it is true, RotateGunidleNaim and ManualShoot skip gun 1.
    /// </summary>
    private bool bIsShooting = false;
    /// <summary>
    /// Cooldown flags for guns 2 and 3, run by Shooting2 and Shooting3.
    /// </summary>
    private bool bIsShooting2 = false;
    private bool bIsShooting3 = false;

    /// <summary>
    /// Gun 1 target state, written by reference in GetTargetForGun. When the robot is the target,
    /// bGotRobotTarget is true, sTheShootAtTarget is null and tTheShootAtTarget is the robot's
    /// transform.
    /// </summary>
    private bool bGotTarget = false;
    private bool bGotRobotTarget = false;
    BSCollisionNSetup sTheShootAtTarget = null;
    Transform tTheShootAtTarget = null;

    /// <summary>
    /// Target state for gun 2, under the same rules as gun 1.
    /// </summary>
    private bool bGotTarget2 = false;
    private bool bGotRobotTarget2 = false;
    BSCollisionNSetup sTheShootAtTarget2 = null;
    Transform tTheShootAtTarget2 = null;

    /// <summary>
    /// Target state for gun 3, under the same rules as gun 1.
    /// </summary>
    private bool bGotTarget3 = false;
    private bool bGotRobotTarget3 = false;
    BSCollisionNSetup sTheShootAtTarget3 = null;
    Transform tTheShootAtTarget3 = null;

    /// <summary>
    /// Scratch fields for DoTargetShotCalc. vTargetShotPos outlives the call: ShootGun reads it for
    /// the beam hit effect and ShootGunTurret for the beam end point, so it has to come from the
    /// aim calculation of the same shot.
    /// </summary>
    Vector3 vShotDirectionFromCalc;
    Vector3 vTargetShotPos;
    /// <summary>
    /// Distance and travel time from the last lead calculation, kept as fields rather than locals.
    /// </summary>
    float fShotDist;
    float fBulletTravelTime;
    /// <summary>
    /// Turns force and mass into an assumed projectile speed for lead aiming: travel time =
    /// distance / ((force / mass) × 0.03). With distance 10, force 100 and mass 1, the speed is 3
    /// and the travel time is 3.33 s.
    /// </summary>
    const float fAimWithForceNMass = 0.03f;
    /// <summary>
    /// Running best distance in GetTargetForGun, reset to 200 on each call. A result counts as a
    /// target only when it ends below 100.
    /// </summary>
    float fCurrentShortestDist = 100;
    /// <summary>
    /// Distance from this item to the candidate currently being checked.
    /// </summary>
    float fNewDist = 100;

    public bool bToggleIdleLook = false;
    /// <summary>
    /// Direction of the next queued push. FixedUpdate multiplies it by fAddForceAmount. The
    /// Shoot... methods set it on projectiles, and MoveRoundPlanet sets it for walkers.
    /// </summary>
    public Vector3 vMoveDirection;


    /// <summary>
    /// One-shot request. FixedUpdate clears it as it applies a single AddForce, so a projectile
    /// gets one physics step of force and a walker has to request again each frame.
    /// </summary>
    public bool bForceOn = false;
    /// <summary>
    /// Set by BodyLookAtPlanet. While it is set, FixedUpdate eases the body rotation toward angle.
    /// Boxes clear it once placed.
    /// </summary>
    public bool bRotationOn = false;
    /// <summary>
    /// Last walk directions computed for each side by MoveRoundPlanet.
    /// </summary>
    Vector3 vMoveRightDir;
    Vector3 vMoveLeftDir;

    /// <summary>
    /// Degrees per second used when a gun with no target turns back to its rest rotation.
    /// </summary>
    float fIdleLookRotSpeed = 20f;
    const float fHomingForce = 80f;

    [System.NonSerialized] //init set in the manager script
    public int iUpgradeAmount = 10;
    /// <summary>
    /// Grade from 1 to 10. It picks the detection distance for satellites and mines, the stat
    /// bonuses in SetupGunOnStart and the price multiplier in DoItemCostRepSellUpgr. OnDisable
    /// resets it to 1.
    /// </summary>
    [System.NonSerialized]
    public int iWeaponGrade = 1;
    /// <summary>
    /// Derived from iWeaponCost and iWeaponGrade by DoItemCostRepSellUpgr. iWeaponCost itself is
    /// set per type during setup.
    /// </summary>
    public int iUpgradeCost = 0;
    public int iSellCost = 0;
    public int iRepairCost = 0;
    public int iWeaponCost = 0;
    /// <summary>
    /// Grade values matched in the grade switches. Any other value falls to the default branches,
    /// which log "No Grade Set".
    /// </summary>
    const int iGrade1 = 1;
    const int iGrade2 = 2;
    const int iGrade3 = 3;
    const int iGrade4 = 4;
    const int iGrade5 = 5;
    const int iGrade6 = 6;
    const int iGrade7 = 7;
    const int iGrade8 = 8;
    const int iGrade9 = 9;
    const int iGrade10 = 10;

    /// <summary>
    /// Chooses the sentry variant. SetupGunOnStart uses it for the body sprite, which extra guns
    /// show, the projectile, cost and damage; DoHitAndDie uses it for the damaged body sprite. Its
    /// values are the constants below.
    /// </summary>
    public int iSentryTypeId = 0;
    /// <summary>
    /// Variant IDs. Each "3" variant fires the same projectile as its single version, but from all
    /// three guns.
    /// </summary>
    const int iMissileType = 0;
    const int iLazerType = 1;
    const int iPlazmaType = 2;
    const int iMissile3Type = 3;
    const int iLazer3Type = 4;
    const int iPlazma3Type = 5;
    const int iSlowerType = 6;
    const int iOrbitType = 7;
    const int iBeemType = 8;
    const int iHomingMissileType = 9;
    const int iBeem3Type = 10;
    const int iHomingMissile3Type = 11;

    /// <summary>
    /// On a shooter, it is the kind of shot fired. On a projectile, it is the kind of projectile it
    /// is, which PlayerBulletHitEnemyItems reads on the item hit to pick the damage row.
    /// </summary>
    public int iProjectileType = 0;

    /// <summary>
    /// ID from TowerDefenceVariables, chosen before setup. In ItemSetupOnCreate it sets scale,
    /// sprite, mass, layer and smoke colour. Tiny and very tiny types stay out of lEnemyPool and
    /// take no damage from a hit they survive. OnDisable resets it to 0.
    /// </summary>
    public int iAsteroidType = 0;
    public int iAlienType = 0;
    /// <summary>
    /// Name and description shown for the item, set per type during setup.
    /// </summary>
    public string sGuiName;
    public string sGuiDescription;

    /// <summary>
    /// Speed cap applied right after each MoveRoundPlanet step.
    /// </summary>
    const float fPlanetWalkMaxVelocity = 4.0f;
    /// <summary>
    /// Force of each walk push. Setup replaces it with the enemy or sentry walk speed.
    /// </summary>
    public float fPlanetWalkForce = 0.025f;
    /// <summary>
    /// Force magnitude of the next queued push (see vMoveDirection).
    /// </summary>
    public float fAddForceAmount;

    public float fShootingWait = 0.5f; // How long the enemy will be inbetween shoot
    /// <summary>
    /// Targeting range: GetTargetForGun ignores anything at or beyond it. Awake zeroes it, so an
    /// item that never runs SetupGunOnStart or the flying ship setup finds no targets. It is also
    /// the attack ring radius.
    /// </summary>
    public float fShootingDistance;
    public float fAttackRotSpeed = 10;      //how fast the turret rotates
    const float fInAttackAngleFromBody = 0; //how close between the target and body rotation before shooting

    public int iStartDamage = 20;
    /// <summary>
    /// Damage each shot carries. It is copied onto spawned projectiles and read back from them by
    /// PlayerBulletHitEnemyItems and CollisionFunc on the item hit.
    /// </summary>
    public int iWeaponDamage = 40;

    /// <summary>
    /// Full health. Half of it is the damaged-sprite threshold, and enemy setup copies it into
    /// iItemHealth. Split and debris children get a new value before their setup runs.
    /// </summary>
    public int iStartHealth = 100;
    /// <summary>
    /// Current health. OnDisable resets it to 100 for the next use, and enemy setup then overwrites
    /// it from iStartHealth.
    /// </summary>
    public int iItemHealth = 100;

    public float fDectectionDistance = 10.0f; //how far the unit has to be away from the planet or an enemy in order for it to trigger it to shoot

    /// <summary>
    /// Shot force and mass. They are passed to the Shoot... methods and to DoTargetShotCalc for
    /// lead timing; beam sentries do not set them.
    /// </summary>
    public float fProjectileLaunchForce;
    public float fProjectileMass;

    /// <summary>
    /// Whether the item is in play. SetAliveNPos sets it, and TurnOffForPoolDie and OnDisable clear
    /// it. DeathOverTime, the split timers, DoHitAndDie and targeting check it, so clearing it
    /// makes those pending actions do nothing.
    /// </summary>
    public bool bisAlive = true;

    /// <summary>
    /// When set, LateUpdate calls MoveRoundPlanet and caps velocity. Floor enemies start with it
    /// set.
    /// </summary>
    public bool bisWalkingAroundPlanet = false;
    /// <summary>
    /// Flips which way BodyLookAtPlanet points a sentry satellite. It also makes StopTarget drop
    /// targets farther away than this item's planet centre. Flying ships start with it set.
    /// </summary>
    public bool bisLookingAtPlanet = false;

    /// <summary>
    /// Minimum distance from the planet centre enforced by ClampTransformToPivot, so a clamped item
    /// never sits closer than 3.2 units.
    /// </summary>
    private float fMinCollisionCheck = 3.2f;

    private bool bHasSmokeAttatched = false;
    /// <summary>
    /// Smoke child. For asteroids, its scale follows the asteroid's size.
    /// </summary>
    public GameObject gSmokeObject;
    public ParticleSystem psMySmoke;
    /// <summary>
    /// Module handles taken in Awake. As with Unity's particle module structs, assigning colour
    /// through pscMySmoke changes the particle system itself.
    /// </summary>
    public ParticleSystem.MainModule psmMySmoke;
    public ParticleSystem.ColorOverLifetimeModule pscMySmoke;

    private bool bHasSpriteAttatched = false;
    /// <summary>
    /// Main body renderer on this object; the gun links below point to renderers on the gun
    /// children.
    /// </summary>
    public SpriteRenderer srMainBodyLink;
    public SpriteRenderer srGunSpriteLink;
    public SpriteRenderer srGun2SpriteLink;
    public SpriteRenderer srGun3SpriteLink;

    private bool bHasBeemAttatched = false;
    /// <summary>
    /// Beam line children named Line, Line2 and Line3, one per gun. ShootGunTurret draws them for
    /// beam sentries, and pickups use the first one as a tether to their target.
    /// </summary>
    GameObject gBeem;
    LineRenderer lrBeem;
    private bool bHasBeem2Attatched = false;
    GameObject gBeem2;
    LineRenderer lrBeem2;
    private bool bHasBeem3Attatched = false;
    GameObject gBeem3;
    LineRenderer lrBeem3;
    private bool bHasSelectionBoxAttatched = false;
    /// <summary>
    /// Selection marker child named SelectGUI, hidden in Awake and switched by SelectItemSetup and
    /// SelectItemReset.
    /// </summary>
    GameObject gSelectionBox;

    public int iPresentType = 0;
    /// <summary>
    /// For boxes, iBoxType gives the box sprite and name; any other value gives the girder.
    /// </summary>
    public int iBuildingTypeId = 0;
    const int iBoxType = 0;
    const int iGirderType = 1;

    /// <summary>
    /// Recomputed each Update. It gates the rest of Update, the clamping and collision draining in
    /// LateUpdate, and FixedUpdate.
    /// </summary>
    public bool bIsActivePlanetAlive = false;

    const string sCloneString = "(Clone)";
    const string sEmteyString = "";
    const string sSelectionBoxName = "SelectGUI";

    /// <summary>
    /// Child names that Awake matches exactly; a child with any other name gets no role.
    /// </summary>
    const string sLine1Name = "Line";
    const string sLine2Name = "Line2";
    const string sLine3Name = "Line3";

    const string sAtmosphereRingName = "AtmosphereRing";
    const string sGravityRingName = "GravityRing";
    const string sAttackRingName = "AttackRing";
    const string sDetectionRingName = "DetectionRing";
    const string sSpotlightName = "Spotlight";
    const string sSmokeName = "Smoke";
    const string sGun1Name = "Gun";
    const string sGun2Name = "Gun2";
    const string sGun3Name = "Gun3";

    /// <summary>
    /// Guards OnEnable and OnDisable. On first activation Unity calls OnEnable before Start, and
    /// Start runs the first ItemSetupOnEnable itself, so per-activation setup runs once and never
    /// before Start.
    /// </summary>
    bool bDoneSetup = false;

    /// <summary>
    /// One-shot per life, so a tiny asteroid starts only one death or split timer. Reset in
    /// OnDisable.
    /// </summary>
    bool bCallDieToggle = false;
    /// <summary>
    /// Set for sentry guns. LateUpdate then also clamps them inside the planet's atmosphere
    /// distance.
    /// </summary>
    bool bDoClampToAtmosphere = false;

    float fGravityClampDist;

    void Awake()
    {
        // The result is used unchecked, so a missing root GameObject or Root component throws
        // here.
        RootLink = GameObject.Find(MyF.sRootScriptGO).GetComponent<Root>();

        ThisAnimatedObjectLink = GetComponent<AnimatedObject>();
        tMyTran = transform;
        gMyGObj = this.gameObject;

        // The tag is cached as a string for the per-frame comparisons in LateUpdate and setup.
        sTagSet = tag;

        // With two or more circle colliders, each trigger overwrites ccTrigger2D and each solid
        // one overwrites cc2d, so the last of each kind wins. With exactly one, it goes to
        // whichever slot matches its isTrigger.
        CircleCollider2D[] circlecolliders = GetComponents<CircleCollider2D>();
        if (circlecolliders.Length > 1)
        {
            for (int i = 0; i < circlecolliders.Length; i++)
            {
                if (circlecolliders[i].isTrigger)
                {
                    ccTrigger2D = circlecolliders[i];
                }
                else
                {
                    cc2d = circlecolliders[i];
                }
            }
        }
        else if (circlecolliders.Length == 1)
        {
            if (circlecolliders[0].isTrigger)
            {
                ccTrigger2D = circlecolliders[0];
            }
            else
            {
                cc2d = circlecolliders[0];
            }
        }

        // A missing Unity object tests false, so this flips the flag only when a solid circle
        // collider exists.
        if (cc2d)
        {
            bHasCircleColliderAttatched = !bHasCircleColliderAttatched;
        }

        srMainBodyLink = GetComponent<SpriteRenderer>();
        if (srMainBodyLink)
        {
            // The renderer is optional; setSprite, the tint methods and the sprite loops check
            // this flag.
            bHasSpriteAttatched = true;
        }

        // Only the first BoxCollider2D is cached; boxes replace it later in ItemSetupOnCreate.
        bc2d = GetComponent<BoxCollider2D>();
        if (bc2d)
        {
            bHasBoxColliderAttatched = !bHasBoxColliderAttatched;
        }

        // Iterating a Transform walks only its direct children. Each recognised child sets its
        // flag and its cached references.
        foreach (Transform tTran in tMyTran)
        {
            switch (tTran.name)
            {
                case sSelectionBoxName:
                    bHasSelectionBoxAttatched = true;
                    gSelectionBox = tTran.gameObject;
                    // Starts hidden and is shown only while the item is selected.
                    gSelectionBox.SetActive(false);
                    break;
                case sLine1Name:
                    bHasBeemAttatched = true;
                    gBeem = tTran.gameObject;
                    // Each beam's LineRenderer is cached for the SetPosition calls that draw and
                    // collapse it.
                    lrBeem = gBeem.GetComponent<LineRenderer>();
                    break;
                case sLine2Name:
                    bHasBeem2Attatched = true;
                    gBeem2 = tTran.gameObject;
                    lrBeem2 = gBeem2.GetComponent<LineRenderer>();
                    break;
                case sLine3Name:
                    bHasBeem3Attatched = true;
                    gBeem3 = tTran.gameObject;
                    lrBeem3 = gBeem3.GetComponent<LineRenderer>();
                    break;
                case sAtmosphereRingName:
                    bHasAtmosphereRingAttatched = true;
                    tAtmosphereRing = tTran;
                    // Ring children are forced to MyF.vFullScale before their line renderer is
                    // built with width 0.1 and MyF.iLineSegmentNum segments.
                    tAtmosphereRing.localScale = MyF.vFullScale;
                    // The renderer field is passed by ref, so MyF.SetupLineRendererFunc can fill
                    // it from the ring child.
                    MyF.SetupLineRendererFunc(ref lrAtmosphereRing, tAtmosphereRing, Color.blue, Color.blue, 0.1f, MyF.iLineSegmentNum);
                    break;
                case sGravityRingName:
                    bHasGravityRingAttatched = true;
                    tGravityRing = tTran;
                    tGravityRing.localScale = MyF.vFullScale;
                    MyF.SetupLineRendererFunc(ref lrGravityRing, tGravityRing, Color.green, Color.green, 0.1f, MyF.iLineSegmentNum);
                    break;
                case sAttackRingName:
                    bHasAttackRingAttatched = true;
                    tAttackRing = tTran;
                    gAttackRing = tAttackRing.gameObject;
                    tAttackRing.localScale = MyF.vFullScale;
                    MyF.SetupLineRendererFunc(ref lrAttackRing, tAttackRing, Color.red, Color.red, 0.1f, MyF.iLineSegmentNum);
                    // Rings used only for selection start hidden.
                    gAttackRing.SetActive(false);
                    break;
                case sDetectionRingName:
                    bHasDetectionRingAttatched = true;
                    tDetectionRing = tTran;
                    gDetectionRing = tDetectionRing.gameObject;
                    tDetectionRing.localScale = MyF.vFullScale;
                    MyF.SetupLineRendererFunc(ref lrDetectionRing, tDetectionRing, Color.cyan, Color.cyan, 0.1f, MyF.iLineSegmentNum);
                    gDetectionRing.SetActive(false);
                    break;
                case sSpotlightName:
                    bHasLightAttatched = true;
                    // The Light is read from the child named Spotlight. Its colour is saved for
                    // OnDisable, pixel rendering is forced, and Start turns the child off.
                    lSpotLight = tTran.GetComponent<Light>();
                    gSpotLight = lSpotLight.gameObject;
                    LightStartColour = lSpotLight.color;
                    lSpotLight.renderMode = LightRenderMode.ForcePixel;
                    break;
                case sSmokeName:
                    bHasSmokeAttatched = true;
                    gSmokeObject = tTran.gameObject;
                    psMySmoke = gSmokeObject.GetComponent<ParticleSystem>();
                    // main and colorOverLifetime are cached once here. ItemSetupOnCreate and the
                    // split methods later assign smoke gradients through pscMySmoke.
                    psmMySmoke = psMySmoke.main;
                    pscMySmoke = psMySmoke.colorOverLifetime;
                    break;
                case sGun1Name:
                    bHasGun1Attatched = true;
                    tGun1 = tTran;
                    gGun1 = tTran.gameObject;
                    // GetChild(0) is the muzzle. The gun's starting local position and rotation
                    // become the rest pose for recoil and idle aim.
                    tSpawnGun1 = tGun1.GetChild(0);
                    srGunSpriteLink = tGun1.GetComponent<SpriteRenderer>();
                    tGun1LocalStartPos = tGun1.localPosition;
                    qGun1LocalRotation = tGun1.localRotation;
                    break;
                case sGun2Name:
                    bHasGun2Attatched = true;
                    tGun2 = tTran;
                    gGun2 = tTran.gameObject;
                    tSpawnGun2 = tGun2.GetChild(0);
                    srGun2SpriteLink = tGun2.GetComponent<SpriteRenderer>();
                    tGun2LocalStartPos = tGun2.localPosition;
                    qGun2LocalRotation = tGun2.localRotation;
                    break;
                case sGun3Name:
                    bHasGun3Attatched = true;
                    tGun3 = tTran;
                    gGun3 = tTran.gameObject;
                    tSpawnGun3 = tGun3.GetChild(0);
                    srGun3SpriteLink = tGun3.GetComponent<SpriteRenderer>();
                    tGun3LocalStartPos = tGun3.localPosition;
                    qGun3LocalRotation = tGun3.localRotation;
                    break;
            }
        }

        // No range until SetupGunOnStart or the flying ship setup sets one.
        fShootingDistance = 0;
    }

    void OnEnable()
    {
        // bDoneSetup is false on the first enable, which Start handles. From the second activation
        // on, per-activation setup (spins, timers, animation loops) runs here.
        if (bDoneSetup)
        {
            ItemSetupOnEnable();
        }
    }

    void Start()
    {
        // Marks first setup as done, so each later OnEnable reruns ItemSetupOnEnable.
        bDoneSetup = !bDoneSetup;
        // The MyF name predicates classify the item by sTranName.
        if (MyF.isProjectileItemNm(ThisAnimatedObjectLink.sTranName))
        {
            bisProjectile = true;
            if (bHasSmokeAttatched)
            {
                // Projectiles show smoke for their whole flight and keep their light off.
                gSmokeObject.SetActive(true);
            }
            if (bHasLightAttatched)
            {
                gSpotLight.SetActive(false);
            }
        }
        else
        {
            if (bHasLightAttatched)
            {
                gSpotLight.SetActive(false);
            }
            // Non-projectiles are held within their planet's clamp distances in LateUpdate.
            ClampToGravityToggle = true;
        }

        if (MyF.isTargetItemNm(ThisAnimatedObjectLink.sTranName))
        {
            // These flips run once per object, because Start runs once; the flags then persist
            // across pool reuse.
            bisEnemyItem = !bisEnemyItem;
        }

        if (MyF.isFriendPickupItemNm(ThisAnimatedObjectLink.sTranName))
        {
            bisFriendPickupItem = !bisFriendPickupItem;
        }

        if (MyF.isPickUpItemNm(ThisAnimatedObjectLink.sTranName))
        {
            bisPickupItem = !bisPickupItem;
        }

        // Order matters: ItemSetupOnCreate sets the type stats and the default planet link that
        // the spins and coroutines started in ItemSetupOnEnable use.
        ItemSetupOnCreate();
        ItemSetupOnEnable();
    }

    void Update()
    {
        // Decides whether the item is active this frame. An item with gravity on that is alive is
        // active. Otherwise it is active only if it is a projectile or has a move-to target, and
        // it also has a planet or is alive. For example, a dead asteroid with no move target is
        // inactive, while a homing missile with gravity off stays active.
        if (!ThisAnimatedObjectLink.bGravity || !bisAlive)
        {
            if (bisProjectile || ThisAnimatedObjectLink.bGotMoveToTarget)
            {
                // sPlanetOn is a Unity object, so it tests true only while it is set and not
                // destroyed.
                if (ThisAnimatedObjectLink.sPlanetOn || bisAlive)
                {
                    if (!bIsActivePlanetAlive)
                    {
                        // The flag is written only when its value changes.
                        bIsActivePlanetAlive = !bIsActivePlanetAlive;
                    }
                }
                else if (bIsActivePlanetAlive)
                {
                    bIsActivePlanetAlive = !bIsActivePlanetAlive;
                }
            }
            else if (bIsActivePlanetAlive)
            {
                bIsActivePlanetAlive = !bIsActivePlanetAlive;
            }
        }
        else if (!bIsActivePlanetAlive)
        {
            bIsActivePlanetAlive = !bIsActivePlanetAlive;
        }

        if (bIsActivePlanetAlive)
        {
            // Pickups run homing before the type switch; bar pickups then fall to the default case
            // and return.
            if (bisPickupItem)
            {
                DetectFriendAndMove();
            }

            // Every case except asteroids returns, so the smoke logic below runs only for
            // asteroids.
            switch (ThisAnimatedObjectLink.sTranName)
            {
                case MyF.sAsteroidNthNm:
                    break;
                case MyF.sFloorEnemyNm:
                    // Floor enemies stand upright on the surface (isLookingUp true).
                    BodyLookAtPlanet(tMyTran, ThisAnimatedObjectLink.sPlanetOn.tMyTran, true);
                    return;
                case MyF.sFlyingShipEnemyNm:
                    // Flying ships fire first and then face away from the planet.
                    AiShoot();
                    BodyLookAtPlanet(tMyTran, ThisAnimatedObjectLink.sPlanetOn.tMyTran, false);
                    return;
                case MyF.sFlyingEnemy2Nm:
                    // Droppers only face away from the planet.
                    BodyLookAtPlanet(tMyTran, ThisAnimatedObjectLink.sPlanetOn.tMyTran, false);
                    return;
                case MyF.sSentryGunNm:
                    UpdateSelectedItem();

                    // When the player has this sentry selected and manual shooting is on, the
                    // scene manager fires it instead of AiShoot.
                    if (bisSelectItem && RootLink.SceneManagerLink.bSelectedObjShootToggle)
                    {
                         //done in scene manager script who is selected item
                    }
                    else if (!cc2d.isTrigger)
                    {
                        AiShoot();
                    }

                    // Sentry guns stand on the surface, facing out.
                    BodyLookAtPlanet(tMyTran, ThisAnimatedObjectLink.sPlanetOn.tMyTran, true);
                    return;
                case MyF.sSentrySatNm:
                    UpdateSelectedItem();

                    if (bisSelectItem && RootLink.SceneManagerLink.bSelectedObjShootToggle)
                    {
                        //done in scene manager script
                    }
                    else if (!cc2d.isTrigger)
                    {
                        AiShoot();
                    }

                    // A satellite's facing follows bisLookingAtPlanet, which ToggleLookingAtPlanet
                    // switches.
                    if (!bisLookingAtPlanet)
                    {
                        BodyLookAtPlanet(tMyTran, ThisAnimatedObjectLink.sPlanetOn.tMyTran, true);
                    }
                    else
                    {
                        BodyLookAtPlanet(tMyTran, ThisAnimatedObjectLink.sPlanetOn.tMyTran, false);
                    }
                    return;
                case MyF.sMineSatNm:
                    // Mines sync their collider state and then chase enemies themselves.
                    UpdateSelectedItem();
                    DetectEnemyAndMove();
                    return;
                case MyF.sSatComNm:
                    // sSatComNm items only sync their collider state with bisMoveItem.
                    UpdateSelectedItem();
                    return;
                case MyF.sBoxNm:
                    UpdateSelectedItem();
                    // A box being dragged keeps turning to face the planet. Once placed, it drops
                    // its queued rotation and leaves the body to physics.
                    if (bc2d.isTrigger)
                    {
                        BodyLookAtPlanet(tMyTran, ThisAnimatedObjectLink.sPlanetOn.tMyTran, true);
                    }
                    else if (bRotationOn)
                    {
                        bRotationOn = !bRotationOn;
                    }

                    return;
                default:
                    return;
            }

            if (bHasSmokeAttatched)
            {
                // Ice and fire asteroids trail smoke whenever they move faster than 0.5 units per
                // second, whatever their drag.
                if (iAsteroidType == TowerDefenceVariables.iAsteroidIceBigID || iAsteroidType == TowerDefenceVariables.iAsteroidIceMidID || iAsteroidType == TowerDefenceVariables.iAsteroidIceSmallID || iAsteroidType == TowerDefenceVariables.iAsteroidFireBigID || iAsteroidType == TowerDefenceVariables.iAsteroidFireMidID || iAsteroidType == TowerDefenceVariables.iAsteroidFireSmallID)
                {
                    if (ThisAnimatedObjectLink.rMyRig2D.velocity.magnitude > 0.5f)
                    {
                        if (!gSmokeObject.activeSelf)
                        {
                            // SetActive with the negated state turns smoke on here, because the
                            // check above guarantees it was off.
                            gSmokeObject.SetActive(!gSmokeObject.activeSelf);
                        }
                    }
                    else if (gSmokeObject.activeSelf)
                    {
                        gSmokeObject.SetActive(!gSmokeObject.activeSelf);
                    }
                }
                else
                {
                    // Other asteroids smoke only while the Rigidbody2D has drag above zero and
                    // they move faster than 0.5.
                    if (ThisAnimatedObjectLink.rMyRig2D.drag > 0)
                    {
                        if (ThisAnimatedObjectLink.rMyRig2D.velocity.magnitude > 0.5f)
                        {
                            if (!gSmokeObject.activeSelf)
                            {
                                gSmokeObject.SetActive(!gSmokeObject.activeSelf);
                            }

                            // A very tiny asteroid in that state is removed after a random delay
                            // of 0 to 1 second, once per life thanks to bCallDieToggle.
                            if (iAsteroidType == TowerDefenceVariables.iVeryTinyAsteroidID)
                            {
                                if (!bCallDieToggle)
                                {
                                    bCallDieToggle = !bCallDieToggle;
                                    StartCoroutine(CoDieSmallAsteroidWait(Random.value));
                                }
                            }
                            else if (iAsteroidType == TowerDefenceVariables.iTinyAsteroidID)
                            {
                                // A tiny one splits into very tiny pieces after 0.02 to 1.02
                                // seconds.
                                if (!bCallDieToggle)
                                {
                                    bCallDieToggle = !bCallDieToggle;
                                    StartCoroutine(CoDivideTinyAsteroidWait(0.02f + Random.value));
                                }
                            }
                            else
                            {
                            }
                        }
                        else if (gSmokeObject.activeSelf)
                        {
                            gSmokeObject.SetActive(!gSmokeObject.activeSelf);
                        }
                    }
                    else if (gSmokeObject.activeSelf)
                    {
                        gSmokeObject.SetActive(!gSmokeObject.activeSelf);
                    }
                }
            }
        }
        else
        {

        }
    }

    void LateUpdate()
    {
        if (bIsActivePlanetAlive)
        {
            // Two clamps run in order. The first keeps the item between 3.2 and
            // fGravityClampDistance from the planet centre; the second keeps sentry guns inside
            // the atmosphere circle.
            if (ClampToGravityToggle)
            {
                // The planet transform is read without a check, so an active item with the clamp
                // flag needs sPlanetOn set.
                ClampTransformToPivot(tMyTran, ThisAnimatedObjectLink.sPlanetOn.tMyTran.position, ThisAnimatedObjectLink.sPlanetOn.fGravityClampDistance, fMinCollisionCheck);

                if (bDoClampToAtmosphere)
                {
                    MyF.CircleClamp(tMyTran, ThisAnimatedObjectLink.sPlanetOn.tMyTran.position, ThisAnimatedObjectLink.sPlanetOn.fAtmosphereDistance);
                }

                // If the item still sits beyond the clamp distance, it is put back on the circle
                // and its velocity, scaled by fBounceBackPercentVelocity, is reflected about the
                // inward normal. Example: with the planet to the left and outward velocity (5, 0),
                // the normal is (-1, 0) and the new velocity is (-5k, 0), pointing back in.
                if (Vector3.Distance(ThisAnimatedObjectLink.sPlanetOn.tMyTran.position, tMyTran.position) > ThisAnimatedObjectLink.sPlanetOn.fGravityClampDistance)
                {
                    MyF.CircleClamp(tMyTran, ThisAnimatedObjectLink.sPlanetOn.tMyTran.position, ThisAnimatedObjectLink.sPlanetOn.fGravityClampDistance);
                    ThisAnimatedObjectLink.rMyRig2D.velocity = Vector2.Reflect(ThisAnimatedObjectLink.rMyRig2D.velocity * TowerDefenceVariables.fBounceBackPercentVelocity, (ThisAnimatedObjectLink.sPlanetOn.tMyTran.position - tMyTran.position).normalized);
                }
            }

            if (bisWalkingAroundPlanet)
            {
                // Walkers queue a push each frame, and their speed is capped at 4 units per
                // second; the newly queued push applies in the next FixedUpdate.
                MoveRoundPlanet();
                MyF.ClampVelocity2D(ThisAnimatedObjectLink.rMyRig2D, fPlanetWalkMaxVelocity);
            }

            // For active items, the hit lists are drained here, after movement.
            UpdateCollisions();
        }

        // The shield item asks for its sound through cPlay on every frame it exists.
        if (ThisAnimatedObjectLink.sTranName == MyF.sShieldWeaponNm)
        {
            RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aShield);
        }

        // Planets drain their hit lists even when not flagged active. If both calls run, the
        // second finds the lists already cleared.
        if (sTagSet == MyF.sPlanetTag)
        {
            UpdateCollisions();
        }

    }

    void FixedUpdate()
    {
        if (bIsActivePlanetAlive)
        {
            if (bForceOn)
            {
                // Cleared before the force is applied, so the push happens once per request.
                bForceOn = !bForceOn;
                // ForceMode2D.Force over a single fixed step.
                ThisAnimatedObjectLink.rMyRig2D.AddForce(vMoveDirection * fAddForceAmount, ForceMode2D.Force);
            }
            if (bRotationOn)
            {
                // Inside FixedUpdate, Time.deltaTime equals the fixed step. With speed 5 and a
                // 0.02 s step, the body closes 10% of the remaining angle each step, and LerpAngle
                // takes the short way round through 360.
                ThisAnimatedObjectLink.rMyRig2D.MoveRotation(Mathf.LerpAngle(ThisAnimatedObjectLink.rMyRig2D.rotation, angle, fBodyRotationSpeed * Time.deltaTime));
            }
        }
    }

    void OnDisable()
    {
        if (bDoneSetup)
        {
            // Timers are stopped first, so no delayed death, split or animation from this life can
            // run on the pooled object after reuse.
            StopAllCoroutines();

            if (bCallDieToggle)
            {
                bCallDieToggle = false;
            }
            // Cleared so any remaining checks treat the item as dead.
            if (bisAlive)
            {
                bisAlive = false;
            }
            if (bIsActivePlanetAlive)
            {
                bIsActivePlanetAlive = false;
            }

            // Called while iAsteroidType still holds the type, because the tiny check in
            // ItemSetupOnDisable must match the one SetAliveNPos used when registering; the type
            // is cleared just after.
            ItemSetupOnDisable();

            // Health goes back to the default 100, and per-type setup sets the real start value on
            // the next use.
            if (iItemHealth != 100)
            {
                iItemHealth = 100;
            }
            if (bisDamagedSpriteShowing)
            {
                bisDamagedSpriteShowing = false;
            }

            if (iAsteroidType != 0)
            {
                iAsteroidType = 0;
            }

            // Grade goes back to 1 for the next use.
            if (iWeaponGrade != 1)
            {
                iWeaponGrade = 1;
            }

            if (bHasSmokeAttatched)
            {
                // Projectiles keep their smoke object on between uses; other items start the next
                // life without smoke.
                if (!bisProjectile)
                {
                    gSmokeObject.SetActive(false);
                }
            }

            if (bHasSpriteAttatched)
            {
                // Projectile kinds that hide their own sprite are left alone. Other items get
                // their renderer back after TurnOffForPoolDie hid it.
                switch (ThisAnimatedObjectLink.sTranName)
                {
                    case MyF.sPlazmaBallNm:
                        break;
                    case MyF.sLazerNm:
                        break;
                    case MyF.sSlowerLazerNm:
                        break;
                    case MyF.sOrbitLazerNm:
                        break;
                    default:
                        srMainBodyLink.enabled = true;
                        break;
                }
            }
            // Colliders are re-enabled for the same reason.
            if (bHasCircleColliderAttatched)
            {
                cc2d.enabled = true;
            }
            if (bHasBoxColliderAttatched)
            {
                bc2d.enabled = true;
            }

            // The light returns to its prefab colour and is switched off.
            if (bHasLightAttatched)
            {
                lSpotLight.color = LightStartColour;
                gSpotLight.SetActive(false);
            }
            if (bHasSelectionBoxAttatched)
            {
                if (gSelectionBox.activeSelf)
                {
                    gSelectionBox.SetActive(false);
                }
            }
            // The queued push and the walk and face modes are cleared.
            if (bForceOn)
            {
                bForceOn = !bForceOn;
            }
            if (bisWalkingAroundPlanet)
            {
                bisWalkingAroundPlanet = false;
            }
            if (bisLookingAtPlanet)
            {
                bisLookingAtPlanet = false;
            }

            // Rings go back to the default radii; ItemSetupOnCreate redraws them for each planet.
            if (bHasGravityRingAttatched)
            {
                MyF.UpdateLineRendererFunc(lrGravityRing, MyF.fGravityDist, MyF.iLineSegmentNum);
            }
            if (bHasAtmosphereRingAttatched)
            {
                MyF.UpdateLineRendererFunc(lrAtmosphereRing, MyF.fAtmosphereDist, MyF.iLineSegmentNum);
            }

            // Target references are dropped, so a reused item starts with no target.
            sTheShootAtTarget = null;
            tTheShootAtTarget = null;
            sTheShootAtTarget2 = null;
            tTheShootAtTarget2 = null;
            sTheShootAtTarget3 = null;
            tTheShootAtTarget3 = null;

            // A Shooting coroutine stopped during its wait never flips its flag back, so the
            // cooldown flags are cleared by hand.
            if (bIsShooting)
            {
                bIsShooting = false;
            }
            if (bIsShooting2)
            {
                bIsShooting2 = false;
            }
            if (bIsShooting3)
            {
                bIsShooting3 = false;
            }

            // StopAllCoroutines may have cut recoil short, so the guns are put back at rest.
            if (bHasGun1Attatched)
            {
                tGun1.localPosition = tGun1LocalStartPos;
            }
            if (bHasGun2Attatched)
            {
                tGun2.localPosition = tGun2LocalStartPos;
            }
            if (bHasGun3Attatched)
            {
                tGun3.localPosition = tGun3LocalStartPos;
            }
            TurnOffBeems();

        }
    }

    /// <summary>
    /// Makes the item invisible, non-colliding and dead without deactivating it. OnDisable later
    /// undoes the renderer and collider changes.
    /// </summary>
    public void TurnOffForPoolDie()
    {
        if (bHasSpriteAttatched)
        {
            srMainBodyLink.enabled = false;
        }
        if (bHasCircleColliderAttatched)
        {
            cc2d.enabled = false;
        }
        if (bHasBoxColliderAttatched)
        {
            bc2d.enabled = false;
        }
        if (bHasSmokeAttatched)
        {
            // Stop with its default behaviour stops emission and lets particles already emitted
            // finish.
            psMySmoke.Stop();
        }
        // With bisAlive false, pending DeathOverTime and split timers do nothing and targeting
        // skips the item.
        bisAlive = false;
    }

    /// <summary>
    /// Makes SetAliveNPos copy the name only on the first call.
    /// </summary>
    bool bGetName = false;
    public void SetAliveNPos(Vector3 pos)
    {
        // Places the item, marks it alive and registers it by type. Call it once per activation:
        // each call appends to the list, and ItemSetupOnDisable's Remove takes out a single entry.
        tMyTran.position = pos;
        bisAlive = true;
        if (!bGetName)
        {
            bGetName = !bGetName;
            // sTranName comes from the GameObject name the first time; later renames are not seen.
            ThisAnimatedObjectLink.sTranName = name;
        }

        switch (ThisAnimatedObjectLink.sTranName)
        {
            case MyF.sPlanetNm:
                break;
            case MyF.sAsteroidNthNm:
                // Tiny and very tiny asteroids are not registered, so lEnemyPool scans in turret
                // and mine targeting skip them.
                if (iAsteroidType != TowerDefenceVariables.iTinyAsteroidID && iAsteroidType != TowerDefenceVariables.iVeryTinyAsteroidID)
                {
                    // Enemy types go into lEnemyPool, which friendly guns and mines scan for
                    // targets.
                    FuncAddToList(RootLink.SceneManagerLink.lEnemyPool);
                }
                break;
            case MyF.sFloorEnemyNm:
                FuncAddToList(RootLink.SceneManagerLink.lEnemyPool);
                break;
            case MyF.sFlyingShipEnemyNm:
                FuncAddToList(RootLink.SceneManagerLink.lEnemyPool);
                break;
            case MyF.sFlyingEnemy2Nm:
                FuncAddToList(RootLink.SceneManagerLink.lEnemyPool);
                break;
            case MyF.sSatComNm:
                // Friendly structures go into lFriendPool, which enemy guns scan for targets and
                // pickups scan for receivers.
                FuncAddToList(RootLink.SceneManagerLink.lFriendPool);
                break;
            case MyF.sMineSatNm:
                FuncAddToList(RootLink.SceneManagerLink.lFriendPool);
                break;
            case MyF.sSentryGunNm:
                FuncAddToList(RootLink.SceneManagerLink.lFriendPool);
                break;
            case MyF.sSentrySatNm:
                FuncAddToList(RootLink.SceneManagerLink.lFriendPool);
                break;
            case MyF.sBoxNm:
                FuncAddToList(RootLink.SceneManagerLink.lFriendPool);
                break;
            default:
                break;
        }

        // The keep-in-bounds setup uses the scene manager's camera play position.
        ThisAnimatedObjectLink.SetupKeepInBoundry(RootLink.SceneManagerLink.CameraPlayPos);
    }

    Vector3 allowedPos;
    Vector3 vTemp = Vector3.zero;
    /// <summary>
    /// Keeps tThis in a ring around vPivot: an offset shorter than fMin is pushed out to fMin along
    /// the same direction, and one longer than fMax is pulled in to fMax. Example with pivot (0, 0)
    /// and limits 3.2 and 59: (1, 0) becomes (3.2, 0), (70, 0) becomes (59, 0), and (10, 0) is left
    /// alone. An item exactly on the pivot has a zero offset, whose normalized form is zero, so it
    /// stays there.
    /// </summary>
    void ClampTransformToPivot(Transform tThis, Vector3 vPivot, float fMax, float fMin)
    {
        // The offset includes any z difference, so z counts in both length tests.
        allowedPos = tThis.position - vPivot;

        if (allowedPos.magnitude < fMin)
        {
            allowedPos = allowedPos.normalized * fMin;
        }

        if (allowedPos.magnitude > fMax)
        {
            // ClampMagnitude keeps the direction and shortens the vector to fMax.
            allowedPos = Vector3.ClampMagnitude(allowedPos, fMax);
        }

        vTemp = vPivot + allowedPos;
        // The item's own z is kept, so only x and y move.
        vTemp.z = tThis.position.z;

        // The write is skipped when nothing changed.
        if (tThis.position == vTemp)
        {
            return;
        }
        else
        {
            tThis.position = vTemp;
        }
    }

    /// <summary>
    /// Costs scale with grade and are truncated to int. Example: iWeaponCost 125 at grade 2 gives
    /// upgrade 200, sell 125 and repair 125; at grade 1, sell is 62 (62.5 truncated).
    /// </summary>
    void DoItemCostRepSellUpgr()
    {
        iUpgradeCost = (int)(iWeaponCost * 0.8f * iWeaponGrade);
        iSellCost = (int)(iWeaponCost * 0.5f * iWeaponGrade);
        iRepairCost = (int)(iWeaponCost * 0.5f * iWeaponGrade);
    }

    /// <summary>
    /// A plain append that keeps duplicates.
    /// </summary>
    void FuncAddToList(List<BSCollisionNSetup> list)
    {
        list.Add(this);
    }

    /// <summary>
    /// Removes the first matching entry only; an absent entry is ignored.
    /// </summary>
    void FuncRemoveFromList(List<BSCollisionNSetup> list)
    {
        list.Remove(this);
    }

    /// <summary>
    /// Mirrors the registration switch in SetAliveNPos case by case. A type added there needs the
    /// same case here, or its entries stay in the pool lists that targeting scans.
    /// </summary>
    void ItemSetupOnDisable()
    {

        switch (ThisAnimatedObjectLink.sTranName)
        {
            case MyF.sPlanetNm:
                break;
            case MyF.sAsteroidNthNm:
                if (iAsteroidType != TowerDefenceVariables.iTinyAsteroidID && iAsteroidType != TowerDefenceVariables.iVeryTinyAsteroidID)
                {
                    FuncRemoveFromList(RootLink.SceneManagerLink.lEnemyPool);
                }
                break;
            case MyF.sFloorEnemyNm:
                FuncRemoveFromList(RootLink.SceneManagerLink.lEnemyPool);
                break;
            case MyF.sFlyingShipEnemyNm:
                FuncRemoveFromList(RootLink.SceneManagerLink.lEnemyPool);
                break;
            case MyF.sFlyingEnemy2Nm:
                FuncRemoveFromList(RootLink.SceneManagerLink.lEnemyPool);
                break;
            case MyF.sSatComNm:
                FuncRemoveFromList(RootLink.SceneManagerLink.lFriendPool);
                break;
            case MyF.sMineSatNm:
                FuncRemoveFromList(RootLink.SceneManagerLink.lFriendPool);
                break;
            case MyF.sSentryGunNm:
                FuncRemoveFromList(RootLink.SceneManagerLink.lFriendPool);
                break;
            case MyF.sSentrySatNm:
                FuncRemoveFromList(RootLink.SceneManagerLink.lFriendPool);
                break;
            case MyF.sBoxNm:
                FuncRemoveFromList(RootLink.SceneManagerLink.lFriendPool);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Per-activation setup: spins, timed deaths and animation or drop loops. OnDisable stops these
    /// coroutines, and they are restarted here each time the pooled object is reused.
    /// </summary>
    void ItemSetupOnEnable()
    {
        switch (ThisAnimatedObjectLink.sTranName)
        {
            case MyF.sPlanetNm:
                // Planets start each life at full health, with the first health sprite and a green
                // tint.
                iItemHealth = 100;
                setSprite(RootLink.SceneManagerLink.saPlanetHealth[0]);
                SetSpriteColorOnHealth();
                break;
            case MyF.sPresentNthNm:
                // Presents spin and run a blinking light and the preset animation loop.
                ThisAnimatedObjectLink.rMyRig2D.angularVelocity += 400f;
                StartCoroutine(BlinkLightOverTime());
                StartCoroutine(LoopSpriteArrayinfinity(RootLink.SceneManagerLink.saPresetAnimation, 0.5f));
                break;
            case MyF.sAsteroidNthNm:
                // Random spin of 100 to 199 degrees per second in either direction; integer
                // Random.Range excludes its upper bound.
                if (Random.value > 0.5f)
                {
                    ThisAnimatedObjectLink.rMyRig2D.angularVelocity += Random.Range(100, 200);
                }
                else
                {
                    ThisAnimatedObjectLink.rMyRig2D.angularVelocity -= Random.Range(100, 200);
                }
                break;
            case MyF.sFlyingShipEnemyNm:
                // Flying ships run the type 1 drop loop (asteroid waves), the stepwise approach to
                // the planet and the ship animation.
                StartCoroutine(DropEnemiesOverTime(1));
                StartCoroutine(JumpCloserToPlanetOverTime());
                StartCoroutine(LoopSpriteArrayinfinity(RootLink.SceneManagerLink.saFlyingEnemy, 0.5f));
                break;
            case MyF.sSatComNm:
                break;
            case MyF.sMineSatNm:
                // Mines fall under gravity until they lock onto a target.
                ThisAnimatedObjectLink.bGravityItem = true;
                break;
            case MyF.sSentryGunNm:
                // Sentry guns and boxes get a small starting spin.
                ThisAnimatedObjectLink.rMyRig2D.angularVelocity += 10f;
                break;
            case MyF.sSentrySatNm:

                break;
            case MyF.sBoxNm:
                ThisAnimatedObjectLink.rMyRig2D.angularVelocity += 10f;
                break;
            case MyF.sShieldWeaponNm:
                // Shields and projectiles remove themselves after their lifetime unless they die
                // first.
                CallDeathOverTime(TowerDefenceVariables.fShieldWeaponTimer);
                break;
            case MyF.sPlazmaBallNm:
                CallDeathOverTime(TowerDefenceVariables.fProjectileLifeTime);
                break;
            case MyF.sMissileNm:
                ThisAnimatedObjectLink.bGravityItem = true;
                // Missiles also fall under gravity during flight.
                CallDeathOverTime(TowerDefenceVariables.fProjectileLifeTime);
                break;
            case MyF.sLazerNm:
                CallDeathOverTime(TowerDefenceVariables.fProjectileLifeTime);
                break;
            case MyF.sSlowerLazerNm:
                CallDeathOverTime(TowerDefenceVariables.fProjectileLifeTime);
                break;
            case MyF.sOrbitLazerNm:
                CallDeathOverTime(TowerDefenceVariables.fProjectileLifeTime);
                break;
            case MyF.sIronBarNm:
                // Bars are half scale, fall under gravity, spin, have bBumpRND set and flash
                // through their twinkle frames.
                tMyTran.localScale = MyF.vHalfScale;
                ThisAnimatedObjectLink.bGravityItem = true;
                ThisAnimatedObjectLink.rMyRig2D.angularVelocity += 200f;
                ThisAnimatedObjectLink.bBumpRND = true;
                StartCoroutine(LoopSpriteArrayAndBlink(RootLink.SceneManagerLink.saIronBarTwinkle));
                break;
            case MyF.sGoldBarNm:
                tMyTran.localScale = MyF.vHalfScale;
                ThisAnimatedObjectLink.bGravityItem = true;
                ThisAnimatedObjectLink.rMyRig2D.angularVelocity += 200f;
                ThisAnimatedObjectLink.bBumpRND = true;
                StartCoroutine(LoopSpriteArrayAndBlink(RootLink.SceneManagerLink.saGoldBarTwinkle));
                break;
            case MyF.sDiamondBarNm:
                tMyTran.localScale = MyF.vHalfScale;
                ThisAnimatedObjectLink.bGravityItem = true;
                ThisAnimatedObjectLink.rMyRig2D.angularVelocity += 200f;
                ThisAnimatedObjectLink.bBumpRND = true;
                StartCoroutine(LoopSpriteArrayAndBlink(RootLink.SceneManagerLink.saDiamondTwinkle));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Applies per-type stats once the type fields are set. Start calls it once. The split and
    /// debris methods call it directly on pooled children after setting their iAsteroidType and
    /// iStartHealth.
    /// </summary>
    public void ItemSetupOnCreate()
    {
        // An item with no planet defaults to the first planet in the list. With no planets the
        // field stays null, which the planet-relative code that follows cannot handle.
        if (ThisAnimatedObjectLink.sPlanetOn == null)
        {
            if (RootLink.AnimateSpaceItems.m_lPlanets.Count > 0)
            {
                ThisAnimatedObjectLink.sPlanetOn = RootLink.AnimateSpaceItems.m_lPlanets[0];
            }
        }

        if (sTagSet == MyF.sPlanetTag)
        {
            iItemHealth = 100;
            // Planets go to the planet collision layer. A planet gets its gravity and atmosphere
            // radii from MyF, clamps items at 59 units and detects within 60; a moon sets gravity
            // 10, atmosphere 2 and detection 16.
            MyF.SetGameObjectCollisionLayer(ThisAnimatedObjectLink.gMyGameObj, MyF.sPlanetLayerName);
            if (ThisAnimatedObjectLink.sTranName == MyF.sPlanetNm)
            {
                ThisAnimatedObjectLink.fGravityDistance = MyF.fGravityDist;
                ThisAnimatedObjectLink.fGravityClampDistance = 59f;
                ThisAnimatedObjectLink.fAtmosphereDistance = MyF.fAtmosphereDist;
                fDectectionDistance = 60f;
            }
            if (ThisAnimatedObjectLink.sTranName == MyF.sMoonNm)
            {
                ThisAnimatedObjectLink.fGravityDistance = 10f;
                ThisAnimatedObjectLink.fAtmosphereDistance = 2f;
                fDectectionDistance = 16f;
            }

            // Rings are redrawn at this planet's radii.
            if (bHasGravityRingAttatched)
            {
                MyF.UpdateLineRendererFunc(lrGravityRing, ThisAnimatedObjectLink.fGravityDistance, MyF.iLineSegmentNum);
            }
            if (bHasAtmosphereRingAttatched)
            {
                MyF.UpdateLineRendererFunc(lrAtmosphereRing, ThisAnimatedObjectLink.fAtmosphereDistance, MyF.iLineSegmentNum);
            }

            // Planets are tinted from health, green at 100.
            SetSpriteColorOnHealth();
        }

        switch (ThisAnimatedObjectLink.sTranName)
        {
            case MyF.sFloorEnemyNm:
                sGuiName = TowerDefenceVariables.sGuiNameFloorEnemy;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionFloorEnemy;

                // Floor enemies start at full health, walking around the planet at the enemy walk
                // speed.
                iItemHealth = iStartHealth;
                bisWalkingAroundPlanet = true;

                fPlanetWalkForce = TowerDefenceVariables.fPlanetwalkSpeedEnemy;
                break;
            case MyF.sFlyingShipEnemyNm:

                sGuiName = TowerDefenceVariables.sGuiNameSpaceShip;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionSpaceShip;
                iItemHealth = iStartHealth;

                // Flying ships keep their orbit, fire lasers from all three guns, and take reload
                // time and range from TowerDefenceVariables rather than from SetupGunOnStart.
                ThisAnimatedObjectLink.bKeepInOrbit = true;

                // The extra guns are switched on for the ship's three-gun volley.
                if (bHasGun2Attatched || bHasGun3Attatched)
                {
                    gGun2.SetActive(true);
                    gGun3.SetActive(true);
                }
                srGunSpriteLink.sprite = RootLink.SceneManagerLink.sLazerGunSprite;
                srGun2SpriteLink.sprite = RootLink.SceneManagerLink.sLazerGunSprite;
                srGun3SpriteLink.sprite = RootLink.SceneManagerLink.sLazerGunSprite;

                iWeaponDamage = TowerDefenceVariables.iAlienGunLazerDmg;
                fProjectileLaunchForce = TowerDefenceVariables.fLazerForce;
                fProjectileMass = TowerDefenceVariables.fLazerMass;
                iProjectileType = TowerDefenceVariables.iLazerProjType;

                // Ships face away from the planet, and StopTarget drops targets beyond their
                // planet's centre.
                bisLookingAtPlanet = true;

                fShootingWait = TowerDefenceVariables.fSpaceshipAlienReloadSpeed;
                fShootingDistance = TowerDefenceVariables.fSpaceshipAlienShootingDistance;

                if (ThisAnimatedObjectLink.bGravity)
                {
                    // The current distance to the planet becomes the orbit distance. The approach
                    // coroutine started in ItemSetupOnEnable then resets it to 20 and steps it
                    // down.
                    ThisAnimatedObjectLink.fStartGravityDist = Vector3.Distance(ThisAnimatedObjectLink.sPlanetOn.tMyTran.position, tMyTran.position);
                }
                break;
            case MyF.sFlyingEnemy2Nm:

                sGuiName = TowerDefenceVariables.sGuiNameDropperEnemy;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionDropperEnemy;
                iItemHealth = iStartHealth;

                ThisAnimatedObjectLink.bKeepInOrbit = true;

                if (ThisAnimatedObjectLink.bGravity)
                {
                    // Droppers orbit 2 units closer than where they were placed.
                    ThisAnimatedObjectLink.fStartGravityDist = Vector3.Distance(ThisAnimatedObjectLink.sPlanetOn.tMyTran.position, tMyTran.position) - 2f;
                }
                break;
            case MyF.sAsteroidNthNm:
                // Asteroids start at iStartHealth. The type then sets scale, sprite, smoke colour,
                // mass and layer, and the scale chosen here is what CreatePickUpItem later matches
                // to decide drops.
                iItemHealth = iStartHealth;
                switch (iAsteroidType)
                {
                    case TowerDefenceVariables.iAsteroidStoneSmallID:
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidStoneSmall;
                        // Each regular asteroid goes on the enemy layer with mass 10.
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemyLayerNm);
                        tMyTran.localScale = MyF.vFullScale;
                        setSprite(RootLink.SceneManagerLink.sRockAsteroid);
                        pscMySmoke.color = MyF.gGreenSmokeGradient; //smoke
                        ThisAnimatedObjectLink.rMyRig2D.mass = 10f;
                        break;
                    case TowerDefenceVariables.iAsteroidStoneMidID:
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidStoneMid;
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemyLayerNm);
                        tMyTran.localScale = MyF.vFullPlusHalfScale;
                        setSprite(RootLink.SceneManagerLink.sRockAsteroid);
                        pscMySmoke.color = MyF.gGreenSmokeGradient;
                        ThisAnimatedObjectLink.rMyRig2D.mass = 10f;
                        break;
                    case TowerDefenceVariables.iAsteroidStoneBigID:
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidStoneBig;
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemyLayerNm);
                        tMyTran.localScale = MyF.vDoubleScale;
                        setSprite(RootLink.SceneManagerLink.sRockAsteroid);
                        pscMySmoke.color = MyF.gGreenSmokeGradient;
                        ThisAnimatedObjectLink.rMyRig2D.mass = 10f;
                        break;
                    case TowerDefenceVariables.iAsteroidFireSmallID:
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidFireSmall;
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemyLayerNm);
                        tMyTran.localScale = MyF.vFullScale;
                        setSprite(RootLink.SceneManagerLink.sFireAsteroid);
                        pscMySmoke.color = MyF.gRedSmokeGradient;
                        ThisAnimatedObjectLink.rMyRig2D.mass = 10f;
                        break;
                    case TowerDefenceVariables.iAsteroidFireMidID:
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidFireMid;
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemyLayerNm);
                        tMyTran.localScale = MyF.vFullPlusHalfScale;
                        setSprite(RootLink.SceneManagerLink.sFireAsteroid);
                        pscMySmoke.color = MyF.gRedSmokeGradient;
                        ThisAnimatedObjectLink.rMyRig2D.mass = 10f;
                        break;
                    case TowerDefenceVariables.iAsteroidFireBigID:
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidFireBig;
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemyLayerNm);
                        tMyTran.localScale = MyF.vDoubleScale;
                        setSprite(RootLink.SceneManagerLink.sFireAsteroid);
                        pscMySmoke.color = MyF.gRedSmokeGradient;
                        ThisAnimatedObjectLink.rMyRig2D.mass = 10f;
                        break;
                    case TowerDefenceVariables.iAsteroidIceSmallID:
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidIceSmall;
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemyLayerNm);
                        tMyTran.localScale = MyF.vFullScale;
                        setSprite(RootLink.SceneManagerLink.sIceAsteroid);
                        pscMySmoke.color = MyF.gWhiteSmokeGradient;
                        ThisAnimatedObjectLink.rMyRig2D.mass = 10f;
                        break;
                    case TowerDefenceVariables.iAsteroidIceMidID:
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidIceMid;
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemyLayerNm);
                        tMyTran.localScale = MyF.vFullPlusHalfScale;
                        setSprite(RootLink.SceneManagerLink.sIceAsteroid);
                        pscMySmoke.color = MyF.gWhiteSmokeGradient;
                        ThisAnimatedObjectLink.rMyRig2D.mass = 10f;
                        break;
                    case TowerDefenceVariables.iAsteroidIceBigID:
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidIceBig;
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemyLayerNm);
                        tMyTran.localScale = MyF.vDoubleScale;
                        setSprite(RootLink.SceneManagerLink.sIceAsteroid);
                        pscMySmoke.color = MyF.gWhiteSmokeGradient;
                        ThisAnimatedObjectLink.rMyRig2D.mass = 10f;
                        break;
                    case TowerDefenceVariables.iAsteroidDiamondSmallID:
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidDiamondSmall;
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemyLayerNm);
                        tMyTran.localScale = MyF.vFullScale;
                        setSprite(RootLink.SceneManagerLink.sDiamondAsteroid);
                        pscMySmoke.color = MyF.gBlueSmokeGradient;
                        ThisAnimatedObjectLink.rMyRig2D.mass = 10f;
                        break;
                    case TowerDefenceVariables.iAsteroidDiamondMidID:
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidDiamondMid;
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemyLayerNm);
                        tMyTran.localScale = MyF.vFullPlusHalfScale;
                        setSprite(RootLink.SceneManagerLink.sDiamondAsteroid);
                        pscMySmoke.color = MyF.gBlueSmokeGradient;
                        ThisAnimatedObjectLink.rMyRig2D.mass = 10f;
                        break;
                    case TowerDefenceVariables.iAsteroidDiamondBigID:
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidDiamondBig;
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemyLayerNm);
                        tMyTran.localScale = MyF.vDoubleScale;
                        setSprite(RootLink.SceneManagerLink.sDiamondAsteroid);
                        pscMySmoke.color = MyF.gBlueSmokeGradient;
                        ThisAnimatedObjectLink.rMyRig2D.mass = 10f;
                        break;
                    // The special asteroid is the heaviest, at mass 500, and uses the quad scale.
                    case TowerDefenceVariables.iSpecialAsteroidID:
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidSpecial;
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemyLayerNm);
                        tMyTran.localScale = MyF.vQuadScale;
                        setSprite(RootLink.SceneManagerLink.sSpecialAsteroid);
                        pscMySmoke.color = MyF.gGreenSmokeGradient;
                        ThisAnimatedObjectLink.rMyRig2D.mass = 500f;
                        break;
                    // Tiny types use a separate enemy layer and mass 0.5. No sprite is set here,
                    // so the sprite and smoke colour chosen by the spawning method stay.
                    case TowerDefenceVariables.iTinyAsteroidID:
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidTiny;
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemy2LayerNm);
                        tMyTran.localScale = MyF.vHalfScale;
                        ThisAnimatedObjectLink.rMyRig2D.mass = 0.5f;
                        break;
                    case TowerDefenceVariables.iVeryTinyAsteroidID:
                        // Very tiny pieces expire after 8 seconds unless destroyed first.
                        CallDeathOverTime(8f);
                        sGuiName = TowerDefenceVariables.sGuiNameAsteroidTiny;
                        MyF.SetGameObjectCollisionLayer(gMyGObj, MyF.sEnemy2LayerNm);
                        tMyTran.localScale = MyF.vQuarterScale;
                        ThisAnimatedObjectLink.rMyRig2D.mass = 0.5f;
                        break;
                    default:
                        break;
                }
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionAsteroid;
                // Smoke follows the asteroid's size, and the collider radius returns to 0.5 local
                // units, so it scales with the transform.
                gSmokeObject.transform.localScale = tMyTran.localScale;

                cc2d.radius = 0.5f;
                break;
            case MyF.sSatComNm:
                sGuiName = TowerDefenceVariables.sGuiNameSatellite;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionSatellite;
                // Satellites are priced from iSatCost and sense farther with grade: grades 1 to 10
                // give 5, 6, 8, 10, 13, 16, 20, 24, 28 and 30; any other grade gives 30 and logs.
                iWeaponCost = TowerDefenceVariables.iSatCost;
                DoItemCostRepSellUpgr();

                ThisAnimatedObjectLink.bKeepInOrbit = true;
                switch (iWeaponGrade)
                {
                    case iGrade1:
                        fDectectionDistance = 5f;
                        break;
                    case iGrade2:
                        fDectectionDistance = 6f;
                        break;
                    case iGrade3:
                        fDectectionDistance = 8f;
                        break;
                    case iGrade4:
                        fDectectionDistance = 10f;
                        break;
                    case iGrade5:
                        fDectectionDistance = 13f;
                        break;
                    case iGrade6:
                        fDectectionDistance = 16f;
                        break;
                    case iGrade7:
                        fDectectionDistance = 20f;
                        break;
                    case iGrade8:
                        fDectectionDistance = 24f;
                        break;
                    case iGrade9:
                        fDectectionDistance = 28f;
                        break;
                    case iGrade10:
                        fDectectionDistance = 30f;
                        break;
                    default:
                        fDectectionDistance = 30f;
                        Debug.Log("No Grade Set");
                        break;
                }
                break;
            case MyF.sMineSatNm:
                fDectectionDistance = 5f;
                sGuiName = TowerDefenceVariables.sGuiNameMine;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionMine;
                iWeaponCost = TowerDefenceVariables.iMineCost;
                DoItemCostRepSellUpgr();

                // Mines orbit and use the same grade table for their chase radius.
                ThisAnimatedObjectLink.bKeepInOrbit = true;
                switch (iWeaponGrade)
                {
                    case iGrade1:
                        fDectectionDistance = 5f;
                        break;
                    case iGrade2:
                        fDectectionDistance = 6f;
                        break;
                    case iGrade3:
                        fDectectionDistance = 8f;
                        break;
                    case iGrade4:
                        fDectectionDistance = 10f;
                        break;
                    case iGrade5:
                        fDectectionDistance = 13f;
                        break;
                    case iGrade6:
                        fDectectionDistance = 16f;
                        break;
                    case iGrade7:
                        fDectectionDistance = 20f;
                        break;
                    case iGrade8:
                        fDectectionDistance = 24f;
                        break;
                    case iGrade9:
                        fDectectionDistance = 28f;
                        break;
                    case iGrade10:
                        fDectectionDistance = 30f;
                        break;
                    default:
                        fDectectionDistance = 30f;
                        Debug.Log("No Grade Set");
                        break;
                }
                break;
            case MyF.sSentryGunNm:
                // Sentry guns stay inside the atmosphere and walk at the sentry speed.
                bDoClampToAtmosphere = true;
                fDectectionDistance = 5f;
                fPlanetWalkForce = TowerDefenceVariables.fPlanetwalkSpeedSentry;

                // SetupGunOnStart sets iWeaponCost, so prices are computed after it.
                SetupGunOnStart();
                DoItemCostRepSellUpgr();
                break;
            case MyF.sSentrySatNm:
                fDectectionDistance = 5f;
                // Sentry satellites orbit instead of walking.
                ThisAnimatedObjectLink.bKeepInOrbit = true;
                SetupGunOnStart();
                DoItemCostRepSellUpgr();
                break;
            case MyF.sBoxNm:
                if (iBuildingTypeId == iBoxType)
                {
                    sGuiName = TowerDefenceVariables.sGuiNameBox;
                    setSprite(RootLink.SceneManagerLink.sBoxSprite);
                }
                else
                {
                    sGuiName = TowerDefenceVariables.sGuiNameGirder;
                    setSprite(RootLink.SceneManagerLink.sGirderSprite);
                }

                // The old collider is destroyed and a fresh BoxCollider2D is added. A new box
                // collider sizes itself to the current sprite, so it fits the box or girder just
                // set. Destroy takes effect at the end of the frame, so both colliders exist
                // briefly.
                Destroy(bc2d);
                bc2d = gMyGObj.AddComponent<BoxCollider2D>();
                // The new collider gets the scene manager's pmOrb physics material.
                bc2d.sharedMaterial = RootLink.SceneManagerLink.pmOrb;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionConstruction;

                ThisAnimatedObjectLink.rMyRig2D.angularDrag = 0.5f;

                // Boxes and girders cost a fixed 100, scaled by grade.
                iWeaponCost = 100;
                DoItemCostRepSellUpgr();
                break;
            case MyF.sPlazmaBallNm:
                // Projectile kinds take force and mass from TowerDefenceVariables. Plasma and
                // lasers keep the rotation set at launch instead of turning to face their
                // velocity.
                iProjectileType = TowerDefenceVariables.iPlazmaBallProjType;
                fAddForceAmount = TowerDefenceVariables.fPlazmaForce;
                ThisAnimatedObjectLink.rMyRig2D.mass = TowerDefenceVariables.fPlazmaMass;
                ThisAnimatedObjectLink.bLookAtVelocity = false;
                break;
            case MyF.sMissileNm:
                fAddForceAmount = TowerDefenceVariables.fMissileForce;
                // Missiles keep the prefab's bLookAtVelocity here; ShootMissile turns it on.
                ThisAnimatedObjectLink.rMyRig2D.mass = TowerDefenceVariables.fMissileMass;
                break;
            case MyF.sLazerNm:
                iProjectileType = TowerDefenceVariables.iLazerProjType;
                fAddForceAmount = TowerDefenceVariables.fLazerForce;
                ThisAnimatedObjectLink.rMyRig2D.mass = TowerDefenceVariables.fLazerMass;
                ThisAnimatedObjectLink.bLookAtVelocity = false;
                break;
            case MyF.sSlowerLazerNm:
                iProjectileType = TowerDefenceVariables.iSlowerProjType;
                fAddForceAmount = TowerDefenceVariables.fLazerForce;
                ThisAnimatedObjectLink.rMyRig2D.mass = TowerDefenceVariables.fLazerMass;
                ThisAnimatedObjectLink.bLookAtVelocity = false;
                break;
            case MyF.sOrbitLazerNm:
                iProjectileType = TowerDefenceVariables.iOrbitProjType;
                fAddForceAmount = TowerDefenceVariables.fLazerForce;
                ThisAnimatedObjectLink.rMyRig2D.mass = TowerDefenceVariables.fLazerMass;
                ThisAnimatedObjectLink.bLookAtVelocity = false;
                break;
            default:
                break;
        }

        // Pickups reach 5 units and slow their spin with angular drag.
        if (bisPickupItem)
        {
            fDectectionDistance = 5f;
            ThisAnimatedObjectLink.rMyRig2D.angularDrag = 0.5f;
        }
    }

    /// <summary>
    /// Builds a sentry's weapon in stages: body sprite by variant, weapon stats by iSentryTypeId,
    /// cooldown and range by projectile type, grade bonuses, and finally fixed damage for the
    /// slowing and orbit shots. Example: a lazer sentry at grade 3 gets a 0.8 s wait (1 − 0.2),
    /// range 18 (14 + 4) and iSentryGunLazerDmg + 100 damage.
    /// </summary>
    void SetupGunOnStart()
    {
        // Turret turn rate used by the slerp in ShootGun.
        fAttackRotSpeed = 4f;

        // Ground guns and satellites use different body sprite sets; the satellite switch has no
        // slower or orbit body.
        if (ThisAnimatedObjectLink.sTranName == MyF.sSentryGunNm)
        {
            switch (iSentryTypeId)
            {
                case iMissileType:
                    setSprite(RootLink.SceneManagerLink.sMissileGunBodySprite);
                    break;
                case iLazerType:
                    setSprite(RootLink.SceneManagerLink.sLazerGunBodySprite);
                    break;
                case iPlazmaType:
                    setSprite(RootLink.SceneManagerLink.sPlazmaGunBodySprite);
                    break;
                case iMissile3Type:
                    setSprite(RootLink.SceneManagerLink.sMissileGunBodySprite);
                    break;
                case iLazer3Type:
                    setSprite(RootLink.SceneManagerLink.sLazerGunBodySprite);
                    break;
                case iPlazma3Type:
                    setSprite(RootLink.SceneManagerLink.sPlazmaGunBodySprite);
                    break;
                case iSlowerType:
                    setSprite(RootLink.SceneManagerLink.sSlowerGunBodySprite);
                    break;
                case iOrbitType:
                    setSprite(RootLink.SceneManagerLink.sOrbitGunBodySprite);
                    break;
                case iHomingMissileType:
                    setSprite(RootLink.SceneManagerLink.sHomingGunBodySprite);
                    break;
                case iHomingMissile3Type:
                    setSprite(RootLink.SceneManagerLink.sHomingGunBodySprite);
                    break;
                case iBeemType:
                    setSprite(RootLink.SceneManagerLink.sBeemGunBodySprite);
                    break;
                case iBeem3Type:
                    setSprite(RootLink.SceneManagerLink.sBeemGunBodySprite);
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (iSentryTypeId)
            {
                case iMissileType:
                    setSprite(RootLink.SceneManagerLink.sSatMissileGunBodySprite);
                    break;
                case iLazerType:
                    setSprite(RootLink.SceneManagerLink.sSatLazerGunBodySprite);
                    break;
                case iPlazmaType:
                    setSprite(RootLink.SceneManagerLink.sSatPlazmaGunBodySprite);
                    break;
                case iMissile3Type:
                    setSprite(RootLink.SceneManagerLink.sSatMissileGunBodySprite);
                    break;
                case iLazer3Type:
                    setSprite(RootLink.SceneManagerLink.sSatLazerGunBodySprite);
                    break;
                case iPlazma3Type:
                    setSprite(RootLink.SceneManagerLink.sSatPlazmaGunBodySprite);
                    break;
                case iHomingMissileType:
                    setSprite(RootLink.SceneManagerLink.sSatHomingGunBodySprite);
                    break;
                case iHomingMissile3Type:
                    setSprite(RootLink.SceneManagerLink.sSatHomingGunBodySprite);
                    break;
                case iBeemType:
                    setSprite(RootLink.SceneManagerLink.sSatBeemGunBodySprite);
                    break;
                case iBeem3Type:
                    setSprite(RootLink.SceneManagerLink.sSatBeemGunBodySprite);
                    break;
                default:
                    break;
            }
        }

        switch (iSentryTypeId)
        {
            case iMissileType:
                sGuiName = TowerDefenceVariables.sGuiNameSentryGun;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionMissile;
                // Single-gun variants hide the extra guns; the 3x variants show them and set their
                // sprites too.
                if (bHasGun2Attatched || bHasGun3Attatched)
                {
                    gGun2.SetActive(false);
                    gGun3.SetActive(false);
                }
                // Each variant takes its cost, damage, launch force, mass and projectile type from
                // TowerDefenceVariables.
                srGunSpriteLink.sprite = RootLink.SceneManagerLink.sMissileGunSprite;
                iWeaponCost = TowerDefenceVariables.iSentryMissileCost;
                iWeaponDamage = TowerDefenceVariables.iSentryGunMissileDmg;
                fProjectileLaunchForce = TowerDefenceVariables.fMissileForce;
                fProjectileMass = TowerDefenceVariables.fMissileMass;
                iProjectileType = TowerDefenceVariables.iMissileProjType;
                break;
            case iLazerType:
                sGuiName = TowerDefenceVariables.sGuiNameSentryGun;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionLazer;
                if (bHasGun2Attatched || bHasGun3Attatched)
                {
                    gGun2.SetActive(false);
                    gGun3.SetActive(false);
                }
                srGunSpriteLink.sprite = RootLink.SceneManagerLink.sLazerGunSprite;
                iWeaponCost = TowerDefenceVariables.iSentryLazerCost;
                iWeaponDamage = TowerDefenceVariables.iSentryGunLazerDmg;
                fProjectileLaunchForce = TowerDefenceVariables.fLazerForce;
                fProjectileMass = TowerDefenceVariables.fLazerMass;
                iProjectileType = TowerDefenceVariables.iLazerProjType;
                break;
            case iPlazmaType:
                sGuiName = TowerDefenceVariables.sGuiNameSentryGun;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionPlazma;
                if (bHasGun2Attatched || bHasGun3Attatched)
                {
                    gGun2.SetActive(false);
                    gGun3.SetActive(false);
                }
                srGunSpriteLink.sprite = RootLink.SceneManagerLink.sPlazmaGunSprite;
                iWeaponCost = TowerDefenceVariables.iSentryPlazmaCost;
                iWeaponDamage = TowerDefenceVariables.iSentryGunPlazmaDmg;
                fProjectileLaunchForce = TowerDefenceVariables.fPlazmaForce;
                fProjectileMass = TowerDefenceVariables.fPlazmaMass;
                iProjectileType = TowerDefenceVariables.iPlazmaBallProjType;
                break;
            case iMissile3Type:
                sGuiName = TowerDefenceVariables.sGuiName3XSentryGun;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionMissile;
                if (bHasGun2Attatched || bHasGun3Attatched)
                {
                    gGun2.SetActive(true);
                    gGun3.SetActive(true);
                }
                // The 3x missile shares damage and force with the single missile but uses
                // iSentryMissile3Cost.
                srGunSpriteLink.sprite = RootLink.SceneManagerLink.sMissileGunSprite;
                srGun2SpriteLink.sprite = RootLink.SceneManagerLink.sMissileGunSprite;
                srGun3SpriteLink.sprite = RootLink.SceneManagerLink.sMissileGunSprite;
                iWeaponCost = TowerDefenceVariables.iSentryMissile3Cost;
                iWeaponDamage = TowerDefenceVariables.iSentryGunMissileDmg;
                fProjectileLaunchForce = TowerDefenceVariables.fMissileForce;
                fProjectileMass = TowerDefenceVariables.fMissileMass;
                iProjectileType = TowerDefenceVariables.iMissileProjType;
                break;
            case iLazer3Type:
                sGuiName = TowerDefenceVariables.sGuiName3XSentryGun;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionLazer;
                if (bHasGun2Attatched || bHasGun3Attatched)
                {
                    gGun2.SetActive(true);
                    gGun3.SetActive(true);
                }
                srGunSpriteLink.sprite = RootLink.SceneManagerLink.sLazerGunSprite;
                srGun2SpriteLink.sprite = RootLink.SceneManagerLink.sLazerGunSprite;
                srGun3SpriteLink.sprite = RootLink.SceneManagerLink.sLazerGunSprite;
                iWeaponCost = TowerDefenceVariables.iSentryLazer3Cost;
                iWeaponDamage = TowerDefenceVariables.iSentryGunLazerDmg;
                fProjectileLaunchForce = TowerDefenceVariables.fLazerForce;
                fProjectileMass = TowerDefenceVariables.fLazerMass;
                iProjectileType = TowerDefenceVariables.iLazerProjType;
                break;
            case iPlazma3Type:
                sGuiName = TowerDefenceVariables.sGuiName3XSentryGun;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionPlazma;
                if (bHasGun2Attatched || bHasGun3Attatched)
                {
                    gGun2.SetActive(true);
                    gGun3.SetActive(true);
                }
                srGunSpriteLink.sprite = RootLink.SceneManagerLink.sPlazmaGunSprite;
                srGun2SpriteLink.sprite = RootLink.SceneManagerLink.sPlazmaGunSprite;
                srGun3SpriteLink.sprite = RootLink.SceneManagerLink.sPlazmaGunSprite;
                iWeaponCost = TowerDefenceVariables.iSentryPlazma3Cost;
                iWeaponDamage = TowerDefenceVariables.iSentryGunPlazmaDmg;
                fProjectileLaunchForce = TowerDefenceVariables.fPlazmaForce;
                fProjectileMass = TowerDefenceVariables.fPlazmaMass;
                iProjectileType = TowerDefenceVariables.iPlazmaBallProjType;
                break;
            case iSlowerType:
                sGuiName = TowerDefenceVariables.sGuiNameSentryGun;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionSlow;
                if (bHasGun2Attatched || bHasGun3Attatched)
                {
                    gGun2.SetActive(false);
                    gGun3.SetActive(false);
                }
                srGunSpriteLink.sprite = RootLink.SceneManagerLink.sLazerGunSprite;
                iWeaponCost = TowerDefenceVariables.iSentrySlowerCost;
                iWeaponDamage = TowerDefenceVariables.iSentryGunSlowerLazerDmg;
                fProjectileLaunchForce = TowerDefenceVariables.fLazerForce;
                fProjectileMass = TowerDefenceVariables.fLazerMass;
                iProjectileType = TowerDefenceVariables.iSlowerProjType;
                break;
            case iOrbitType:
                sGuiName = TowerDefenceVariables.sGuiNameSentryGun;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionOrbit;
                if (bHasGun2Attatched || bHasGun3Attatched)
                {
                    gGun2.SetActive(false);
                    gGun3.SetActive(false);
                }
                srGunSpriteLink.sprite = RootLink.SceneManagerLink.sLazerGunSprite;
                iWeaponCost = TowerDefenceVariables.iSentryOrbitCost;
                iWeaponDamage = TowerDefenceVariables.iSentryGunOrbitLazerDmg;
                fProjectileLaunchForce = TowerDefenceVariables.fLazerForce;
                fProjectileMass = TowerDefenceVariables.fLazerMass;
                iProjectileType = TowerDefenceVariables.iOrbitProjType;
                break;
            case iBeemType:
                sGuiName = TowerDefenceVariables.sGuiNameSentryGun;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionBeem;
                if (bHasGun2Attatched || bHasGun3Attatched)
                {
                    gGun2.SetActive(false);
                    gGun3.SetActive(false);
                }
                srGunSpriteLink.sprite = RootLink.SceneManagerLink.sLazerGunSprite;
                // Beam and homing variants cost a fixed 500. Beams set no launch force or mass
                // because they fire no projectiles.
                iWeaponCost = 500;
                iWeaponDamage = TowerDefenceVariables.iSentryGunBeemDmg;
                iProjectileType = TowerDefenceVariables.iBeamProjType;
                break;
            case iBeem3Type:
                sGuiName = TowerDefenceVariables.sGuiName3XSentryGun;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionBeem;
                if (bHasGun2Attatched || bHasGun3Attatched)
                {
                    gGun2.SetActive(true);
                    gGun3.SetActive(true);
                }
                srGunSpriteLink.sprite = RootLink.SceneManagerLink.sLazerGunSprite;
                srGun2SpriteLink.sprite = RootLink.SceneManagerLink.sLazerGunSprite;
                srGun3SpriteLink.sprite = RootLink.SceneManagerLink.sLazerGunSprite;
                iWeaponCost = 500;
                iWeaponDamage = TowerDefenceVariables.iSentryGunBeemDmg;
                iProjectileType = TowerDefenceVariables.iBeamProjType;
                break;
            case iHomingMissileType:
                sGuiName = TowerDefenceVariables.sGuiNameSentryGun;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionHoming;
                srGunSpriteLink.sprite = RootLink.SceneManagerLink.sMissileGunSprite;
                if (bHasGun2Attatched || bHasGun3Attatched)
                {
                    gGun2.SetActive(false);
                    gGun3.SetActive(false);
                }
                iWeaponCost = 500;
                iWeaponDamage = TowerDefenceVariables.iSentryGunHomingMissileDmg;
                fProjectileLaunchForce = TowerDefenceVariables.fMissileForce;
                fProjectileMass = TowerDefenceVariables.fMissileMass;
                iProjectileType = TowerDefenceVariables.iHomingProjType;
                break;
            case iHomingMissile3Type:
                sGuiName = TowerDefenceVariables.sGuiName3XSentryGun;
                sGuiDescription = TowerDefenceVariables.sGuiDescriptionHoming;
                if (bHasGun2Attatched || bHasGun3Attatched)
                {
                    gGun2.SetActive(true);
                    gGun3.SetActive(true);
                }
                srGunSpriteLink.sprite = RootLink.SceneManagerLink.sMissileGunSprite;
                srGun2SpriteLink.sprite = RootLink.SceneManagerLink.sMissileGunSprite;
                srGun3SpriteLink.sprite = RootLink.SceneManagerLink.sMissileGunSprite;
                iWeaponCost = 500;
                iWeaponDamage = TowerDefenceVariables.iSentryGunHomingMissileDmg;
                fProjectileLaunchForce = TowerDefenceVariables.fMissileForce;
                fProjectileMass = TowerDefenceVariables.fMissileMass;
                iProjectileType = TowerDefenceVariables.iHomingProjType;
                break;
            default:
                break;
        }

        // Base reload time and range per projectile: missiles reload in 1.5 s, plasma and homing
        // in 2 s, the rest in 1 s, and every kind starts at range 14.
        switch (iProjectileType)
        {
            case TowerDefenceVariables.iMissileProjType:
                fShootingWait = 1.5f;
                fShootingDistance = 14f;
                break;
            case TowerDefenceVariables.iLazerProjType:
                fShootingWait = 1f;
                fShootingDistance = 14f;
                break;
            case TowerDefenceVariables.iPlazmaBallProjType:
                fShootingWait = 2f;
                fShootingDistance = 14f;
                break;
            case TowerDefenceVariables.iSlowerProjType:
                fShootingWait = 1f;
                fShootingDistance = 14f;
                break;
            case TowerDefenceVariables.iOrbitProjType:
                fShootingWait = 1f;
                fShootingDistance = 14f;
                break;
            case TowerDefenceVariables.iBeamProjType:
                fShootingWait = 1f;
                fShootingDistance = 14f;
                break;
            case TowerDefenceVariables.iHomingProjType:
                fShootingWait = 2f;
                fShootingDistance = 14f;
                break;
            default:
                break;
        }

        // In the menu state, sentries are shown at grade 10.
        if (MyF.iGameState == MyF.iMenuState)
        {
            iWeaponGrade = 10;
        }

        // Grade bonuses are added to the base values. Grade 10 takes 0.5 s off the wait and adds
        // 19 range and 1000 damage; an unknown grade adds 24 range.
        switch (iWeaponGrade)
        {
            case iGrade1:
                break;
            case iGrade2:
                fShootingWait -= 0.1f;
                fShootingDistance += 3f;
                iWeaponDamage += 50;
                break;
            case iGrade3:
                fShootingWait -= 0.2f;
                fShootingDistance += 4f;
                iWeaponDamage += 100;
                break;
            case iGrade4:
                fShootingWait -= 0.3f;
                fShootingDistance += 5f;
                iWeaponDamage += 150;
                break;
            case iGrade5:
                fShootingWait -= 0.325f;
                fShootingDistance += 8f;
                iWeaponDamage += 250;
                break;
            case iGrade6:
                fShootingWait -= 0.35f;
                fShootingDistance += 10f;
                iWeaponDamage += 300;
                break;
            case iGrade7:
                fShootingWait -= 0.4f;
                fShootingDistance += 11f;
                iWeaponDamage += 500;
                break;
            case iGrade8:
                fShootingWait -= 0.425f;
                fShootingDistance += 12f;
                iWeaponDamage += 600;
                break;
            case iGrade9:
                fShootingWait -= 0.45f;
                fShootingDistance += 15f;
                iWeaponDamage += 800;
                break;
            case iGrade10:
                fShootingWait -= 0.5f;
                fShootingDistance += 19f;
                iWeaponDamage += 1000;
                break;
            default:
                fShootingWait -= 0.5f;
                fShootingDistance += 24f;
                iWeaponDamage += 1000;
                Debug.Log("No Grade Set");
                break;
        }

        // Slowing and orbit shots reset damage to their fixed values, so grade raises only their
        // range and fire rate.
        switch (iProjectileType)
        {
            case TowerDefenceVariables.iMissileProjType:
                break;
            case TowerDefenceVariables.iLazerProjType:
                break;
            case TowerDefenceVariables.iPlazmaBallProjType:
                break;
            case TowerDefenceVariables.iSlowerProjType:
                iWeaponDamage = TowerDefenceVariables.iSentryGunSlowerLazerDmg;
                break;
            case TowerDefenceVariables.iOrbitProjType:
                iWeaponDamage = TowerDefenceVariables.iSentryGunOrbitLazerDmg;
                break;
            case TowerDefenceVariables.iBeamProjType:
                break;
            case TowerDefenceVariables.iHomingProjType:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Waits, then drops resources and splits the asteroid, only if it is still alive.
    /// </summary>
    IEnumerator CoDivideBigAsteroidWait(float fWait)
    {
        yield return new WaitForSeconds(fWait);
        if (bisAlive)
        {
            CreatePickUpItem();
            DivideBigAsteroid();

        }
    }

    /// <summary>
    /// Waits, then breaks a tiny asteroid into very tiny pieces if it is still alive.
    /// </summary>
    IEnumerator CoDivideTinyAsteroidWait(float fWait)
    {
        yield return new WaitForSeconds(fWait);
        if (bisAlive)
        {
            DivideAsteroidToVerySmall(true);
        }
    }

    /// <summary>
    /// Waits, then bursts and deactivates this very tiny asteroid. OnDisable stops the wait if the
    /// item goes away first.
    /// </summary>
    IEnumerator CoDieSmallAsteroidWait(float fWait)
    {
        yield return new WaitForSeconds(fWait);
        RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
        ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
    }




    /// <summary>
    /// Switches which way a sentry satellite faces and how StopTarget filters its targets.
    /// </summary>
    public void ToggleLookingAtPlanet()
    {
        bisLookingAtPlanet = !bisLookingAtPlanet;
    }

    public void ToggleMovingAroundPlanet()
    {
        if (!bisWalkingAroundPlanet)
        {
            bisWalkingAroundPlanet = !bisWalkingAroundPlanet;
            // Starts a self-restarting coroutine that flips direction every 50 to 75 seconds.
            // Turning walking off stops it.
            coChangeDirection = StartCoroutine(ChangeDirectionRandomly(Random.Range(50, 75)));
        }
        else
        {
            ThisAnimatedObjectLink.rMyRig2D.velocity = Vector2.zero; //to make stop
            bisWalkingAroundPlanet = !bisWalkingAroundPlanet;
            StopCoroutine(coChangeDirection);
        }
    }
    Coroutine coChangeDirection;

    /// <summary>
    /// Rate used by the rotation lerp in FixedUpdate.
    /// </summary>
    const float fBodyRotationSpeed = 5f;
    Vector3 dir;
    /// <summary>
    /// Target body angle in degrees, read by FixedUpdate while bRotationOn is set.
    /// </summary>
    float angle;
    /// <summary>
    /// Computes the target body angle without rotating anything; FixedUpdate eases toward angle
    /// while bRotationOn is set. The two modes negate the offset before the same MyF.m_qEulerZ90
    /// rotation, so their angles differ by 180 degrees.
    /// </summary>
    void BodyLookAtPlanet(Transform tRotateTran, Transform tLookAtTran, bool isLookingUp)
    {
        if (isLookingUp)
        {
            dir = (MyF.m_qEulerZ90 * (tLookAtTran.position - tRotateTran.position));
        }
        else
        {
            dir = (MyF.m_qEulerZ90 * (tRotateTran.position - tLookAtTran.position));
        }

        // Atan2 gives degrees from −180 to 180; for example, a rotated offset of (0, 1) gives 90.
        angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        if (!bRotationOn)
        {
            bRotationOn = !bRotationOn;
        }

    }

    /// <summary>
    /// Walk direction, flipped by ChangeWalkingDirection.
    /// </summary>
    bool bToggleWalkDir = false;
    /// <summary>
    /// Queues a push along the direction to the planet, rotated by MyF.m_qEulerZ50 or
    /// MyF.m_qEulerZm50 depending on bToggleWalkDir, and FixedUpdate applies it. Nothing is queued
    /// while the body's drag is zero.
    /// </summary>
    void MoveRoundPlanet()
    {
        if (ThisAnimatedObjectLink.rMyRig2D.drag > 0)
        {
            if (bToggleWalkDir)
            {
                vMoveRightDir = (MyF.m_qEulerZ50 * (ThisAnimatedObjectLink.sPlanetOn.tMyTran.position - tMyTran.position)).normalized;
                vMoveDirection = vMoveRightDir;
                fAddForceAmount = fPlanetWalkForce;
                if (!bForceOn)
                {
                    bForceOn = !bForceOn;
                }
            }
            else
            {
                vMoveLeftDir = (MyF.m_qEulerZm50 * (ThisAnimatedObjectLink.sPlanetOn.tMyTran.position - tMyTran.position)).normalized;
                vMoveDirection = vMoveLeftDir;
                fAddForceAmount = fPlanetWalkForce;
                if (!bForceOn)
                {
                    bForceOn = !bForceOn;
                }
            }
        }
    }

    /// <summary>
    /// Stops the body before reversing, so the new push does not have to cancel the old speed. Does
    /// nothing when the item is not walking.
    /// </summary>
    void ChangeWalkingDirection()
    {
        if (bisWalkingAroundPlanet)
        {
            ThisAnimatedObjectLink.rMyRig2D.velocity = Vector2.zero; //to make stop
            bToggleWalkDir = !bToggleWalkDir;
        }
    }

    IEnumerator ChangeDirectionRandomly(float timegap)
    {
        // The first flip happens at once, so starting a walk reverses the previous direction.
        ChangeWalkingDirection();
        yield return new WaitForSeconds(timegap);
        // Each run starts the next before ending and hands it on, so the toggle stops the newest.
        coChangeDirection = StartCoroutine(ChangeDirectionRandomly(Random.Range(50, 75)));

        if (!bisWalkingAroundPlanet)
        { yield return null; }
    }






    /// <summary>
    /// Keeps the colliders in step with bisMoveItem each frame: triggers while dragged, so the item
    /// passes through others, and solid otherwise. The checks avoid rewriting isTrigger when it
    /// already matches.
    /// </summary>
    void UpdateSelectedItem()
    {
        if (bisMoveItem)
        {
            if (bHasCircleColliderAttatched)
            {
                if (!cc2d.isTrigger)
                {
                    cc2d.isTrigger = !cc2d.isTrigger;
                }
            }

            if (bHasBoxColliderAttatched)
            {
                if (!bc2d.isTrigger)
                {
                    bc2d.isTrigger = !bc2d.isTrigger;
                }
            }
        }
        else
        {
            if (bHasCircleColliderAttatched)
            {
                if (cc2d.isTrigger)
                {
                    cc2d.isTrigger = !cc2d.isTrigger;
                }
            }

            if (bHasBoxColliderAttatched)
            {
                if (bc2d.isTrigger)
                {
                    bc2d.isTrigger = !bc2d.isTrigger;
                }
            }
        }
    }

    /// <summary>
    /// Shows the selection marker and rings. The rings are redrawn at the current detection and
    /// shooting distances, because upgrades change them.
    /// </summary>
    public void SelectItemSetup()
    {
        if (bHasDetectionRingAttatched)
        {
            if (!gDetectionRing.activeSelf)
            {
                gDetectionRing.SetActive(true);
            }
            MyF.UpdateLineRendererFunc(lrDetectionRing, fDectectionDistance, MyF.iLineSegmentNum);
        }

        if (bHasAttackRingAttatched)
        {
            if (!gAttackRing.activeSelf)
            {
                gAttackRing.SetActive(true);
            }

            MyF.UpdateLineRendererFunc(lrAttackRing, fShootingDistance, MyF.iLineSegmentNum);
        }

        if (bHasSelectionBoxAttatched)
        {
            if (!gSelectionBox.activeSelf)
            {
                gSelectionBox.SetActive(!gSelectionBox.activeSelf);
            }
        }
    }

    /// <summary>
    /// Clears selection and hides the rings, beams and marker.
    /// </summary>
    public void SelectItemReset()
    {
        if (bisSelectItem)
        {
            bisSelectItem = !bisSelectItem;
        }

        if (bHasDetectionRingAttatched)
        {
            tDetectionRing.gameObject.SetActive(false);
        }

        if (bHasAttackRingAttatched)
        {
            tAttackRing.gameObject.SetActive(false);
        }
        TurnOffBeems();
        if (bHasSelectionBoxAttatched)
        {
            if (gSelectionBox.activeSelf)
            {
                gSelectionBox.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides each active beam and collapses both its points onto the item, so re-enabling it shows
    /// no stale line before new points are set. Beams already hidden are left untouched.
    /// </summary>
    public void TurnOffBeems()
    {
        if (bHasBeemAttatched)
        {
            if (gBeem.activeSelf)
            {
                gBeem.SetActive(false);

                lrBeem.SetPosition(0, tMyTran.position);
                lrBeem.SetPosition(1, tMyTran.position);
            }
        }

        if (bHasBeem2Attatched)
        {
            if (gBeem2.activeSelf)
            {
                gBeem2.SetActive(false);

                lrBeem2.SetPosition(0, tMyTran.position);
                lrBeem2.SetPosition(1, tMyTran.position);
            }
        }

        if (bHasBeem3Attatched)
        {
            if (gBeem3.activeSelf)
            {
                gBeem3.SetActive(false);

                lrBeem3.SetPosition(0, tMyTran.position);
                lrBeem3.SetPosition(1, tMyTran.position);
            }
        }
    }

    /// <summary>
    /// For each enemy within fDectectionDistance, sets a direction warning flag in the scene
    /// manager from CheckDirection. The direction passed is this item's position relative to its
    /// planet, not the enemy's, so all hits in one call set the same flag. Flags are only passed
    /// true here, never cleared.
    /// </summary>
    void DetectEnemy()
    {
        for (int i = 0; i < RootLink.SceneManagerLink.lEnemyPool.Count; i++)
        {
            // MyF.m_gModableBSObject is a static scratch slot that several loops in this class
            // reuse.
            MyF.m_gModableBSObject = RootLink.SceneManagerLink.lEnemyPool[i];

            if (MyF.m_gModableBSObject)
            {
                if (Vector3.Distance(MyF.m_gModableBSObject.tMyTran.position, tMyTran.position) < fDectectionDistance)
                {
                    switch (RootLink.CameraMgrLink.CheckDirection(ThisAnimatedObjectLink.sPlanetOn.tMyTran.position, tMyTran.position))
                    {
                        case "Up":
                            MyF.SetIfNotB(ref RootLink.SceneManagerLink.bUpTrigger, true);
                            break;
                        case "Down":
                            MyF.SetIfNotB(ref RootLink.SceneManagerLink.bDownTrigger, true);
                            break;
                        case "Right":
                            MyF.SetIfNotB(ref RootLink.SceneManagerLink.bRightTrigger, true);
                            break;
                        case "Left":
                            MyF.SetIfNotB(ref RootLink.SceneManagerLink.bLeftTrigger, true);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Scratch fields shared by DetectFriendAndMove and DetectEnemyAndMove.
    /// </summary>
    Transform tClossestFriendtran;
    Vector3 vCacheMyPos;
    float fDistanceCache;
    int iPoolCountCache;
    /// <summary>
    /// Set when the current chase target is being dragged or has been deactivated; consumed in the
    /// same call.
    /// </summary>
    bool bMoveTargetDisableTrigger = false;
    /// <summary>
    /// Pickup homing, in two phases. Without a target, it looks for a friendly unit or the robot to
    /// fly to. With one, it tethers a beam to it, drops the target if it goes away, and calls
    /// doPickupItem within 1 unit.
    /// </summary>
    void DetectFriendAndMove()
    {
        if (ThisAnimatedObjectLink.bGotMoveToTarget)
        {
            if (bHasBeemAttatched)
            {
                if (!gBeem.activeSelf)
                {
                    gBeem.SetActive(!gBeem.activeSelf);
                }
                lrBeem.SetPosition(0, tMyTran.position);
                lrBeem.SetPosition(1, ThisAnimatedObjectLink.tMoveToTarget.position);
            }
            // A target the player is dragging is released.
            if (RootLink.SceneManagerLink.bGotMovingObject)
            {
                if (RootLink.SceneManagerLink.sMoveObj.ThisAnimatedObjectLink.tMyTran == ThisAnimatedObjectLink.tMoveToTarget)
                {
                    if (!bMoveTargetDisableTrigger)
                    {
                        bMoveTargetDisableTrigger = !bMoveTargetDisableTrigger;
                    }
                }
            }

            if (!ThisAnimatedObjectLink.gMoveToTarget.activeSelf)
            {
                if (!bMoveTargetDisableTrigger)
                {
                    bMoveTargetDisableTrigger = !bMoveTargetDisableTrigger;
                }
            }

            // Dropping the target turns gravity back on, clears AnimatedObject's move-to fields
            // and hides the tether.
            if (bMoveTargetDisableTrigger)
            {
                bMoveTargetDisableTrigger = !bMoveTargetDisableTrigger;
                ThisAnimatedObjectLink.bGotMoveToTarget = !ThisAnimatedObjectLink.bGotMoveToTarget;
                ThisAnimatedObjectLink.bGravityItem = true;
                ThisAnimatedObjectLink.tMoveToTarget = null;
                ThisAnimatedObjectLink.gMoveToTarget = null;
                TurnOffBeems();
            }
            else
            {
                fDistanceCache = Vector3.Distance(tMyTran.position, ThisAnimatedObjectLink.tMoveToTarget.position);
                if (fDistanceCache < 1)
                {

                    RootLink.SceneManagerLink.doPickupItem(this);
                }

            }
        }
        else
        {
            // Search phase. A friend qualifies when it receives pickups, this pickup lies within
            // that friend's own detection distance, and the friend is nearer than this pickup's
            // planet centre. While anything is being dragged, the dragged unit is skipped.
            vCacheMyPos = tMyTran.position;

            for (int i = 0; i < RootLink.SceneManagerLink.lFriendPool.Count; i++)
            {
                MyF.m_gModableBSObject = RootLink.SceneManagerLink.lFriendPool[i];

                if (MyF.m_gModableBSObject.bisFriendPickupItem)
                {
                    fDistanceCache = Vector3.Distance(vCacheMyPos, MyF.m_gModableBSObject.tMyTran.position);
                    if (fDistanceCache < MyF.m_gModableBSObject.fDectectionDistance)
                    {
                        if (fDistanceCache < Vector3.Distance(vCacheMyPos, ThisAnimatedObjectLink.sPlanetOn.tMyTran.position))
                        {
                            if (!RootLink.SceneManagerLink.bGotMovingObject)
                            {
                                // fFriendClosestDist starts at 100, so the first qualifying friend
                                // within 100 wins and the loop stops there; the pick follows list
                                // order.
                                if (fDistanceCache < fFriendClosestDist)
                                {
                                    fFriendClosestDist = fDistanceCache;
                                    tClossestFriendtran = MyF.m_gModableBSObject.tMyTran;
                                    break;
                                }
                            }
                            else if (!MyF.m_gModableBSObject.bisMoveItem)
                            {
                                if (fDistanceCache < fFriendClosestDist)
                                {
                                    fFriendClosestDist = fDistanceCache;
                                    tClossestFriendtran = MyF.m_gModableBSObject.tMyTran;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // The robot replaces that pick when it is within this pickup's own detection distance,
            // nearer than the planet centre and closer than the pick.
            if (RootLink.SceneManagerLink.bRobotCreated)
            {
                fDistanceCache = Vector3.Distance(vCacheMyPos, RootLink.SceneManagerLink.RocketManScriptLink.tMyTran.position);
                if (fDistanceCache < fDectectionDistance)
                {
                    if (fDistanceCache < Vector3.Distance(vCacheMyPos, ThisAnimatedObjectLink.sPlanetOn.tMyTran.position))
                    {
                        if (fDistanceCache < fFriendClosestDist)
                        {
                            fFriendClosestDist = fDistanceCache;
                            tClossestFriendtran = RootLink.SceneManagerLink.RocketManScriptLink.tMyTran;
                        }
                    }
                }
            }

            // A value under 100 means something was found. The pickup stops, switches off gravity
            // and hands AnimatedObject the target at move speed 10; the scratch is then reset for
            // the next search.
            if (fFriendClosestDist < 100)
            {
                ThisAnimatedObjectLink.rMyRig2D.velocity = Vector2.zero; //to make stop

                ThisAnimatedObjectLink.bGravityItem = false;
                ThisAnimatedObjectLink.fMoveToTargetSpeed = 10;
                ThisAnimatedObjectLink.tMoveToTarget = tClossestFriendtran;
                ThisAnimatedObjectLink.gMoveToTarget = tClossestFriendtran.gameObject;
                ThisAnimatedObjectLink.bGotMoveToTarget = !ThisAnimatedObjectLink.bGotMoveToTarget;

                tClossestFriendtran = null; //reset
                fFriendClosestDist = 100; //reset
            }
        }
    }
    /// <summary>
    /// Best distance for the homing searches; it returns to 100 after each successful pick.
    /// </summary>
    float fFriendClosestDist = 100;
    /// <summary>
    /// Mine homing. With a target, the chase ends when the mine is dragged, the target is
    /// deactivated or the target has become a tiny type, and the mine explodes within 1 unit.
    /// Without one, it picks an enemy within its own detection distance that is nearer than its
    /// planet centre.
    /// </summary>
    void DetectEnemyAndMove()
    {
        if (ThisAnimatedObjectLink.bGotMoveToTarget)
        {
            if (bisMoveItem || !ThisAnimatedObjectLink.gMoveToTarget.activeSelf || ThisAnimatedObjectLink.bsTargetLink.iAsteroidType == TowerDefenceVariables.iTinyAsteroidID || ThisAnimatedObjectLink.bsTargetLink.iAsteroidType == TowerDefenceVariables.iVeryTinyAsteroidID)
            {
                ThisAnimatedObjectLink.bGotMoveToTarget = !ThisAnimatedObjectLink.bGotMoveToTarget;
                ThisAnimatedObjectLink.bGravityItem = true;
                ThisAnimatedObjectLink.tMoveToTarget = null;
                ThisAnimatedObjectLink.gMoveToTarget = null;
                ThisAnimatedObjectLink.bsTargetLink = null;
            }
            else
            {
                fDistanceCache = Vector3.Distance(tMyTran.position, ThisAnimatedObjectLink.tMoveToTarget.position);
                if (fDistanceCache < 1f)
                {
                    MineExplode();
                }
            }
        }
        else
        {
            vCacheMyPos = tMyTran.position;

            for (int i = 0; i < RootLink.SceneManagerLink.lEnemyPool.Count; i++)
            {
                MyF.m_gModableBSObject = RootLink.SceneManagerLink.lEnemyPool[i];
                fDistanceCache = Vector3.Distance(vCacheMyPos, MyF.m_gModableBSObject.tMyTran.position);
                if (fDistanceCache < fDectectionDistance)
                {
                    if (fDistanceCache < Vector3.Distance(vCacheMyPos, ThisAnimatedObjectLink.sPlanetOn.tMyTran.position))
                    {
                        if (fDistanceCache < fFriendClosestDist)
                        {
                            fFriendClosestDist = fDistanceCache;
                            tClossestFriendtran = MyF.m_gModableBSObject.tMyTran;
                            ThisAnimatedObjectLink.bsTargetLink = MyF.m_gModableBSObject;
                            // The first qualifying enemy in list order is taken, as in
                            // DetectFriendAndMove.
                            break;
                        }
                    }
                }
            }

            if (fFriendClosestDist < 100)
            {
                ThisAnimatedObjectLink.rMyRig2D.velocity = Vector2.zero; //to make stop

                ThisAnimatedObjectLink.bGravityItem = false;
                ThisAnimatedObjectLink.fMoveToTargetSpeed = 10;
                ThisAnimatedObjectLink.tMoveToTarget = tClossestFriendtran;
                ThisAnimatedObjectLink.gMoveToTarget = tClossestFriendtran.gameObject;
                ThisAnimatedObjectLink.bGotMoveToTarget = !ThisAnimatedObjectLink.bGotMoveToTarget;

                tClossestFriendtran = null; //reset
                fFriendClosestDist = 100; //reset

            }
        }
    }

    /// <summary>
    /// Target velocity passed to the lead calculation for the gun being handled.
    /// </summary>
    Vector2 veclocityTemp;
    /// <summary>
    /// Runs targeting and firing for each active gun. Gun 1 searches in front (iDir 0). On enemies,
    /// guns 2 and 3 search behind (iDir 1), while friendly sentries use the front for all three
    /// guns. With no target, a gun turns back to its rest rotation.
    /// </summary>
    void AiShoot()
    {
        if (gGun1.activeSelf)
        {
            if (bisEnemyItem)
            {
                GetTargetForGun(RootLink.SceneManagerLink.lFriendPool, ref bGotTarget, ref bGotRobotTarget, ref sTheShootAtTarget, ref tTheShootAtTarget, 0);
            }
            else
            {
                GetTargetForGun(RootLink.SceneManagerLink.lEnemyPool, ref bGotTarget, ref bGotRobotTarget, ref sTheShootAtTarget, ref tTheShootAtTarget, 0);
            }

            if (bGotTarget)
            {
                if (bGotRobotTarget)
                {
                    // The robot's velocity comes from its own Rigidbody2D; other targets use their
                    // AnimatedObject body.
                    veclocityTemp = RootLink.SceneManagerLink.RocketManScriptLink.rbMyRig2D.velocity;
                }
                else
                {
                    veclocityTemp = sTheShootAtTarget.ThisAnimatedObjectLink.rMyRig2D.velocity;
                }

                RotateGunidleNaim(sTheShootAtTarget, 1, iProjectileType, fProjectileLaunchForce, fProjectileMass, iWeaponDamage, tTheShootAtTarget.position, veclocityTemp);
            }
            else
            {
                tGun1.localRotation = Quaternion.RotateTowards(tGun1.localRotation, qGun1LocalRotation, fIdleLookRotSpeed * Time.deltaTime); //spin back to orignal position
            }
        }

        if (gGun2.activeSelf)
        {
            if (bisEnemyItem)
            {
                GetTargetForGun(RootLink.SceneManagerLink.lFriendPool, ref bGotTarget2, ref bGotRobotTarget2, ref sTheShootAtTarget2, ref tTheShootAtTarget2, 1);
            }
            else
            {
                GetTargetForGun(RootLink.SceneManagerLink.lEnemyPool, ref bGotTarget2, ref bGotRobotTarget2, ref sTheShootAtTarget2, ref tTheShootAtTarget2, 0);
            }

            if (bGotTarget2)
            {
                if (bGotRobotTarget2)
                {
                    veclocityTemp = RootLink.SceneManagerLink.RocketManScriptLink.rbMyRig2D.velocity;
                }
                else
                {
                    veclocityTemp = sTheShootAtTarget2.ThisAnimatedObjectLink.rMyRig2D.velocity;
                }
                RotateGunidleNaim(sTheShootAtTarget2, 2, iProjectileType, fProjectileLaunchForce, fProjectileMass, iWeaponDamage, tTheShootAtTarget2.position, veclocityTemp);
            }
            else
            {
                tGun2.localRotation = Quaternion.RotateTowards(tGun2.localRotation, qGun2LocalRotation, fIdleLookRotSpeed * Time.deltaTime); //spin back to orignal position
            }
        }

        if (gGun3.activeSelf)
        {
            if (bisEnemyItem)
            {
                GetTargetForGun(RootLink.SceneManagerLink.lFriendPool, ref bGotTarget3, ref bGotRobotTarget3, ref sTheShootAtTarget3, ref tTheShootAtTarget3, 1);
            }
            else
            {
                GetTargetForGun(RootLink.SceneManagerLink.lEnemyPool, ref bGotTarget3, ref bGotRobotTarget3, ref sTheShootAtTarget3, ref tTheShootAtTarget3, 0);
            }

            if (bGotTarget3)
            {
                if (bGotRobotTarget3)
                {
                    veclocityTemp = RootLink.SceneManagerLink.RocketManScriptLink.rbMyRig2D.velocity;
                }
                else
                {
                    veclocityTemp = sTheShootAtTarget3.ThisAnimatedObjectLink.rMyRig2D.velocity;
                }
                RotateGunidleNaim(sTheShootAtTarget3, 3, iProjectileType, fProjectileLaunchForce, fProjectileMass, iWeaponDamage, tTheShootAtTarget3.position, veclocityTemp);
            }
            else
            {
                tGun3.localRotation = Quaternion.RotateTowards(tGun3.localRotation, qGun3LocalRotation, fIdleLookRotSpeed * Time.deltaTime); //spin back to orignal position
            }
        }
    }

    /// <summary>
    /// Fires a chosen gun straight at a point with no lead, under the same per-gun cooldowns. The
    /// gun still has to turn toward the point and fires only once it is aligned.
    /// </summary>
    public void ManualShoot(Vector3 Targetpos, int iGun, int iProjectileType, float fForce, int iDamage)
    {
        if (iGun == 1)
        {
            if (!bIsShooting)
            {
                if (ShootGun(((Targetpos - tSpawnGun1.position).normalized), null, tGun1, tSpawnGun1.position, iProjectileType, fForce, iDamage, Targetpos, tGun1LocalStartPos))
                {
                    StartCoroutine(Shooting(fShootingWait));
                }
            }
        }
        if (iGun == 2)
        {
            if (!bIsShooting2)
            {
                if (ShootGun((Targetpos - tSpawnGun2.position).normalized, null, tGun2, tSpawnGun2.position, iProjectileType, fForce, iDamage, Targetpos, tGun2LocalStartPos))
                {
                    StartCoroutine(Shooting2(fShootingWait));
                }
            }
        }
        if (iGun == 3)
        {
            if (!bIsShooting3)
            {
                if (ShootGun((Targetpos - tSpawnGun3.position).normalized, null, tGun3, tSpawnGun3.position, iProjectileType, fForce, iDamage, Targetpos, tGun3LocalStartPos))
                {
                    StartCoroutine(Shooting3(fShootingWait));
                }
            }
        }
    }

    int iListCountOBJs;
    /// <summary>
    /// Best candidate found across the list scan and the robot check.
    /// </summary>
    BSCollisionNSetup sTargetSave;
    BSCollisionNSetup sTargetMod;
    Transform tTargetSave;
    Vector3 vFrom;
    Vector3 vTo;
    Vector3 vLookingDirection;
    /// <summary>
    /// Picks the nearest entry in lTargets that is active, alive and not being dragged, inside
    /// fShootingDistance and in the half-plane iDir faces; enemy shooters then also consider the
    /// robot. The choice is written to the per-gun fields. Example facing up (0, 1): a target at
    /// offset (1, 1) has dot 0.71 and qualifies, while (0, −1) has dot −1 and does not.
    /// </summary>
    void GetTargetForGun(List<BSCollisionNSetup> lTargets, ref bool bGotTarget, ref bool bGotRobotTarget, ref BSCollisionNSetup sTheShootAtTarget, ref Transform tTheShootAtTarget, int iDir)
    {

        // 0 and 1 face along and against local up, 2 and 3 along and against local right; any
        // other value leaves vLookingDirection from the previous call.
        switch (iDir)
        {
            case 0: //up
                vLookingDirection = tMyTran.up;
                break;
            case 1: //down
                vLookingDirection = -tMyTran.up;
                break;
            case 2: //right
                vLookingDirection = tMyTran.right;
                break;
            case 3: //left
                vLookingDirection = -tMyTran.right;
                break;
        }

        // The pick must also be under 100 to count (see below). sTargetSave and tTargetSave keep
        // the last pick, but they are read only when this call found one.
        fCurrentShortestDist = 200f;
        if (lTargets.Count > 0)
        {
            for (int i = 0; i < lTargets.Count; i++)
            {
                sTargetMod = lTargets[i];

                // Inactive, dead and dragged entries are skipped.
                if (sTargetMod.gMyGObj.activeSelf)
                {
                    if (sTargetMod.bisAlive)
                    {
                        if (!sTargetMod.bisMoveItem)
                        {
                            vFrom = tMyTran.position;
                            vTo = sTargetMod.tMyTran.position;
                            fNewDist = Vector3.Distance(vFrom, vTo);

                            if (fNewDist < fShootingDistance)
                            {
                                // A positive dot product means the target is within 90 degrees of
                                // the looking direction.
                                if (Vector3.Dot((vTo - vFrom).normalized, vLookingDirection) > 0f)
                                {
                                    if (fNewDist < fCurrentShortestDist)
                                    {
                                        fCurrentShortestDist = fNewDist;
                                        sTargetSave = sTargetMod;
                                        tTargetSave = sTargetSave.tMyTran;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Only enemy shooters consider the robot. Choosing it leaves sTargetSave null, which marks
        // a robot target.
        if (RootLink.SceneManagerLink.bRobotCreated && bisEnemyItem)
        {
            vFrom = tMyTran.position;
            vTo = RootLink.SceneManagerLink.RocketManScriptLink.tMyTran.position;
            fNewDist = Vector3.Distance(vFrom, vTo);
            if (fNewDist < fShootingDistance)
            {
                if (Vector3.Dot((vTo - vFrom).normalized, vLookingDirection) > 0f)
                {
                    if (fNewDist < fCurrentShortestDist)
                    {
                        fCurrentShortestDist = fNewDist;
                        tTargetSave = RootLink.SceneManagerLink.RocketManScriptLink.tMyTran;
                        sTargetSave = null;
                    }
                }
            }
        }

        // If a target was found, bGotTarget is raised and the pick is stored; otherwise any
        // previous target is cleared.
        if (fCurrentShortestDist < 100)
        {
            if (!bGotTarget)
            {
                bGotTarget = !bGotTarget;
            }
            // The robot flag follows the target chosen now, so a switch from the robot to a unit
            // clears it.
            if (sTargetSave == null)
            {
                if (!bGotRobotTarget)
                {
                    bGotRobotTarget = !bGotRobotTarget;
                }
            }
            else if (bGotRobotTarget)
            {
                bGotRobotTarget = !bGotRobotTarget;
            }
            sTheShootAtTarget = sTargetSave;
            tTheShootAtTarget = tTargetSave;
        }
        else
        {
            if (bGotTarget)
            {
                bGotTarget = !bGotTarget;
                if (bGotRobotTarget)
                {
                    bGotRobotTarget = !bGotRobotTarget;
                }
                sTheShootAtTarget = null;
                tTheShootAtTarget = null;
            }
        }

        // Checks on the kept target: it is dropped when it died or has become a tiny asteroid, or
        // when the robot no longer exists. StopTarget may also drop it for being on the far side
        // of a planet.
        if (bGotTarget)
        {
            if (!bGotRobotTarget)
            {
                if (!sTheShootAtTarget.bisAlive || sTheShootAtTarget.iAsteroidType == TowerDefenceVariables.iTinyAsteroidID || sTheShootAtTarget.iAsteroidType == TowerDefenceVariables.iVeryTinyAsteroidID)
                {
                    if (!bResetTargetTrigger)
                    {
                        bResetTargetTrigger = !bResetTargetTrigger;
                    }
                }
            }
            else
            {
                if (!RootLink.SceneManagerLink.bRobotCreated)
                {
                    if (!bResetTargetTrigger)
                    {
                        bResetTargetTrigger = !bResetTargetTrigger;
                    }
                }
            }

            // bResetTargetTrigger is shared, and it is consumed at the end of this call, so a
            // request and its reset happen in the same call.
            if (!bResetTargetTrigger)
            {
                if (bGotRobotTarget)
                {
                    // The robot's planet comes from its sActivePlanetLink.
                    StopTarget(tMyTran.position, ThisAnimatedObjectLink.sPlanetOn.tMyTran, RootLink.SceneManagerLink.RocketManScriptLink.sActivePlanetLink.tMyTran, tTheShootAtTarget.position);
                }
                else
                {
                    StopTarget(tMyTran.position, ThisAnimatedObjectLink.sPlanetOn.tMyTran, sTheShootAtTarget.ThisAnimatedObjectLink.sPlanetOn.tMyTran, sTheShootAtTarget.tMyTran.position);
                }

            }

            if (bResetTargetTrigger)
            {
                bResetTargetTrigger = !bResetTargetTrigger;

                bGotTarget = !bGotTarget;
                if (bGotRobotTarget)
                {
                    bGotRobotTarget = !bGotRobotTarget;
                }
                sTheShootAtTarget = null;
                tTheShootAtTarget = null;
            }
        }
    }
    /// <summary>
    /// Shared drop request, set by the checks and StopTarget and cleared at the end of
    /// GetTargetForGun.
    /// </summary>
    bool bResetTargetTrigger = false;

    /// <summary>
    /// Sets bResetTargetTrigger for targets hidden behind a planet. When facing the planet,
    /// anything farther away than this item's planet centre is dropped. Otherwise, with more than
    /// one planet and the target on another planet, the target is dropped when it is farther than
    /// that planet's centre; with one planet and not facing it, nothing is dropped. Example facing
    /// a planet 8 units away: a target 12 units away is dropped, one 6 away kept.
    /// </summary>
    void StopTarget(Vector3 mypos, Transform myPlanet, Transform targetsPlanet, Vector3 targetpos)
    {
        if (bisLookingAtPlanet)
        {
            if (Vector3.Distance(mypos, targetpos) > Vector3.Distance(mypos, myPlanet.position))
            {
                if (!bResetTargetTrigger)
                {
                    bResetTargetTrigger = !bResetTargetTrigger;
                }
            }
        }
        else if (RootLink.AnimateSpaceItems.m_lPlanets.Count > 1)
        {
            if (targetsPlanet == myPlanet)
            {
                return;
            }
            else if (Vector3.Distance(mypos, targetsPlanet.position) < Vector3.Distance(myPlanet.position, targetsPlanet.position) - 2f)
            {
                if (Vector3.Distance(mypos, targetpos) > Vector3.Distance(mypos, targetsPlanet.position))
                {
                    if (!bResetTargetTrigger)
                    {
                        bResetTargetTrigger = !bResetTargetTrigger;
                    }
                }
            }
            else if (Vector3.Distance(mypos, targetpos) > Vector3.Distance(mypos, targetsPlanet.position))
            {
                if (!bResetTargetTrigger)
                {
                    bResetTargetTrigger = !bResetTargetTrigger;
                }
            }
        }
    }

    /// <summary>
    /// Extra multiplier used when a missile from a non-orbiting shooter leads its target.
    /// </summary>
    const float fMissileLandDelay = 2.5f;
    float fBounds;
    /// <summary>
    /// Returns a unit aim direction from the spawn point. Beams aim at the near edge of the target,
    /// homing missiles at its centre, and other projectiles at where the target will be after the
    /// estimated travel time.
    /// </summary>
    Vector3 DoTargetShotCalc(float ColBound, Vector3 vTargetPos, Vector3 vSpawnPos, int iProjectileType, Vector2 vTargetVelocity, float fForce, float fMass)
    {
        if (iProjectileType == TowerDefenceVariables.iBeamProjType)
        {
            if (ColBound != 0.0f)
            {
                // The aim point is pulled toward the shooter by 30% of the collider width: target
                // (10, 0), spawn (0, 0) and width 2 give (9.4, 0).
                vTargetShotPos = vTargetPos + ((vSpawnPos - vTargetPos).normalized * ColBound * 0.3f);
            }
        }
        else if (iProjectileType == TowerDefenceVariables.iHomingProjType)
        {
            vTargetShotPos = vTargetPos;
        }
        else
        {
            fShotDist = Vector3.Distance(vSpawnPos, vTargetPos);
            // Example: distance 12, force 200 and mass 2 give speed (200 / 2) × 0.03 = 3 and
            // travel time 4 s.
            fBulletTravelTime = (fShotDist) / ((fForce / fMass) * fAimWithForceNMass);
            if (!ThisAnimatedObjectLink.bKeepInOrbit && iProjectileType == TowerDefenceVariables.iMissileProjType)
            {
                // Missiles from non-orbiting shooters lead by direction only. Velocity (3, 0) with
                // a 4 s travel time gives an offset of 1 × 4 × 2.5 = 10 along x, whatever the
                // speed.
                vTargetShotPos = vTargetPos + ((Vector3)vTargetVelocity.normalized * (fBulletTravelTime * fMissileLandDelay));
            }
            else
            {
                // Other shots lead by full velocity: (1, 0.5) over 4 s gives an offset of (4, 2).
                vTargetShotPos = vTargetPos + ((Vector3)vTargetVelocity * fBulletTravelTime);
            }
        }

        return (vTargetShotPos - vSpawnPos).normalized;
    }

    /// <summary>
    /// Gets the target's collider width for beams, then, for the given gun, computes the lead
    /// direction and tries to fire. A true return starts that gun's cooldown.
    /// </summary>
    void RotateGunidleNaim(BSCollisionNSetup sShootAtTarget, int iGun, int iProjectileType, float fForce, float fMass, int iDamage, Vector3 vTargetPos, Vector2 vTargetVelocity)
    {
        if (iProjectileType == TowerDefenceVariables.iBeamProjType)
        {
            // The width comes from whichever collider the target cached. fBounds is a field, so it
            // keeps its value between calls and is zeroed when the target has neither collider.
            if (sShootAtTarget.bHasCircleColliderAttatched)
            {
                fBounds = sShootAtTarget.cc2d.bounds.size.x;
            }
            else if (sShootAtTarget.bHasBoxColliderAttatched)
            {
                fBounds = sShootAtTarget.bc2d.bounds.size.x;
            }
            else if (fBounds != 0)
            {
                fBounds = 0;
            }
        }

        if (iGun == 1)
        {
            if (!bIsShooting)
            {
                if (ShootGun(DoTargetShotCalc(fBounds, vTargetPos, tSpawnGun1.position, iProjectileType, vTargetVelocity, fForce, fMass), sShootAtTarget, tGun1, tSpawnGun1.position, iProjectileType, fForce, iDamage, vTargetPos, tGun1LocalStartPos))
                {
                    StartCoroutine(Shooting(fShootingWait));
                }
            }
        }
        if (iGun == 2)
        {
            if (!bIsShooting2)
            {
                if (ShootGun(DoTargetShotCalc(fBounds, vTargetPos, tSpawnGun2.position, iProjectileType, vTargetVelocity, fForce, fMass), sShootAtTarget, tGun2, tSpawnGun2.position, iProjectileType, fForce, iDamage, vTargetPos, tGun2LocalStartPos))
                {
                    StartCoroutine(Shooting2(fShootingWait));
                }
            }
        }
        if (iGun == 3)
        {
            if (!bIsShooting3)
            {
                if (ShootGun(DoTargetShotCalc(fBounds, vTargetPos, tSpawnGun3.position, iProjectileType, vTargetVelocity, fForce, fMass), sShootAtTarget, tGun3, tSpawnGun3.position, iProjectileType, fForce, iDamage, vTargetPos, tGun3LocalStartPos))
                {
                    StartCoroutine(Shooting3(fShootingWait));
                }
            }
        }
    }

    /// <summary>
    /// Turns the gun one step toward the shot direction per call and fires only once the gun's up
    /// axis is within MyF.fLookingAngleForGunShooting of it (a dot-product test), so a gun may need
    /// several frames of turning before it shoots. Returns whether it fired.
    /// </summary>
    bool ShootGun(Vector3 ShotDirectionFromCalc, BSCollisionNSetup sShootAtTarget, Transform tGun, Vector3 vGunSpawn, int iProjectileType, float fForce, int iDamage, Vector3 vTargetPos, Vector3 tGunLocalStartPos)
    {
        // With fAttackRotSpeed 4 at 60 frames per second, each step closes about 6.7% of the
        // remaining rotation.
        tGun.rotation = Quaternion.Slerp(tGun.rotation, MyF.LookatDir(ShotDirectionFromCalc, -Vector3.forward), fAttackRotSpeed * Time.deltaTime);
        if (Vector3.Dot(ShotDirectionFromCalc, tGun.up) > MyF.fLookingAngleForGunShooting)
        {
            // Recoil, light and beam drawing run in ShootGunTurret alongside the projectile spawn;
            // its first part runs immediately, before this switch.
            StartCoroutine(ShootGunTurret(tGun, vGunSpawn, tGunLocalStartPos));
            switch (iProjectileType)
            {
                case TowerDefenceVariables.iMissileProjType:
                    ShootMissile(ShotDirectionFromCalc, vGunSpawn, fForce, iDamage);
                    break;
                case TowerDefenceVariables.iLazerProjType:
                    ShootLazer(ShotDirectionFromCalc, vGunSpawn, fForce, iDamage);
                    break;
                case TowerDefenceVariables.iPlazmaBallProjType:
                    ShootPlazmaBall(ShotDirectionFromCalc, vGunSpawn, fForce, iDamage);
                    break;
                case TowerDefenceVariables.iSlowerProjType:
                    ShootSlowerLazer(ShotDirectionFromCalc, vGunSpawn, fForce, iDamage);
                    break;
                case TowerDefenceVariables.iOrbitProjType:
                    ShootOrbitLazer(ShotDirectionFromCalc, vGunSpawn, fForce, iDamage);
                    break;
                case TowerDefenceVariables.iBeamProjType:
                    // Beams spawn nothing. The target applies this shooter's damage at once, and
                    // this shooter's iProjectileType picks the beam damage row.
                    if (sShootAtTarget.bisAlive)
                    {
                        RootLink.SceneManagerLink.CreateEffectAtPosition(vTargetShotPos, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                        sShootAtTarget.PlayerBulletHitEnemyItems(this);
                    }
                    break;
                case TowerDefenceVariables.iHomingProjType:
                    ShootHomingMissile(sShootAtTarget, ShotDirectionFromCalc, vGunSpawn, fForce, iDamage);
                    break;
                default:
                    break;
            }
            // A shot counts as fired even when the pool had no free projectile, so the cooldown
            // still starts.
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// When idle, turns a gun back toward the identity local rotation at fSpeed degrees per second;
    /// the non-idle branch does nothing.
    /// </summary>
    void RotateGun(Transform tGun, float fSpeed, bool isIdle)
    {
        if (isIdle)
        {
            if (tGun.localRotation == MyF.m_qIdentity)
            { }
            else
            {
                tGun.localRotation = Quaternion.RotateTowards(tGun.localRotation, MyF.m_qIdentity, fSpeed * Time.deltaTime); //spin back to orignal position
            }
        }
        else
        {
        }
    }

    //WHOLE SHOOTING CO ROUTINES
    IEnumerator Shooting(float fWait)
    {
        // The flag stays true for fWait seconds. A stop during the wait leaves it true, which is
        // why OnDisable and the ship's damage switch clear it by hand.
        bIsShooting = !bIsShooting;
        yield return new WaitForSeconds(fWait);

        bIsShooting = !bIsShooting;
    }

    IEnumerator Shooting2(float fWait)
    {
        bIsShooting2 = !bIsShooting2;
        yield return new WaitForSeconds(fWait);

        bIsShooting2 = !bIsShooting2;
    }

    IEnumerator Shooting3(float fWait)
    {
        bIsShooting3 = !bIsShooting3;
        yield return new WaitForSeconds(fWait);

        bIsShooting3 = !bIsShooting3;
    }

    IEnumerator ShootGunTurret(Transform guntran, Vector3 gunspawn, Vector3 gunstartpos)
    {
        // The light gets a red-to-white tint from current health for the flash.
        if (bHasLightAttatched)
        {
            SetSpotlightColorOnHealth();
            gSpotLight.SetActive(true);
        }
        // Kicks the gun 0.15 units away from its muzzle; it jumps back after 0.2 s.
        guntran.position += ((guntran.position - gunspawn).normalized * 0.15f); //to give kick back effect

        // Reads the shooter's iProjectileType field, so only beam sentries draw beams. Each gun
        // draws its own line from its muzzle to vTargetShotPos.
        if (iProjectileType == TowerDefenceVariables.iBeamProjType)
        {
            if (bHasBeemAttatched)
            {
                if (guntran == tGun1)
                {
                    gBeem.SetActive(!gBeem.activeSelf);
                    lrBeem.SetPosition(0, gunspawn);
                    lrBeem.SetPosition(1, vTargetShotPos);
                }
            }
            if (bHasBeem2Attatched)
            {
                if (guntran == tGun2)
                {
                    gBeem2.SetActive(!gBeem2.activeSelf);
                    lrBeem2.SetPosition(0, gunspawn);
                    lrBeem2.SetPosition(1, vTargetShotPos);
                }
            }

            if (bHasBeem3Attatched)
            {
                if (guntran == tGun3)
                {
                    gBeem3.SetActive(!gBeem3.activeSelf);
                    lrBeem3.SetPosition(0, gunspawn);
                    lrBeem3.SetPosition(1, vTargetShotPos);
                }
            }
        }

        yield return new WaitForSeconds(0.2f);

        // Hides all beams, not only this gun's.
        TurnOffBeems();

        guntran.localPosition = gunstartpos; //return (jump) to normal position
        if (bHasLightAttatched)
        {
            gSpotLight.SetActive(false);
        }
    }
    //WHOLE SHOOTING CO ROUTINES OVER

    void ShootMissile(Vector3 vShotDirection, Vector3 vSpawnPos, float fForce, int iDamage)
    {
        // Takes an inactive missile from the pool; with none free, nothing is fired. Fields are
        // set before SetAliveNPos, so the missile is configured when it goes live, and its
        // one-shot force sends it along vShotDirection.
        GameObject gObj = RootLink.PoolingMangerLink.GetDeactiveItemListN(RootLink.SceneManagerLink.lMissilePool);
        if (gObj)
        {
            BSCollisionNSetup mypro = gObj.GetComponent<BSCollisionNSetup>();
            mypro.setSprite(RootLink.SceneManagerLink.sRedMissileGunSprite);
            mypro.iWeaponDamage = iDamage;
            // The type picks the missile damage row in PlayerBulletHitEnemyItems on the item hit.
            // Homing missiles come from the same pool but set a different type.
            mypro.iProjectileType = TowerDefenceVariables.iMissileProjType;
            mypro.tMyTran.rotation = MyF.LookatDir(vShotDirection, -Vector3.forward);

            mypro.vMoveDirection = vShotDirection;
            mypro.fAddForceAmount = fForce;
            mypro.bForceOn = true;
            mypro.ThisAnimatedObjectLink.bLookAtVelocity = true;
            mypro.ThisAnimatedObjectLink.bGravityItem = true;

            mypro.SetAliveNPos(vSpawnPos);
        }
    }

    void ShootLazer(Vector3 vShotDirection, Vector3 vSpawnPos, float fForce, int iDamage)
    {
        GameObject gObj = RootLink.PoolingMangerLink.GetDeactiveItemListN(RootLink.SceneManagerLink.lLazerPool);
        if (gObj)
        {
            // The layer records which side fired: shots from flying ships go on the enemy bullet
            // layer, which TriggeredFunc checks for shield blocks, and all others on the player
            // bullet layer.
            if (ThisAnimatedObjectLink.sTranName == MyF.sFlyingShipEnemyNm)
            {
                gObj.layer = LayerMask.NameToLayer(MyF.sEnemyBulletLayerNm);

            }
            else
            {
                gObj.layer = LayerMask.NameToLayer(MyF.sPlayerBulletLayerNm);
            }
            BSCollisionNSetup mypro = gObj.GetComponent<BSCollisionNSetup>();
            // The damage travels with the projectile and is read back on impact.
            mypro.iWeaponDamage = iDamage;
            mypro.tMyTran.rotation = MyF.LookatDir(vShotDirection, -Vector3.forward);

            mypro.vMoveDirection = vShotDirection;
            mypro.fAddForceAmount = fForce;
            mypro.bForceOn = true;

            mypro.SetAliveNPos(vSpawnPos);
        }
    }

    void ShootPlazmaBall(Vector3 vShotDirection, Vector3 vSpawnPos, float fForce, int iDamage)
    {
        // Plasma is launched by the one-shot force alone, with no rotation set.
        GameObject gObj = RootLink.PoolingMangerLink.GetDeactiveItemListN(RootLink.SceneManagerLink.lPlazmaBallPool);
        if (gObj)
        {
            BSCollisionNSetup mypro = gObj.GetComponent<BSCollisionNSetup>();
            mypro.iWeaponDamage = iDamage;

            mypro.fAddForceAmount = fForce;
            mypro.vMoveDirection = vShotDirection;
            mypro.bForceOn = true;
            mypro.SetAliveNPos(vSpawnPos);
        }
    }

    void ShootSlowerLazer(Vector3 vShotDirection, Vector3 vSpawnPos, float fForce, int iDamage)
    {
        GameObject gObj = RootLink.PoolingMangerLink.GetDeactiveItemListN(RootLink.SceneManagerLink.lSlowerLazerPool);
        if (gObj)
        {
            BSCollisionNSetup mypro = gObj.GetComponent<BSCollisionNSetup>();
            mypro.iWeaponDamage = iDamage;
            mypro.tMyTran.rotation = MyF.LookatDir(vShotDirection, -Vector3.forward);

            mypro.fAddForceAmount = fForce;
            mypro.vMoveDirection = vShotDirection;
            mypro.bForceOn = true;
            mypro.SetAliveNPos(vSpawnPos);
        }
    }

    void ShootOrbitLazer(Vector3 vShotDirection, Vector3 vSpawnPos, float fForce, int iDamage)
    {
        GameObject gObj = RootLink.PoolingMangerLink.GetDeactiveItemListN(RootLink.SceneManagerLink.lOrbitLazerPool);
        if (gObj)
        {
            BSCollisionNSetup mypro = gObj.GetComponent<BSCollisionNSetup>();
            mypro.iWeaponDamage = iDamage;
            mypro.tMyTran.rotation = MyF.LookatDir(vShotDirection, -Vector3.forward);

            mypro.fAddForceAmount = fForce;
            mypro.vMoveDirection = vShotDirection;
            mypro.bForceOn = true;
            mypro.SetAliveNPos(vSpawnPos);
        }
    }
    void ShootHomingMissile(BSCollisionNSetup sShootAtTarget, Vector3 vShotDirection, Vector3 vSpawnPos, float fForce, int iDamage)
    {
        // Homing missiles use AnimatedObject's move-to fields instead of the one-shot force: zero
        // velocity, gravity off, target set, speed 5. The purple sprite and homing type mark them
        // apart from plain missiles from the same pool.
        GameObject gObj = RootLink.PoolingMangerLink.GetDeactiveItemListN(RootLink.SceneManagerLink.lMissilePool);
        if (gObj)
        {
            BSCollisionNSetup mypro = gObj.GetComponent<BSCollisionNSetup>();
            mypro.setSprite(RootLink.SceneManagerLink.sPurpleMissileGunSprite);
            mypro.iWeaponDamage = iDamage;
            mypro.iProjectileType = TowerDefenceVariables.iHomingProjType; //special projectile case: HomingProjectile
            mypro.tMyTran.rotation = MyF.LookatDir(vShotDirection, -Vector3.forward);

            mypro.vMoveDirection = vShotDirection;
            mypro.fAddForceAmount = fForce;

            mypro.ThisAnimatedObjectLink.fMoveToTargetSpeed = 5f;
            mypro.ThisAnimatedObjectLink.tMoveToTarget = sShootAtTarget.tMyTran;
            mypro.ThisAnimatedObjectLink.gMoveToTarget = sShootAtTarget.gMyGObj;
            mypro.ThisAnimatedObjectLink.bsTargetLink = sShootAtTarget;
            mypro.ThisAnimatedObjectLink.bGotMoveToTarget = true;
            mypro.ThisAnimatedObjectLink.rMyRig2D.velocity = Vector2.zero; //to make stop
            mypro.ThisAnimatedObjectLink.bGravityItem = false;
            mypro.ThisAnimatedObjectLink.bLookAtVelocity = false;

            mypro.SetAliveNPos(vSpawnPos);
        }
    }

    void ShootAsteroid(Vector3 vShotDirection, Vector3 vSpawnPos, float fForce)
    {
        // Spawns a small stone asteroid at vSpawnPos through the scene manager.
        GameObject gObj = RootLink.SceneManagerLink.CreateSetAsteroid(TowerDefenceVariables.iAsteroidStoneSmallID, vSpawnPos);
        if (gObj)
        {
        }
    }

    void ShootFloorEnemy(Vector3 vShotDirection, Vector3 vSpawnPos, float fForce)
    {
        // Creates a floor enemy and places and registers it at vSpawnPos through SetAliveNPos.
        GameObject gObj = RootLink.PoolingMangerLink.CreateItemNRtn(MyF.sFloorEnemyNm, RootLink.SceneManagerLink.FloorEnemyPrefab);
        if (gObj)
        {
            BSCollisionNSetup mypro = gObj.GetComponent<BSCollisionNSetup>();
            mypro.SetAliveNPos(vSpawnPos);
        }
    }

    void ShootFlyingEnemyDropper(Vector3 vShotDirection, Vector3 vSpawnPos, float fForce)
    {
        // Creates a dropper enemy and places and registers it in the same way.
        GameObject gObj = RootLink.PoolingMangerLink.CreateItemNRtn(MyF.sFlyingEnemy2Nm, RootLink.SceneManagerLink.FlyingEnemy2Prefab);
        if (gObj)
        {
            BSCollisionNSetup mypro = gObj.GetComponent<BSCollisionNSetup>();
            mypro.SetAliveNPos(vSpawnPos);
        }
    }

    void CallDeathOverTime(float wait)
    {
        // The timer runs as a coroutine, so OnDisable's StopAllCoroutines cancels it.
        StartCoroutine(DeathOverTime(wait));
    }

    IEnumerator DeathOverTime(float wait)
    {
        yield return new WaitForSeconds(wait);
        // The bisAlive check keeps an item that was already killed from bursting again.
        if (bisAlive)
        {
            RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
            ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
        }
    }

    bool bisLerpCatchedUp = false;
    float lerp;
    public float fTColour;
    /// <summary>
    /// Maps health from 0 to 100 onto a red-to-green tint; health 60 is 0.6 of the way to green.
    /// Color.Lerp clamps its input, so health over 100 stays green.
    /// </summary>
    void SetSpriteColorOnHealth()
    {
        fTColour = iItemHealth;
        fTColour = fTColour * 0.01f;

        if (bHasSpriteAttatched)
        {
            srMainBodyLink.color = Color.Lerp(Color.red, Color.green, fTColour);
        }
    }

    /// <summary>
    /// Same mapping, red to white, for the light.
    /// </summary>
    void SetSpotlightColorOnHealth()
    {
        fTColour = iItemHealth;
        fTColour = fTColour * 0.01f;

        if (bHasLightAttatched)
        {
            lSpotLight.color = Color.Lerp(Color.red, Color.white, fTColour);
        }
    }

    /// <summary>
    /// Drains the hit lists that AnimatedObject filled: each entry is handled, then the list is
    /// cleared and its flag lowered, so entries are handled once.
    /// </summary>
    void UpdateCollisions()
    {

        if (ThisAnimatedObjectLink.bCollided)
        {
            for (int i = 0; i < ThisAnimatedObjectLink.lItemsHit.Count; i++)
            {
                CollisionFunc(ThisAnimatedObjectLink.lItemsHit[i]);
            }
            ThisAnimatedObjectLink.lItemsHit.Clear();
            ThisAnimatedObjectLink.bCollided = !ThisAnimatedObjectLink.bCollided;
        }

        if (ThisAnimatedObjectLink.bTriggered)
        {
            for (int i = 0; i < ThisAnimatedObjectLink.lItemsTriggered.Count; i++)
            {
                TriggeredFunc(ThisAnimatedObjectLink.lItemsTriggered[i]);
            }
            ThisAnimatedObjectLink.lItemsTriggered.Clear();
            ThisAnimatedObjectLink.bTriggered = !ThisAnimatedObjectLink.bTriggered;
        }
    }

    /// <summary>
    /// Handles shield triggers. An asteroid or flying ship that touches a shield is destroyed and
    /// counted as stopped, and non-tiny asteroids also drop resources. An enemy laser on the enemy
    /// bullet layer is absorbed; player lasers pass through.
    /// </summary>
    void TriggeredFunc(GameObject triggeredObject)
    {
        switch (ThisAnimatedObjectLink.sTranName)
        {
            case MyF.sAsteroidNthNm:
                if (triggeredObject.name == MyF.sShieldWeaponNm)
                {
                    if (!(iAsteroidType == TowerDefenceVariables.iTinyAsteroidID || iAsteroidType == TowerDefenceVariables.iVeryTinyAsteroidID))
                    {
                        // Damage equal to the remaining health is reported, so the popup and
                        // damage stats show the full amount.
                        DamageToEnemy(iItemHealth);
                        RootLink.GuiButtonManagerLink.iCountEnemiesStopped++;
                        CreatePickUpItem();
                    }
                    RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aShieldHit);
                    RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterOnPlanetExplosionPool, 1, false, 2f);
                    ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                }
                break;
            case MyF.sFlyingShipEnemyNm:
                if (triggeredObject.name == MyF.sShieldWeaponNm)
                {
                    RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aShieldHit);
                    RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBigGreenExplosionPool, 1, false, 2f);
                    RootLink.GuiButtonManagerLink.iCountEnemiesStopped++;
                    DamageToEnemy(iItemHealth);
                    ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                }
                break;
            case MyF.sLazerNm:
                if (triggeredObject.name == MyF.sShieldWeaponNm)
                {
                    if (ThisAnimatedObjectLink.gMyGameObj.layer == LayerMask.NameToLayer(MyF.sEnemyBulletLayerNm)) //enemy laser
                    {
                        RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aShieldHit);
                        RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                        ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The BSCollisionNSetup on the other object. The orb-tag cases read it without a null check,
    /// so objects reaching them need this component.
    /// </summary>
    BSCollisionNSetup bscCollidedObjectLink;
    string sCollideNm;
    string sCollideTag;
    /// <summary>
    /// Dispatches a hit by the other object's tag, then by its name, then by this item's type.
    /// sCollideNm, sCollideTag and bscCollidedObjectLink are set first, because
    /// BulletDieOnHitEnemyItem reads sCollideTag.
    /// </summary>
    void CollisionFunc(GameObject collidedObject)
    {
        if (!tMyTran) //try to fix if 1 item is deactive
        {
            Start();
        }

        sCollideNm = collidedObject.name;
        sCollideTag = collidedObject.tag;
        bscCollidedObjectLink = collidedObject.GetComponent<BSCollisionNSetup>();

        switch (sCollideTag)
        {
            case MyF.sPlanetTag:
                // Projectiles touching a planet burst through BulletDieOnHitEnemyItem; a mine is
                // left alone there because the tag is the planet tag.
                BulletDieOnHitEnemyItem();
                switch (ThisAnimatedObjectLink.sTranName)
                {
                    case MyF.sAsteroidNthNm:
                        // An asteroid hitting a planet shakes the camera, drops resources and
                        // shatters unless it is tiny, and every asteroid is removed. The planet's
                        // own damage is handled from its side of the collision.
                        if (!(iAsteroidType == TowerDefenceVariables.iTinyAsteroidID || iAsteroidType == TowerDefenceVariables.iVeryTinyAsteroidID))
                        {
                            RootLink.CameraMgrLink.ShakeScreen(TowerDefenceVariables.fShakeIntesity, TowerDefenceVariables.fShakeDecay);
                            CreatePickUpItem();
                            RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterOnPlanetExplosionPool, 1, false, 2f);
                            if (MyF.iGameState == MyF.iPlayState)
                            {
                                RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aItemBang);
                            }

                        }

                        ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                        break;
                    default:
                        break;
                }
                break;
            case MyF.sOrbTag:
                switch (sCollideNm)
                {
                    case MyF.sPlazmaBallNm:
                        // Plasma, laser and missile hits pass the projectile to
                        // PlayerBulletHitEnemyItems, which damages asteroids and ships and ignores
                        // other types.
                        PlayerBulletHitEnemyItems(bscCollidedObjectLink);
                        break;
                    case MyF.sLazerNm:
                        PlayerBulletHitEnemyItems(bscCollidedObjectLink);
                        // Lasers also damage friendly structures by the laser's raw iWeaponDamage.
                        switch (ThisAnimatedObjectLink.sTranName)
                        {
                            case MyF.sSentryGunNm:
                                DoHitAndDie(bscCollidedObjectLink.iWeaponDamage);
                                break;
                            case MyF.sSentrySatNm:
                                DoHitAndDie(bscCollidedObjectLink.iWeaponDamage);
                                break;
                            case MyF.sBoxNm:
                                DoHitAndDie(bscCollidedObjectLink.iWeaponDamage);
                                break;
                            case MyF.sMineSatNm:
                                DoHitAndDie(bscCollidedObjectLink.iWeaponDamage);
                                break;
                            case MyF.sSatComNm:
                                DoHitAndDie(bscCollidedObjectLink.iWeaponDamage);
                                break;
                            default:
                                break;
                        }
                        break;
                    case MyF.sMissileNm:
                        PlayerBulletHitEnemyItems(bscCollidedObjectLink);
                        break;
                    case MyF.sSlowerLazerNm:
                        // Slowing lasers halve the velocity of asteroids and ships instead of
                        // damaging them: (4, 2) becomes (2, 1).
                        switch (ThisAnimatedObjectLink.sTranName)
                        {
                            case MyF.sAsteroidNthNm:
                                ThisAnimatedObjectLink.rMyRig2D.velocity = ThisAnimatedObjectLink.rMyRig2D.velocity * 0.5f;
                                break;
                            case MyF.sFlyingShipEnemyNm:
                                ThisAnimatedObjectLink.rMyRig2D.velocity = ThisAnimatedObjectLink.rMyRig2D.velocity * 0.5f;
                                break;
                            default:
                                break;
                        }
                        break;
                    case MyF.sOrbitLazerNm:
                        // Orbit lasers put asteroids and ships into orbit.
                        switch (ThisAnimatedObjectLink.sTranName)
                        {
                            case MyF.sAsteroidNthNm:
                                ThisAnimatedObjectLink.bOrbit = true;
                                break;
                            case MyF.sFlyingShipEnemyNm:
                                ThisAnimatedObjectLink.bOrbit = true;
                                break;
                            default:
                                break;
                        }
                        break;
                    case MyF.sAsteroidNthNm:
                        // If this item is a projectile it bursts, and if it is a mine it explodes;
                        // the hit is then scored against this item's type.
                        BulletDieOnHitEnemyItem();
                        switch (ThisAnimatedObjectLink.sTranName)
                        {
                            case MyF.sPlanetNm:
                                #region MyRegion
                                // Planet damage depends on asteroid size, for example 15 for a mid
                                // stone asteroid and 50 for the special one, and is added to the
                                // damage-taken counter.
                                int r = CallDamageDependantOnAsteroidTypeOnPlanets(bscCollidedObjectLink.iAsteroidType);
                                RootLink.GuiButtonManagerLink.iCountDamageTaken += r;
                                if (DoDamageToHealth(r))
                                {
                                    if (MyF.iGameState == MyF.iPlayState)
                                    {
                                        if (bscCollidedObjectLink.iAsteroidType != TowerDefenceVariables.iTinyAsteroidID && bscCollidedObjectLink.iAsteroidType != TowerDefenceVariables.iVeryTinyAsteroidID)
                                        {
                                            RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aPlanetCrack);
                                            RootLink.CameraMgrLink.CanvasTextPopUp(RootLink.GuiButtonManagerLink.gasTextAloneText13.tMyRectTran.position, Color.red, 0, TowerDefenceVariables.sDforDamage + r.ToString(), 0f, -60f, false);
                                            RootLink.GuiButtonManagerLink.CallDoColorPulseCo(RootLink.GuiButtonManagerLink.gasTextAloneText13, Color.red);
                                            RootLink.GuiButtonManagerLink.CallDoPulseCo(RootLink.GuiButtonManagerLink.gasTextAloneText13, 0.5f);
                                            StartCoroutine(MyF.BlinkGameObject(RootLink.CameraMgrLink.gDirectionalLight));
                                        }
                                    }

                                    // Health sprite by band: under 10 uses index 7, under 20 index
                                    // 6, under 40 index 5, under 60 index 4, under 70 index 3,
                                    // under 80 index 2 and under 90 index 1; at 90 or more the
                                    // sprite is unchanged. Health 65 gives index 3.
                                    if (iItemHealth < 10)
                                    {
                                        setSprite(RootLink.SceneManagerLink.saPlanetHealth[7]);
                                    }
                                    else if (iItemHealth < 20)
                                    {
                                        setSprite(RootLink.SceneManagerLink.saPlanetHealth[6]);
                                    }
                                    else if (iItemHealth < 40)
                                    {
                                        setSprite(RootLink.SceneManagerLink.saPlanetHealth[5]);
                                    }
                                    else if (iItemHealth < 60)
                                    {
                                        setSprite(RootLink.SceneManagerLink.saPlanetHealth[4]);
                                    }
                                    else if (iItemHealth < 70)
                                    {
                                        setSprite(RootLink.SceneManagerLink.saPlanetHealth[3]);
                                    }
                                    else if (iItemHealth < 80)
                                    {
                                        setSprite(RootLink.SceneManagerLink.saPlanetHealth[2]);
                                    }
                                    else if (iItemHealth < 90)
                                    {
                                        setSprite(RootLink.SceneManagerLink.saPlanetHealth[1]);
                                    }
                                    SetSpriteColorOnHealth();
                                }
                                else
                                {
                                    // The planet is destroyed: slow motion starts unless a
                                    // tutorial text is showing, the scene manager's links to this
                                    // planet are cleared, and the planet is hidden and explodes.
                                    if (!(RootLink.GuiButtonManagerLink.bRocketManTutorialTextGUIon || RootLink.GuiButtonManagerLink.bRocketManTutorialTextGUIon2 ||
                                        RootLink.GuiButtonManagerLink.bRocketManTutorialTextGUIon3 || RootLink.GuiButtonManagerLink.bRocketManTutorialTextGUIon4 ||
                                        RootLink.GuiButtonManagerLink.bRocketManTutorialTextGUIon5 || RootLink.GuiButtonManagerLink.bRocketManTutorialTextGUIon6))
                                    {
                                        RootLink.CallSlowMoCo(0.6f);
                                    }
                                    if (this == RootLink.SceneManagerLink.bsPlanetLink)
                                    {
                                        RootLink.SceneManagerLink.bsPlanetLink = null;
                                    }
                                    if (this == RootLink.SceneManagerLink.bsPlanet2Link)
                                    {
                                        RootLink.SceneManagerLink.bsPlanet2Link = null;
                                    }
                                    if (this == RootLink.SceneManagerLink.bsPlanet3Link)
                                    {
                                        RootLink.SceneManagerLink.bsPlanet3Link = null;
                                    }
                                    ThisAnimatedObjectLink.gMyGameObj.SetActive(false);
                                    RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBigRedExplosionPool, 1, false, 2f);
                                    if (MyF.iGameState == MyF.iPlayState)
                                    {
                                        RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aPlanetBang);
                                        // With no planets left in the list, the game ends:
                                        // selections are cleared, auto waves stop and surviving
                                        // bodies are blasted with a mass change. Otherwise only
                                        // the blast runs.
                                        if (RootLink.AnimateSpaceItems.m_lPlanets.Count == 0)
                                        {
                                            RootLink.SceneManagerLink.ResetWarningBars();
                                            RootLink.CameraMgrLink.SetCameraPos(tMyTran.position);
                                            RootLink.SceneManagerLink.bGotSelectedObject = false;
                                            RootLink.SceneManagerLink.sSelectedObj = null;
                                            RootLink.SceneManagerLink.bGotSelectedRobot = false;
                                            RootLink.SceneManagerLink.sSelectedRoBot = null;
                                            RootLink.SceneManagerLink.bAutoWaveToggle = false;
                                            RootLink.SceneManagerLink.DoGameOverSquence(2f);
                                            MyF.AddExplosionForceManyBodiesChangeMass(tMyTran.position, 60f, TowerDefenceVariables.fPlanetExplosionForce, TowerDefenceVariables.fPlanetExplosionMass);//all that survived in the explosion
                                        }
                                        else
                                        {
                                            MyF.AddExplosionForceManyBodiesNotChangingMass(tMyTran.position, 60f, TowerDefenceVariables.fPlanetExplosionForce);//all that survived in the explosion
                                        }


                                    }
                                    else
                                    {
                                        // Outside play state, the blast runs and the scene manager
                                        // calls a new planet instead.
                                        MyF.AddExplosionForceManyBodiesChangeMass(tMyTran.position, 60f, TowerDefenceVariables.fPlanetExplosionForce, TowerDefenceVariables.fPlanetExplosionMass);//all that survived in the explosion
                                        RootLink.SceneManagerLink.callnewPlanet();
                                    }
                                    // The camera's screen effect fires at the planet's viewport
                                    // position.
                                    RootLink.CameraMgrLink.reLink.Emit(RootLink.CameraMgrLink.cMyCam.ScreenToViewportPoint(RootLink.CameraMgrLink.cMyCam.WorldToScreenPoint(tMyTran.position)));
                                }
                                #endregion
                                break;
                            case MyF.sBoxNm:
                                // Structures hit by a small asteroid lose that asteroid's
                                // remaining health; larger asteroids deal a flat 100.
                                if (bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidStoneSmallID || bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidIceSmallID || bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidFireSmallID || bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidDiamondSmallID)
                                {
                                    DoHitAndDie(bscCollidedObjectLink.iItemHealth);
                                }
                                else
                                {
                                    DoHitAndDie(100); //do 100 no matter what
                                }
                                break;
                            case MyF.sSentryGunNm:
                                if (bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidStoneSmallID || bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidIceSmallID || bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidFireSmallID || bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidDiamondSmallID)
                                {
                                    DoHitAndDie(bscCollidedObjectLink.iItemHealth);
                                }
                                else
                                {
                                    DoHitAndDie(100); //do 100 no matter what
                                }
                                break;
                            case MyF.sSentrySatNm:
                                if (bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidStoneSmallID || bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidIceSmallID || bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidFireSmallID || bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidDiamondSmallID)
                                {
                                    DoHitAndDie(bscCollidedObjectLink.iItemHealth);
                                }
                                else
                                {
                                    DoHitAndDie(100); //do 100 no matter what
                                }
                                break;
                            case MyF.sSatComNm:
                                if (bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidStoneSmallID || bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidIceSmallID || bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidFireSmallID || bscCollidedObjectLink.iAsteroidType == TowerDefenceVariables.iAsteroidDiamondSmallID)
                                {
                                    DoHitAndDie(bscCollidedObjectLink.iItemHealth);
                                }
                                else
                                {
                                    DoHitAndDie(100); //do 100 no matter what
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    case MyF.sFlyingShipEnemyNm:
                        BulletDieOnHitEnemyItem();
                        break;
                    case MyF.sSentrySatNm:
                        // When a sentry satellite hits this item, a pickup is collected, an
                        // asteroid or ship loses health equal to the satellite's remaining health,
                        // and a laser bursts.
                        if (bisPickupItem)
                        {
                            RootLink.SceneManagerLink.doPickupItem(this);
                        }
                        switch (ThisAnimatedObjectLink.sTranName)
                        {
                            case MyF.sAsteroidNthNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                DoHitAndDie(bscCollidedObjectLink.iItemHealth);
                                break;
                            case MyF.sFlyingShipEnemyNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                DoHitAndDie(bscCollidedObjectLink.iItemHealth);
                                break;
                            case MyF.sLazerNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                                break;
                            default:
                                break;
                        }
                        break;
                    case MyF.sSentryGunNm:
                        if (bisPickupItem)
                        {
                            RootLink.SceneManagerLink.doPickupItem(this);
                        }
                        switch (ThisAnimatedObjectLink.sTranName)
                        {
                            // When two sentry guns touch, this one turns around.
                            case MyF.sSentryGunNm:
                                ChangeWalkingDirection();
                                break;
                            case MyF.sAsteroidNthNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                DoHitAndDie(bscCollidedObjectLink.iItemHealth);
                                break;
                            case MyF.sFlyingShipEnemyNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                DoHitAndDie(bscCollidedObjectLink.iItemHealth);
                                break;
                            case MyF.sLazerNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                                break;
                            default:
                                break;
                        }
                        break;
                    case MyF.sBoxNm:
                        switch (ThisAnimatedObjectLink.sTranName)
                        {
                            case MyF.sSentryGunNm:
                                ChangeWalkingDirection();
                                break;
                            case MyF.sAsteroidNthNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                DoHitAndDie(bscCollidedObjectLink.iItemHealth);
                                break;
                            case MyF.sFlyingShipEnemyNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                DoHitAndDie(bscCollidedObjectLink.iItemHealth);
                                break;
                            case MyF.sLazerNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                                break;
                            default:
                                break;
                        }
                        break;
                    case MyF.sMineSatNm:
                        // A mine touching an asteroid or ship only shows a burst here; the
                        // explosion runs from the mine's own collision.
                        switch (ThisAnimatedObjectLink.sTranName)
                        {
                            case MyF.sAsteroidNthNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                break;
                            case MyF.sFlyingShipEnemyNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                break;
                            case MyF.sLazerNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                                break;
                            default:
                                break;
                        }
                        break;
                    case MyF.sSatComNm:
                        if (bisPickupItem)
                        {
                            RootLink.SceneManagerLink.doPickupItem(this);
                        }
                        switch (ThisAnimatedObjectLink.sTranName)
                        {
                            case MyF.sAsteroidNthNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                DoHitAndDie(bscCollidedObjectLink.iItemHealth);
                                break;
                            case MyF.sFlyingShipEnemyNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                DoHitAndDie(bscCollidedObjectLink.iItemHealth);
                                break;
                            case MyF.sLazerNm:
                                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                                ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
                break;
            case MyF.sPlayerTag:
                // On robot contact, pickups are collected, enemy lasers cost the robot 5 health,
                // and ships, asteroids and planets damage it by impact speed.
                if (bisPickupItem)
                {
                    RootLink.SceneManagerLink.doPickupItem(this);
                }
                switch (ThisAnimatedObjectLink.sTranName)
                {
                    case MyF.sLazerNm:
                        if (RootLink.SceneManagerLink.bRobotCreated)
                        {
                            RootLink.SceneManagerLink.RocketManScriptLink.iHealth -= 5;
                        }
                        RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                        ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                        break;
                    case MyF.sFlyingShipEnemyNm:
                        if (RootLink.SceneManagerLink.bRobotCreated)
                        {
                            CallDamageDependantOnMagForRoBotMan(RootLink.SceneManagerLink.RocketManScriptLink.rbMyRig2D.velocity.magnitude);
                        }
                        break;
                    case MyF.sAsteroidNthNm:
                        if (RootLink.SceneManagerLink.bRobotCreated)
                        {
                            // For asteroids the two speeds are added: 4 + 3 = 7 falls in the
                            // 50-damage band.
                            CallDamageDependantOnMagForRoBotMan(ThisAnimatedObjectLink.rMyRig2D.velocity.magnitude + RootLink.SceneManagerLink.RocketManScriptLink.rbMyRig2D.velocity.magnitude);
                        }
                        break;
                    case MyF.sPlanetNm:
                        if (RootLink.SceneManagerLink.bRobotCreated)
                        {
                            CallDamageDependantOnMagForRoBotMan(RootLink.SceneManagerLink.RocketManScriptLink.rbMyRig2D.velocity.magnitude);
                        }
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Subtracts and clamps at 0, returning false once health reaches 0. Example: 20 − 25 becomes 0
    /// and returns false.
    /// </summary>
    bool DoDamageToHealth(int iDamageAmount)
    {
        iItemHealth -= iDamageAmount;
        if (iItemHealth <= 0)
        {
            iItemHealth = 0;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Tests whether the item would survive, without changing health. Exactly lethal damage counts
    /// as a kill: 40 − 40 = 0 returns false.
    /// </summary>
    bool CheckisAlive(int iDamageAmount)
    {
        TempHealth = iItemHealth;
        TempHealth -= iDamageAmount;
        if (TempHealth <= 0)
        {
            return false;
        }
        return true;
    }

    int TempHealth;
    bool bisDamagedSpriteShowing = false;
    /// <summary>
    /// Health always drops; the popup and damage-dealt counter update only in play state. Health is
    /// not clamped here.
    /// </summary>
    void DamageToEnemy(int dmg)
    {
        if (MyF.iGameState == MyF.iPlayState)
        {
            RootLink.GuiButtonManagerLink.iCountDamageDelt += dmg;
            RootLink.CameraMgrLink.CanvasTextPopUp(tMyTran.position, Color.green, 0, TowerDefenceVariables.sMinusSign + dmg.ToString(), 0f, 0f, true);
        }
        iItemHealth -= dmg;
    }

    /// <summary>
    /// The same for friendly items, counted as damage taken and shown in orange.
    /// </summary>
    void DamageToFriend(int dmg)
    {
        if (MyF.iGameState == MyF.iPlayState)
        {
            RootLink.GuiButtonManagerLink.iCountDamageTaken += dmg;
            RootLink.CameraMgrLink.CanvasTextPopUp(tMyTran.position, MyF.cOrange, 0, TowerDefenceVariables.sMinusSign + dmg.ToString(), 0f, 0f, true);
        }
        iItemHealth -= dmg;
    }

    /// <summary>
    /// Applies damage to a live item. If it survives, health drops and the damaged look appears
    /// once health is at most half of iStartHealth. If not, it is destroyed by type: tiny asteroids
    /// just burst, small ones drop resources and break into tiny pieces, and larger ones drop
    /// resources and split into the type one ID below.
    /// </summary>
    public void DoHitAndDie(int iDamageAmount)
    {
        if (bisAlive)
        {
            if (CheckisAlive(iDamageAmount))
            {
                switch (ThisAnimatedObjectLink.sTranName)
                {
                    case MyF.sAsteroidNthNm:
                        // Tiny asteroids take no damage and show no change from a hit they
                        // survive.
                        if (!(iAsteroidType == TowerDefenceVariables.iTinyAsteroidID || iAsteroidType == TowerDefenceVariables.iVeryTinyAsteroidID)) //tiny cannot be damaged!
                        {
                            DamageToEnemy(iDamageAmount);
                            if (bisDamagedSpriteShowing == false)
                            {
                                // With iStartHealth 100 the damaged sprite appears at 50 or less;
                                // bisDamagedSpriteShowing limits this to once per life.
                                if (iItemHealth <= Mathf.RoundToInt(iStartHealth * 0.5f))
                                {
                                    bisDamagedSpriteShowing = !bisDamagedSpriteShowing;
                                    switch (iAsteroidType)
                                    {
                                        case TowerDefenceVariables.iAsteroidStoneSmallID:
                                            setSprite(RootLink.SceneManagerLink.sRockAsteroidDMG);
                                            break;
                                        case TowerDefenceVariables.iAsteroidStoneMidID:
                                            setSprite(RootLink.SceneManagerLink.sRockAsteroidDMG);
                                            break;
                                        case TowerDefenceVariables.iAsteroidStoneBigID:
                                            setSprite(RootLink.SceneManagerLink.sRockAsteroidDMG);
                                            break;
                                        case TowerDefenceVariables.iAsteroidFireSmallID:
                                            setSprite(RootLink.SceneManagerLink.sFireAsteroidDMG);
                                            break;
                                        case TowerDefenceVariables.iAsteroidFireMidID:
                                            setSprite(RootLink.SceneManagerLink.sFireAsteroidDMG);
                                            break;
                                        case TowerDefenceVariables.iAsteroidFireBigID:
                                            setSprite(RootLink.SceneManagerLink.sFireAsteroidDMG);
                                            break;
                                        case TowerDefenceVariables.iAsteroidIceSmallID:
                                            setSprite(RootLink.SceneManagerLink.sIceAsteroidDMG);
                                            break;
                                        case TowerDefenceVariables.iAsteroidIceMidID:
                                            setSprite(RootLink.SceneManagerLink.sIceAsteroidDMG);
                                            break;
                                        case TowerDefenceVariables.iAsteroidIceBigID:
                                            setSprite(RootLink.SceneManagerLink.sIceAsteroidDMG);
                                            break;
                                        case TowerDefenceVariables.iAsteroidDiamondSmallID:
                                            setSprite(RootLink.SceneManagerLink.sDiamondAsteroidDMG);
                                            break;
                                        case TowerDefenceVariables.iAsteroidDiamondMidID:
                                            setSprite(RootLink.SceneManagerLink.sDiamondAsteroidDMG);
                                            break;
                                        case TowerDefenceVariables.iAsteroidDiamondBigID:
                                            setSprite(RootLink.SceneManagerLink.sDiamondAsteroidDMG);
                                            break;
                                        case TowerDefenceVariables.iSpecialAsteroidID:
                                            setSprite(RootLink.SceneManagerLink.sSpecialAsteroidDMG);
                                            break;
                                        case TowerDefenceVariables.iTinyAsteroidID:
                                            break;
                                        case TowerDefenceVariables.iVeryTinyAsteroidID:
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            // Each hit the asteroid survives has a chance of throwing off tiny
                            // debris.
                            if (Random.value < TowerDefenceVariables.fDebrisPercentageOfHappening)
                            {
                                CreateSomeTinyAsteroids();
                            }
                        }
                        break;
                    case MyF.sFlyingShipEnemyNm:
                        DamageToEnemy(iDamageAmount);
                        if (bisDamagedSpriteShowing == false)
                        {
                            if (iItemHealth <= Mathf.RoundToInt(iStartHealth * 0.5f))
                            {
                                bisDamagedSpriteShowing = !bisDamagedSpriteShowing;
                                // Stops every coroutine, including timed death, then restarts the
                                // ship loops with damaged frames. A gun cooldown or recoil cut short
                                // here is ended by hand, so the guns fire again.
                                StopAllCoroutines();
                                bIsShooting = false;
                                bIsShooting2 = false;
                                bIsShooting3 = false;
                                if (bHasGun1Attatched)
                                {
                                    tGun1.localPosition = tGun1LocalStartPos;
                                }
                                if (bHasGun2Attatched)
                                {
                                    tGun2.localPosition = tGun2LocalStartPos;
                                }
                                if (bHasGun3Attatched)
                                {
                                    tGun3.localPosition = tGun3LocalStartPos;
                                }
                                TurnOffBeems();
                                if (bHasLightAttatched)
                                {
                                    gSpotLight.SetActive(false);
                                }
                                // The ship restarts its damaged animation, drop loop and approach
                                // loop.
                                StartCoroutine(LoopSpriteArrayinfinity(RootLink.SceneManagerLink.saFlyingEnemyDMG, 0.5f));
                                StartCoroutine(DropEnemiesOverTime(1));
                                StartCoroutine(JumpCloserToPlanetOverTime());
                            }
                        }
                        break;
                    default:
                        // For friendly units, the damage counts as damage taken, and the damaged
                        // body sprite depends on ground gun or satellite and on the variant.
                        DamageToFriend(iDamageAmount);
                        if (bisDamagedSpriteShowing == false)
                        {
                            if (iItemHealth <= Mathf.RoundToInt(iStartHealth * 0.5f))
                            {
                                bisDamagedSpriteShowing = !bisDamagedSpriteShowing;
                                if (ThisAnimatedObjectLink.sTranName == MyF.sSentryGunNm)
                                {
                                    switch (iSentryTypeId)
                                    {
                                        case iMissileType:
                                            setSprite(RootLink.SceneManagerLink.sMissileGunBodyDMGSprite);
                                            break;
                                        case iLazerType:
                                            setSprite(RootLink.SceneManagerLink.sLazerGunBodyDMGSprite);
                                            break;
                                        case iPlazmaType:
                                            setSprite(RootLink.SceneManagerLink.sPlazmaGunBodyDMGSprite);
                                            break;
                                        case iMissile3Type:
                                            setSprite(RootLink.SceneManagerLink.sMissileGunBodyDMGSprite);
                                            break;
                                        case iLazer3Type:
                                            setSprite(RootLink.SceneManagerLink.sLazerGunBodyDMGSprite);
                                            break;
                                        case iPlazma3Type:
                                            setSprite(RootLink.SceneManagerLink.sPlazmaGunBodyDMGSprite);
                                            break;
                                        case iSlowerType:
                                            setSprite(RootLink.SceneManagerLink.sSlowerGunBodyDMGSprite);
                                            break;
                                        case iOrbitType:
                                            setSprite(RootLink.SceneManagerLink.sOrbitGunBodyDMGSprite);
                                            break;
                                        case iHomingMissileType:
                                            setSprite(RootLink.SceneManagerLink.sHomingGunBodyDMGSprite);
                                            break;
                                        case iHomingMissile3Type:
                                            setSprite(RootLink.SceneManagerLink.sHomingGunBodyDMGSprite);
                                            break;
                                        case iBeemType:
                                            setSprite(RootLink.SceneManagerLink.sBeemGunBodyDMGSprite);
                                            break;
                                        case iBeem3Type:
                                            setSprite(RootLink.SceneManagerLink.sBeemGunBodyDMGSprite);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    switch (iSentryTypeId)
                                    {
                                        case iMissileType:
                                            setSprite(RootLink.SceneManagerLink.sSatMissileGunBodyDMGSprite);
                                            break;
                                        case iLazerType:
                                            setSprite(RootLink.SceneManagerLink.sSatLazerGunBodyDMGSprite);
                                            break;
                                        case iPlazmaType:
                                            setSprite(RootLink.SceneManagerLink.sSatPlazmaGunBodyDMGSprite);
                                            break;
                                        case iMissile3Type:
                                            setSprite(RootLink.SceneManagerLink.sSatMissileGunBodyDMGSprite);
                                            break;
                                        case iLazer3Type:
                                            setSprite(RootLink.SceneManagerLink.sSatLazerGunBodyDMGSprite);
                                            break;
                                        case iPlazma3Type:
                                            setSprite(RootLink.SceneManagerLink.sSatPlazmaGunBodyDMGSprite);
                                            break;
                                        case iHomingMissileType:
                                            setSprite(RootLink.SceneManagerLink.sSatHomingGunBodyDMGSprite);
                                            break;
                                        case iHomingMissile3Type:
                                            setSprite(RootLink.SceneManagerLink.sSatHomingGunBodyDMGSprite);
                                            break;
                                        case iBeemType:
                                            setSprite(RootLink.SceneManagerLink.sSatBeemGunBodyDMGSprite);
                                            break;
                                        case iBeem3Type:
                                            setSprite(RootLink.SceneManagerLink.sSatBeemGunBodyDMGSprite);
                                            break;
                                        default:
                                            break;
                                    }
                                }

                            }
                        }
                        break;
                }
            }
            else
            {
                // On a lethal hit, the remaining health is reported as damage and health is set to
                // 0 before the item is removed.
                switch (ThisAnimatedObjectLink.sTranName)
                {
                    case MyF.sAsteroidNthNm:
                        if (MyF.iGameState == MyF.iPlayState)
                        {
                            RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aItemBang);
                            RootLink.GuiButtonManagerLink.iCountEnemiesStopped += 1;
                        }
                        DamageToEnemy(iItemHealth);
                        iItemHealth = 0;
                        if ((iAsteroidType == TowerDefenceVariables.iTinyAsteroidID || iAsteroidType == TowerDefenceVariables.iVeryTinyAsteroidID)) //tiny asteroids do not spawn resources or splitup
                        {
                            RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
                            ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                        }
                        else if (iAsteroidType == TowerDefenceVariables.iAsteroidStoneSmallID || iAsteroidType == TowerDefenceVariables.iAsteroidIceSmallID || iAsteroidType == TowerDefenceVariables.iAsteroidFireSmallID || iAsteroidType == TowerDefenceVariables.iAsteroidDiamondSmallID)//smallest asteroids
                        {
                            CreatePickUpItem();
                            DivideAsteroidToVerySmall(false);
                        }
                        else
                        {
                            if (iAsteroidType == TowerDefenceVariables.iSpecialAsteroidID)//talents asteroid
                            {
                                // The special asteroid also fires the camera's screen effect at
                                // its position.
                                RootLink.CameraMgrLink.reLink.Emit(RootLink.CameraMgrLink.cMyCam.ScreenToViewportPoint(RootLink.CameraMgrLink.cMyCam.WorldToScreenPoint(tMyTran.position)));
                            }
                            CreatePickUpItem();
                            DivideBigAsteroid();
                        }
                        break;
                    case MyF.sFlyingShipEnemyNm:

                        if (MyF.iGameState == MyF.iPlayState)
                        {
                            RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aItemBang);
                            RootLink.GuiButtonManagerLink.iCountEnemiesStopped += 1;
                        }
                        DamageToEnemy(iItemHealth);
                        iItemHealth = 0;
                        RootLink.CameraMgrLink.reLink.Emit(RootLink.CameraMgrLink.cMyCam.ScreenToViewportPoint(RootLink.CameraMgrLink.cMyCam.WorldToScreenPoint(tMyTran.position)));
                        RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterBigGreenExplosionPool, 1, false, 2f);
                        ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                        break;
                    default:
                        if (MyF.iGameState == MyF.iPlayState)
                        {
                            RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aItemBang);
                            RootLink.GuiButtonManagerLink.iCountFriendlyItemsDestroyed++;
                        }

                        DamageToFriend(iItemHealth);
                        iItemHealth = 0;
                        // Destroyed friendly items lower the friend count in the GUI manager.
                        RootLink.GuiButtonManagerLink.iFriendItemAmount--;
                        RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterSmallRedExplosionPool, 1, false, 2f);
                        ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                        
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Damage to friendly units by asteroid type: stone 25, 50 or 75 by size; fire, ice and diamond
    /// 5, 10 or 15; special 25; tiny types and unknown IDs 0.
    /// </summary>
    int CallDamageDependantOnAsteroidTypeOnFriendlyUnit(int iAsteroidType)
    {
        int r = 0;
        switch (iAsteroidType)
        {
            case TowerDefenceVariables.iAsteroidStoneSmallID:
                r = 25;
                break;
            case TowerDefenceVariables.iAsteroidStoneMidID:
                r = 50;
                break;
            case TowerDefenceVariables.iAsteroidStoneBigID:
                r = 75;
                break;
            case TowerDefenceVariables.iAsteroidFireSmallID:
                r = 5;
                break;
            case TowerDefenceVariables.iAsteroidFireMidID:
                r = 10;
                break;
            case TowerDefenceVariables.iAsteroidFireBigID:
                r = 15;
                break;
            case TowerDefenceVariables.iAsteroidIceSmallID:
                r = 5;
                break;
            case TowerDefenceVariables.iAsteroidIceMidID:
                r = 10;
                break;
            case TowerDefenceVariables.iAsteroidIceBigID:
                r = 15;
                break;
            case TowerDefenceVariables.iAsteroidDiamondSmallID:
                r = 5;
                break;
            case TowerDefenceVariables.iAsteroidDiamondMidID:
                r = 10;
                break;
            case TowerDefenceVariables.iAsteroidDiamondBigID:
                r = 15;
                break;
            case TowerDefenceVariables.iSpecialAsteroidID:
                r = 25;
                break;
            case TowerDefenceVariables.iTinyAsteroidID:
                r = 0;
                break;
            case TowerDefenceVariables.iVeryTinyAsteroidID:
                r = 0;
                break;
            default:
                r = 0;
                break;
        }
        return r;
    }

    /// <summary>
    /// Damage to planets: 10, 15 or 25 by size for each family, 50 for the special asteroid, and 0
    /// for tiny types and unknown IDs.
    /// </summary>
    int CallDamageDependantOnAsteroidTypeOnPlanets(int iAsteroidType)
    {
        int r = 0;
        switch (iAsteroidType)
        {
            case TowerDefenceVariables.iAsteroidStoneSmallID:
                r = 10;
                break;
            case TowerDefenceVariables.iAsteroidStoneMidID:
                r = 15;
                break;
            case TowerDefenceVariables.iAsteroidStoneBigID:
                r = 25;
                break;
            case TowerDefenceVariables.iAsteroidFireSmallID:
                r = 10;
                break;
            case TowerDefenceVariables.iAsteroidFireMidID:
                r = 15;
                break;
            case TowerDefenceVariables.iAsteroidFireBigID:
                r = 25;
                break;
            case TowerDefenceVariables.iAsteroidIceSmallID:
                r = 10;
                break;
            case TowerDefenceVariables.iAsteroidIceMidID:
                r = 15;
                break;
            case TowerDefenceVariables.iAsteroidIceBigID:
                r = 25;
                break;
            case TowerDefenceVariables.iAsteroidDiamondSmallID:
                r = 10;
                break;
            case TowerDefenceVariables.iAsteroidDiamondMidID:
                r = 15;
                break;
            case TowerDefenceVariables.iAsteroidDiamondBigID:
                r = 25;
                break;
            case TowerDefenceVariables.iSpecialAsteroidID:
                r = 50;
                break;
            case TowerDefenceVariables.iTinyAsteroidID:
                r = 0;
                break;
            case TowerDefenceVariables.iVeryTinyAsteroidID:
                r = 0;
                break;
            default:
                r = 0;
                break;
        }
        return r;
    }

    /// <summary>
    /// Working damage for the current hit.
    /// </summary>
    int damagemod = 0;
    /// <summary>
    /// Starts from the projectile's iWeaponDamage and scales it by that projectile's handicap
    /// factor, except against the asteroid types it is strong against: missiles and homing missiles
    /// deal full damage to stone and special, lasers to ice, plasma to fire and beams to diamond.
    /// Only asteroids and flying ships then take the damage. Example: 140 damage gives
    /// RoundToInt(140 × factor), or 140 on a matching type.
    /// </summary>
    void PlayerBulletHitEnemyItems(BSCollisionNSetup collidedObjectLink)
    {
        damagemod = collidedObjectLink.iWeaponDamage;

        // Slowing and orbit shots leave the damage unscaled.
        switch (collidedObjectLink.iProjectileType) //projectile type table
        {
            case TowerDefenceVariables.iMissileProjType: //missile
                switch (ThisAnimatedObjectLink.sTranName)
                {
                    case MyF.sAsteroidNthNm:
                        switch (iAsteroidType) //Astroid type damage mod table
                        {
                            case TowerDefenceVariables.iAsteroidStoneSmallID:
                                // Mathf.RoundToInt of an int leaves it unchanged, so these rows
                                // are full damage.
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iAsteroidStoneMidID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iAsteroidStoneBigID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iAsteroidFireSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidFireMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidFireBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidIceSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidIceMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidIceBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iSpecialAsteroidID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            default:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                        }
                        break;
                    // Against flying ships, missile and laser damage is scaled; plasma, beams and
                    // homing missiles deal full damage.
                    case MyF.sFlyingShipEnemyNm:
                        damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunMissileHandyCap);
                        break;
                    default:
                        break;
                }
                break;
            case TowerDefenceVariables.iLazerProjType: //lazer
                switch (ThisAnimatedObjectLink.sTranName)
                {
                    case MyF.sAsteroidNthNm:
                        switch (iAsteroidType) //Astroid type damage mod table
                        {
                            case TowerDefenceVariables.iAsteroidStoneSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunLazerHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidStoneMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunLazerHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidStoneBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunLazerHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidFireSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunLazerHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidFireMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunLazerHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidFireBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunLazerHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidIceSmallID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iAsteroidIceMidID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iAsteroidIceBigID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunLazerHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunLazerHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunLazerHandyCap);
                                break;
                            case TowerDefenceVariables.iSpecialAsteroidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunLazerHandyCap);
                                break;
                            default:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                        }
                        break;
                    case MyF.sFlyingShipEnemyNm:
                        damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunLazerHandyCap);
                        break;
                    default:
                        break;
                }
                break;
            case TowerDefenceVariables.iPlazmaBallProjType: //plazma
                switch (ThisAnimatedObjectLink.sTranName)
                {
                    case MyF.sAsteroidNthNm:
                        switch (iAsteroidType) //Astroid type damage mod table
                        {
                            case TowerDefenceVariables.iAsteroidStoneSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunPlazmaHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidStoneMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunPlazmaHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidStoneBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunPlazmaHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidFireSmallID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iAsteroidFireMidID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iAsteroidFireBigID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iAsteroidIceSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunPlazmaHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidIceMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunPlazmaHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidIceBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunPlazmaHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunPlazmaHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunPlazmaHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunPlazmaHandyCap);
                                break;
                            case TowerDefenceVariables.iSpecialAsteroidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunPlazmaHandyCap);
                                break;
                            default:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                        }
                        break;
                    case MyF.sFlyingShipEnemyNm:
                        damagemod = Mathf.RoundToInt(damagemod);
                        break;
                    default:
                        break;
                }
                break;
            case TowerDefenceVariables.iSlowerProjType:
                break;
            case TowerDefenceVariables.iOrbitProjType:
                break;
            case TowerDefenceVariables.iBeamProjType:
                switch (ThisAnimatedObjectLink.sTranName)
                {
                    case MyF.sAsteroidNthNm:
                        switch (iAsteroidType) //Astroid type damage mod table
                        {
                            case TowerDefenceVariables.iAsteroidStoneSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunBeemHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidStoneMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunBeemHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidStoneBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunBeemHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidFireSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunBeemHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidFireMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunBeemHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidFireBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunBeemHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidIceSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunBeemHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidIceMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunBeemHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidIceBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunBeemHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondSmallID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondMidID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondBigID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iSpecialAsteroidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunBeemHandyCap);
                                break;
                            default:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                        }
                        break;
                    case MyF.sFlyingShipEnemyNm:
                        damagemod = Mathf.RoundToInt(damagemod);
                        break;
                    default:
                        break;
                }
                break;
            case TowerDefenceVariables.iHomingProjType:
                switch (ThisAnimatedObjectLink.sTranName)
                {
                    case MyF.sAsteroidNthNm:
                        switch (iAsteroidType) //Astroid type damage mod table
                        {
                            case TowerDefenceVariables.iAsteroidStoneSmallID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iAsteroidStoneMidID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iAsteroidStoneBigID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            case TowerDefenceVariables.iAsteroidFireSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunHomingMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidFireMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunHomingMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidFireBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunHomingMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidIceSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunHomingMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidIceMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunHomingMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidIceBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunHomingMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondSmallID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunHomingMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondMidID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunHomingMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iAsteroidDiamondBigID:
                                damagemod = Mathf.RoundToInt(damagemod * TowerDefenceVariables.fSentryGunHomingMissileHandyCap);
                                break;
                            case TowerDefenceVariables.iSpecialAsteroidID:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                            default:
                                damagemod = Mathf.RoundToInt(damagemod);
                                break;
                        }
                        break;
                    case MyF.sFlyingShipEnemyNm:
                        damagemod = Mathf.RoundToInt(damagemod);
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }

        // Only asteroids and flying ships take the scaled damage.
        switch (ThisAnimatedObjectLink.sTranName)
        {
            case MyF.sAsteroidNthNm:
                DoHitAndDie(damagemod);
                break;
            case MyF.sFlyingShipEnemyNm:
                DoHitAndDie(damagemod);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Projectile kinds play their sound in play state, burst in their own colour and are removed.
    /// Mines explode unless the object hit is a planet; other items are untouched.
    /// </summary>
    void BulletDieOnHitEnemyItem()
    {
        switch (ThisAnimatedObjectLink.sTranName)
        {
            case MyF.sPlazmaBallNm:
                if (MyF.iGameState == MyF.iPlayState)
                {
                    RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aPlazmaShoot);
                }
                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterSmallBlueExplosionPool, 1, false, 2f);
                ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                break;
            case MyF.sLazerNm:
                if (MyF.iGameState == MyF.iPlayState)
                {
                    RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aLazerShoot);
                }
                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterSmallGreenExplosionPool, 1, false, 2f);
                ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                break;
            case MyF.sMissileNm:
                if (MyF.iGameState == MyF.iPlayState)
                {
                    RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aMissileShoot);
                }
                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterSmallRedExplosionPool, 1, false, 2f);
                ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                break;
            case MyF.sSlowerLazerNm:
                if (MyF.iGameState == MyF.iPlayState)
                {
                    RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aLazerShoot);
                }
                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterSmallPinkExplosionPool, 1, false, 2f);
                ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                break;
            case MyF.sOrbitLazerNm:
                if (MyF.iGameState == MyF.iPlayState)
                {
                    RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aLazerShoot);
                }
                RootLink.SceneManagerLink.CreateEffectAtPosition(tMyTran.position, RootLink.SceneManagerLink.lShatterSmallOrangeExplosionPool, 1, false, 2f);
                ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
                break;
            case MyF.sMineSatNm:
                if (sCollideTag == MyF.sPlanetTag)
                { }
                else
                {
                    MineExplode();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The position is copied before the mine is deactivated. The blast helper gets radius 10,
    /// force 50 and iMineExplodeDmg, and the camera effect fires at the same point.
    /// </summary>
    void MineExplode()
    {
        if (MyF.iGameState == MyF.iPlayState)
        {
            RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aItemBang);
            // The friend count drops, because the mine was a friendly item and is used up.
            RootLink.GuiButtonManagerLink.iFriendItemAmount--;
        }
        Vector3 antipos = tMyTran.position;
        RootLink.SceneManagerLink.CreateEffectAtPosition(antipos, RootLink.SceneManagerLink.lShatterBigRedExplosionPool, 1, false, 2f);
        ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
        MyF.AddExplosionForceManyBodiesNotChangingMassNDamage(antipos, 10f, 50f, TowerDefenceVariables.iMineExplodeDmg);//all that survived in the explosion
        RootLink.CameraMgrLink.reLink.Emit(RootLink.CameraMgrLink.cMyCam.ScreenToViewportPoint(RootLink.CameraMgrLink.cMyCam.WorldToScreenPoint(antipos)));
    }

    /// <summary>
    /// Robot impact damage by speed, skipped while bOnPlanetInAir is set: over 8 costs 100, over 6
    /// costs 50, over 3 costs 10, and 3 or less costs nothing. Speed 7 costs 50.
    /// </summary>
    void CallDamageDependantOnMagForRoBotMan(float mag)
    {
        if (!RootLink.SceneManagerLink.RocketManScriptLink.bOnPlanetInAir)
        {
            if (mag > 8f)
            {
                RootLink.SceneManagerLink.RocketManScriptLink.iHealth -= 100;
                RootLink.SceneManagerLink.CreateEffectAtPosition(RootLink.SceneManagerLink.RocketManScriptLink.tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
            }
            else if (mag > 6f)
            {
                RootLink.SceneManagerLink.RocketManScriptLink.iHealth -= 50;
                RootLink.SceneManagerLink.CreateEffectAtPosition(RootLink.SceneManagerLink.RocketManScriptLink.tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
            }
            else if (mag > 3f)
            {
                RootLink.SceneManagerLink.RocketManScriptLink.iHealth -= 10;
                RootLink.SceneManagerLink.CreateEffectAtPosition(RootLink.SceneManagerLink.RocketManScriptLink.tMyTran.position, RootLink.SceneManagerLink.lShatterBulletHit1ExplodePool, 1, false, 2f);
            }
        }
    }

    /// <summary>
    /// Plays the frames LoopAmt times, timegap seconds each, and stops when the pass count equals
    /// LoopAmt. LoopAmt is compared as a float, so only whole positive values end the loop. An
    /// empty array still counts one pass per frame.
    /// </summary>
    IEnumerator LoopSpriteArrayCounted(Sprite[] m_tArray, float timegap, float LoopAmt)
    {
        int iLoopCount = 0;
        while (true)
        {
            if (bHasSpriteAttatched)
            {
                if (m_tArray.Length > 0)
                {
                    for (int i = 0; i < m_tArray.Length; i++)
                    {
                        srMainBodyLink.sprite = m_tArray[i];
                        yield return new WaitForSeconds(timegap);
                    }
                }
                iLoopCount++;
                if (LoopAmt == iLoopCount)
                {
                    break;
                }
            }
            else
            {
                break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Cycles frames until stopped by StopAllCoroutines. With no frames or no renderer, it logs and
    /// retries every 5 seconds.
    /// </summary>
    IEnumerator LoopSpriteArrayinfinity(Sprite[] m_tArray, float timegap)
    {
        while (true)
        {
            if (bHasSpriteAttatched)
            {
                if (m_tArray.Length > 0)
                {
                    for (int i = 0; i < m_tArray.Length; i++)
                    {
                        srMainBodyLink.sprite = m_tArray[i];
                        yield return new WaitForSeconds(timegap);
                    }
                }
                else
                {
                    Debug.Log("NO SPrites in array!!");
                    yield return new WaitForSeconds(5);
                }
            }
            else
            {
                Debug.Log("NO Sprite renderer Link!!");
                yield return new WaitForSeconds(5);
            }
        }
    }

    /// <summary>
    /// Skips the assignment when the sprite is already set, and logs when the item has no renderer.
    /// </summary>
    public void setSprite(Sprite s)
    {
        if (bHasSpriteAttatched)
        {
            if (srMainBodyLink.sprite == s)
            { }
            else
            {
                srMainBodyLink.sprite = s;
            }
        }
        else
        {
            Debug.Log("NO Sprite renderer Link!!");
        }
    }

    /// <summary>
    /// Spawn loop for flying ships that runs while the game is in play state and ends the first
    /// time it is not. Type 0 drops a floor enemy every 5 s while fewer than 40 enemies exist. Type
    /// 1 has a 50% chance every 3 s to call an asteroid wave at the ship, sized by the wave count.
    /// </summary>
    IEnumerator DropEnemiesOverTime(int type)
    {
        while (true)
        {
            if (MyF.iGameState == MyF.iPlayState)
            {
                if (type == 0)
                {
                    yield return new WaitForSeconds(5f);

                    // The floor enemy is aimed toward the planet and spawned at the ship.
                    if (RootLink.SceneManagerLink.lEnemyPool.Count < 40 && ThisAnimatedObjectLink.sPlanetOn)
                    {
                        ShootFloorEnemy((ThisAnimatedObjectLink.sPlanetOn.tMyTran.position - tMyTran.position).normalized, tMyTran.position, 5);
                    }
                }
                else
                {
                    yield return new WaitForSeconds(3f);

                    if (Random.value < 0.5f)
                    {
                        if (RootLink.SceneManagerLink.lEnemyPool.Count < 40)
                        {
                            // Wave size by iWaveCount: under 20 gives 1, under 40 gives 3, under
                            // 60 gives 5, under 80 gives 7, under 100 gives 11, otherwise 13. Wave
                            // 45 gives 5.
                            if (RootLink.SceneManagerLink.iWaveCount < 20)
                            {
                                RootLink.SceneManagerLink.CallWaveGenPos(1, TowerDefenceVariables.iAsteroidStoneSmallID, tMyTran.position, 0, Random.Range(25000, 35000), 0, 1f);
                            }
                            else if (RootLink.SceneManagerLink.iWaveCount < 40)
                            {
                                RootLink.SceneManagerLink.CallWaveGenPos(3, TowerDefenceVariables.iAsteroidStoneSmallID, tMyTran.position, 0, Random.Range(25000, 35000), 0, 1f);
                            }
                            else if (RootLink.SceneManagerLink.iWaveCount < 60)
                            {
                                RootLink.SceneManagerLink.CallWaveGenPos(5, TowerDefenceVariables.iAsteroidStoneSmallID, tMyTran.position, 0, Random.Range(25000, 35000), 0, 1f);
                            }
                            else if (RootLink.SceneManagerLink.iWaveCount < 80)
                            {
                                RootLink.SceneManagerLink.CallWaveGenPos(7, TowerDefenceVariables.iAsteroidStoneSmallID, tMyTran.position, 0, Random.Range(25000, 35000), 0, 1f);
                            }
                            else if (RootLink.SceneManagerLink.iWaveCount < 100)
                            {
                                RootLink.SceneManagerLink.CallWaveGenPos(11, TowerDefenceVariables.iAsteroidStoneSmallID, tMyTran.position, 0, Random.Range(25000, 35000), 0, 1f);
                            }
                            else
                            {
                                RootLink.SceneManagerLink.CallWaveGenPos(13, TowerDefenceVariables.iAsteroidStoneSmallID, tMyTran.position, 0, Random.Range(25000, 35000), 0, 1f);
                            }
                        }
                    }
                }
            }
            else
            {
                break;
            }
        }
        yield return null;
    }

    /// <summary>
    /// Every 5 s while gravity is on, jumps 2 units toward the planet, records the new distance as
    /// the orbit distance, reverses orbit direction and turns orbiting on. It stops once the
    /// distance is at or under MyF.fMinOrbitDist. Example: a ship 12 units out goes to 10, then 8,
    /// and so on.
    /// </summary>
    IEnumerator JumpCloserToPlanetOverTime()
    {
        ThisAnimatedObjectLink.fStartGravityDist = 20;
        while (true)
        {
            if (ThisAnimatedObjectLink.bGravity)
            {
                if (ThisAnimatedObjectLink.fStartGravityDist > MyF.fMinOrbitDist)
                {
                    tMyTran.position += (ThisAnimatedObjectLink.sPlanetOn.tMyTran.position - tMyTran.position).normalized * 2f;
                    ThisAnimatedObjectLink.fStartGravityDist = Vector3.Distance(ThisAnimatedObjectLink.sPlanetOn.tMyTran.position, tMyTran.position);
                    ThisAnimatedObjectLink.bOrbitClockwize = !ThisAnimatedObjectLink.bOrbitClockwize;
                    ThisAnimatedObjectLink.bOrbit = true;
                }
                else
                {
                    ThisAnimatedObjectLink.fStartGravityDist = MyF.fMinOrbitDist;
                    break;
                }
            }
            yield return new WaitForSeconds(5f);
        }
        yield return null;
    }

    /// <summary>
    /// Same schedule, but it lowers the stored orbit distance by 2 each time without moving the
    /// transform: 20, 18, 16 and on down to the minimum.
    /// </summary>
    IEnumerator MoveCloserToPlanetOverTime()
    {
        ThisAnimatedObjectLink.fStartGravityDist = 20;
        while (true)
        {
            if (ThisAnimatedObjectLink.bGravity)
            {
                if (ThisAnimatedObjectLink.fStartGravityDist > MyF.fMinOrbitDist)
                {
                    ThisAnimatedObjectLink.fStartGravityDist -= 2f;
                }
                else
                {
                    ThisAnimatedObjectLink.fStartGravityDist = MyF.fMinOrbitDist;
                    break;
                }
            }
            yield return new WaitForSeconds(5f);
        }
        yield return null;
    }

    /// <summary>
    /// Tints and switches the light from health, refreshing every 2 to 2.5 seconds. The off call is
    /// followed in the same frame by the next on at the top of the loop. Ends if the item has no
    /// light.
    /// </summary>
    IEnumerator BlinkLightOverTime()
    {
        while (true)
        {
            if (bHasLightAttatched)
            {
                SetSpotlightColorOnHealth();
                gSpotLight.SetActive(true);
                yield return new WaitForSeconds(2f + (Random.value * 0.5f));

                gSpotLight.SetActive(false);
            }
            else
            {
                break;
            }
        }
        yield return null;
    }

    /// <summary>
    /// Steps through the twinkle frames with random holds of 0 to 1 second, flashing the light
    /// during frame index 1. Ends if the array is empty or the renderer or light is missing.
    /// </summary>
    IEnumerator LoopSpriteArrayAndBlink(Sprite[] m_tArray)
    {
        while (true)
        {
            if (bHasSpriteAttatched && bHasLightAttatched)
            {
                if (m_tArray.Length > 0)
                {
                    for (int i = 0; i < m_tArray.Length; i++)
                    {
                        srMainBodyLink.sprite = m_tArray[i];
                        if (i == 1)
                        {
                            gSpotLight.SetActive(true);
                            yield return new WaitForSeconds(Random.value);

                            gSpotLight.SetActive(false);
                        }
                        else
                        {
                            yield return new WaitForSeconds(Random.value);
                        }

                    }
                }
                else
                {
                    break;
                }
            }
            else
            {
                break;
            }
        }
        yield return null;
    }

    /// <summary>
    /// Spacing passed to MyF.GetPetPosition when placing children around the parent.
    /// </summary>
    const float fLargeSegmentSpacingSize = 0.3f;
    const float fSmallSegmentSpacingSize = 0.2f;
    const float fVerySmallSegmentSpacingSize = 0.1f;
    /// <summary>
    /// Throws off two tiny asteroids of health 1, coloured like the parent's family. They are
    /// bumped along the parent's velocity turned by −30 to 29 degrees, and nearby bodies within 5
    /// units are pushed; the parent stays in play.
    /// </summary>
    void CreateSomeTinyAsteroids()
    {
        Vector3 vStartPos = Vector3.zero;
        Vector3 vNewPet = Vector3.zero;

        int iCreateCount = 0;
        int iNewType = 0;
        int iNewHealth = 0;

        vStartPos = tMyTran.position;
        vNewPet = vStartPos;

        iNewType = TowerDefenceVariables.iTinyAsteroidID;
        iNewHealth = 1;
        iCreateCount = 2;

        // Primes MyF's no-duplicate random source with 0 and 3; each child then takes a value from
        // MyF.GetRandomNoDups for its placement.
        MyF.PrimeRandomNoDups(0, 3);
        for (int i = 0; i < iCreateCount; i++)
        {
            // The previous child position is passed back in, along with the parent's start
            // position.
            vNewPet = MyF.GetPetPosition(vStartPos, fLargeSegmentSpacingSize, vNewPet, MyF.GetRandomNoDups());

            GameObject gObj = RootLink.PoolingMangerLink.GetDeactiveItemListN(RootLink.SceneManagerLink.lAsteroidNOrbPool);
            if (gObj)
            {
                BSCollisionNSetup mypro = gObj.GetComponent<BSCollisionNSetup>();
                if (mypro)
                {
                    if (iAsteroidType == TowerDefenceVariables.iAsteroidStoneSmallID || iAsteroidType == TowerDefenceVariables.iAsteroidStoneMidID || iAsteroidType == TowerDefenceVariables.iAsteroidStoneBigID)
                    {
                        mypro.setSprite(RootLink.SceneManagerLink.sRockAsteroid);
                        mypro.pscMySmoke.color = (MyF.gGreenSmokeGradient);
                    }
                    if (iAsteroidType == TowerDefenceVariables.iAsteroidIceSmallID || iAsteroidType == TowerDefenceVariables.iAsteroidIceMidID || iAsteroidType == TowerDefenceVariables.iAsteroidIceBigID)
                    {
                        mypro.setSprite(RootLink.SceneManagerLink.sIceAsteroid);
                        mypro.pscMySmoke.color = (MyF.gWhiteSmokeGradient);
                    }
                    if (iAsteroidType == TowerDefenceVariables.iAsteroidFireSmallID || iAsteroidType == TowerDefenceVariables.iAsteroidFireMidID || iAsteroidType == TowerDefenceVariables.iAsteroidFireBigID)
                    {
                        mypro.setSprite(RootLink.SceneManagerLink.sFireAsteroid);
                        mypro.pscMySmoke.color = (MyF.gRedSmokeGradient);
                    }
                    if (iAsteroidType == TowerDefenceVariables.iAsteroidDiamondSmallID || iAsteroidType == TowerDefenceVariables.iAsteroidDiamondMidID || iAsteroidType == TowerDefenceVariables.iAsteroidDiamondBigID)
                    {
                        mypro.setSprite(RootLink.SceneManagerLink.sDiamondAsteroid);
                        mypro.pscMySmoke.color = (MyF.gBlueSmokeGradient);
                    }

                    // Debris from the special asteroid takes a random family: above 0.7 rock
                    // (30%), 0.5 to 0.7 ice (20%), 0.3 to 0.5 fire (20%), below 0.3 diamond (30%).
                    if (iAsteroidType == TowerDefenceVariables.iSpecialAsteroidID)
                    {
                        float r = Random.value;
                        if (r > 0.7f)
                        {
                            mypro.setSprite(RootLink.SceneManagerLink.sRockAsteroid);
                            mypro.pscMySmoke.color = (MyF.gGreenSmokeGradient);
                        }
                        else if (r >= 0.5f)
                        {
                            mypro.setSprite(RootLink.SceneManagerLink.sIceAsteroid);
                            mypro.pscMySmoke.color = (MyF.gWhiteSmokeGradient);
                        }
                        else if (r >= 0.3f)
                        {
                            mypro.setSprite(RootLink.SceneManagerLink.sFireAsteroid);
                            mypro.pscMySmoke.color = (MyF.gRedSmokeGradient);
                        }
                        else
                        {
                            mypro.setSprite(RootLink.SceneManagerLink.sDiamondAsteroid);
                            mypro.pscMySmoke.color = (MyF.gBlueSmokeGradient);
                        }
                    }
                    
                    // Type and health are set before SetAliveNPos, so the tiny type keeps the
                    // child out of lEnemyPool, and before ItemSetupOnCreate, so that call applies
                    // the tiny scale, layer and mass.
                    mypro.iAsteroidType = iNewType;
                    mypro.iStartHealth = iNewHealth;

                    Vector3 newVector = Vector3.zero;
                    newVector.z = Random.Range(-30, 30);
                    // The bump direction is the parent's velocity turned by a random whole angle
                    // of −30 to 29 degrees.
                    RootLink.SceneManagerLink.SetupPlannedBump(ref mypro.ThisAnimatedObjectLink, ((Quaternion.Euler(newVector)) * (Vector3)ThisAnimatedObjectLink.rMyRig2D.velocity).normalized, TowerDefenceVariables.fSmallBumpForce);
                    mypro.SetAliveNPos(vNewPet);
                    mypro.ItemSetupOnCreate();
                }
            }
        }
        MyF.AddExplosionForceManyBodiesNotChangingMass(tMyTran.position, 5f, TowerDefenceVariables.fBigExplodeForce);//all that survived in the explosion
    }

    /// <summary>
    /// Replaces this asteroid with 2 or 3 children (2 once 50 or more orbs exist) of the type one
    /// ID below, each at half the parent's start health. The children are bumped, nearby bodies are
    /// pushed and the parent is removed. Example: iStartHealth 100 gives children of 50.
    /// </summary>
    void DivideBigAsteroid()
    {
        Vector3 vStartPos = Vector3.zero;
        Vector3 vNewPet = Vector3.zero;

        int iCreateCount = 0;
        int iNewType = 0;
        int iNewHealth = 0;

        vStartPos = tMyTran.position;
        vNewPet = vStartPos;

        // The child type is the ID one below the parent's.
        iNewType = (iAsteroidType - 1);
        iNewHealth = Mathf.RoundToInt(iStartHealth * 0.5f);

        if (RootLink.AnimateSpaceItems.m_lOrbs.Count < 50)
        {
            // Integer Random.Range excludes its top, so this gives 2 or 3.
            iCreateCount = Random.Range(2, 4);
        }
        else
        {
            iCreateCount = 2;
        }

        MyF.PrimeRandomNoDups(0, 3);
        for (int i = 0; i < iCreateCount; i++)
        {
            vNewPet = MyF.GetPetPosition(vStartPos, fLargeSegmentSpacingSize, vNewPet, MyF.GetRandomNoDups());

            GameObject gObj = RootLink.PoolingMangerLink.GetDeactiveItemListN(RootLink.SceneManagerLink.lAsteroidNOrbPool);
            if (gObj)
            {
                BSCollisionNSetup mypro = gObj.GetComponent<BSCollisionNSetup>();
                if (mypro)
                {
                    if (iAsteroidType == TowerDefenceVariables.iSpecialAsteroidID)
                    {
                        // The special asteroid instead splits into random big asteroids of the
                        // four families; Random.Range(1, 5) yields 1 to 4.
                        switch (Random.Range(1, 5))
                        {
                            case 1:
                                mypro.iAsteroidType = TowerDefenceVariables.iAsteroidStoneBigID;
                                break;
                            case 2:
                                mypro.iAsteroidType = TowerDefenceVariables.iAsteroidIceBigID;
                                break;
                            case 3:
                                mypro.iAsteroidType = TowerDefenceVariables.iAsteroidFireBigID;
                                break;
                            case 4:
                                mypro.iAsteroidType = TowerDefenceVariables.iAsteroidDiamondBigID;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        mypro.iAsteroidType = iNewType;
                    }
                    // ItemSetupOnCreate copies this start health into iItemHealth for asteroids.
                    mypro.iStartHealth = iNewHealth;

                    Vector3 newVector = Vector3.zero;
                    newVector.z = Random.Range(-30, 30);
                    RootLink.SceneManagerLink.SetupPlannedBump(ref mypro.ThisAnimatedObjectLink, ((Quaternion.Euler(newVector)) * (Vector3)ThisAnimatedObjectLink.rMyRig2D.velocity).normalized, TowerDefenceVariables.fBigBumpForce);
                    mypro.SetAliveNPos(vNewPet);
                    mypro.ItemSetupOnCreate();
                }
            }
        }
        MyF.AddExplosionForceManyBodiesNotChangingMass(tMyTran.position, 5f, TowerDefenceVariables.fBigExplodeForce);//all that survived in the explosion
        if (MyF.iGameState == MyF.iPlayState)
        {
            RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aItemBang);
        }
        // The parent is removed only after its children spawn, so its position and velocity are
        // still valid while they are read.
        ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
    }

    /// <summary>
    /// Breaks this asteroid into 2 or 3 pieces of health 1. A dying small asteroid gives tiny
    /// pieces spaced 0.2 apart; with bisVeryTiny true (the tiny-asteroid timer in Update), the
    /// pieces are very tiny and spaced 0.1 apart. Colours follow the parent, and a tiny parent's
    /// pieces get a random family.
    /// </summary>
    void DivideAsteroidToVerySmall(bool bisVeryTiny)
    {
        Vector3 vStartPos = Vector3.zero;
        Vector3 vNewPet = Vector3.zero;

        int iCreateCount = 0;
        vStartPos = tMyTran.position;
        vNewPet = vStartPos;

        if (RootLink.AnimateSpaceItems.m_lOrbs.Count < 50)
        {
            iCreateCount = Random.Range(2, 4);
        }
        else
        {
            iCreateCount = 2;
        }

        MyF.PrimeRandomNoDups(0, 3);
        for (int i = 0; i < iCreateCount; i++)
        {
            if (bisVeryTiny)
            {
                vNewPet = MyF.GetPetPosition(vStartPos, fVerySmallSegmentSpacingSize, vNewPet, MyF.GetRandomNoDups());
            }
            else
            {
                vNewPet = MyF.GetPetPosition(vStartPos, fSmallSegmentSpacingSize, vNewPet, MyF.GetRandomNoDups());
            }

            GameObject gObj = RootLink.PoolingMangerLink.GetDeactiveItemListN(RootLink.SceneManagerLink.lAsteroidNOrbPool);
            if (gObj)
            {
                BSCollisionNSetup mypro = gObj.GetComponent<BSCollisionNSetup>();
                if (mypro)
                {
                    switch (iAsteroidType)
                    {
                        case TowerDefenceVariables.iAsteroidStoneSmallID:
                            mypro.setSprite(RootLink.SceneManagerLink.sRockAsteroid);
                            mypro.pscMySmoke.color = (MyF.gGreenSmokeGradient);
                            break;
                        case TowerDefenceVariables.iAsteroidIceSmallID:
                            mypro.setSprite(RootLink.SceneManagerLink.sIceAsteroid);
                            mypro.pscMySmoke.color = (MyF.gWhiteSmokeGradient);
                            break;
                        case TowerDefenceVariables.iAsteroidFireSmallID:
                            mypro.setSprite(RootLink.SceneManagerLink.sFireAsteroid);
                            mypro.pscMySmoke.color = (MyF.gRedSmokeGradient);
                            break;
                        case TowerDefenceVariables.iAsteroidDiamondSmallID:
                            mypro.setSprite(RootLink.SceneManagerLink.sDiamondAsteroid);
                            mypro.pscMySmoke.color = (MyF.gBlueSmokeGradient);
                            break;
                        case TowerDefenceVariables.iTinyAsteroidID:
                            float r = Random.value;
                            if (r > 0.7f)
                            {
                                mypro.setSprite(RootLink.SceneManagerLink.sRockAsteroid);
                                mypro.pscMySmoke.color = (MyF.gGreenSmokeGradient);
                            }
                            else if (r >= 0.5f)
                            {
                                mypro.setSprite(RootLink.SceneManagerLink.sIceAsteroid);
                                mypro.pscMySmoke.color = (MyF.gWhiteSmokeGradient);
                            }
                            else if (r >= 0.3f)
                            {
                                mypro.setSprite(RootLink.SceneManagerLink.sFireAsteroid);
                                mypro.pscMySmoke.color = (MyF.gRedSmokeGradient);
                            }
                            else
                            {
                                mypro.setSprite(RootLink.SceneManagerLink.sDiamondAsteroid);
                                mypro.pscMySmoke.color = (MyF.gBlueSmokeGradient);
                            }
                            break;
                        default:
                            // Any other parent type gives rock pieces with the smoke colour
                            // unchanged.
                            mypro.setSprite(RootLink.SceneManagerLink.sRockAsteroid);
                            break;
                    }
                    mypro.iStartHealth = 1;
                    // The type is set before SetAliveNPos and ItemSetupOnCreate, for the same
                    // reasons as in CreateSomeTinyAsteroids.
                    if (bisVeryTiny)
                    {
                        mypro.iAsteroidType = TowerDefenceVariables.iVeryTinyAsteroidID;
                    }
                    else
                    {
                        mypro.iAsteroidType = TowerDefenceVariables.iTinyAsteroidID;
                    }

                    Vector3 newVector = Vector3.zero;
                    newVector.z = Random.Range(-30, 30);
                    RootLink.SceneManagerLink.SetupPlannedBump(ref mypro.ThisAnimatedObjectLink, ((Quaternion.Euler(newVector)) * (Vector3)ThisAnimatedObjectLink.rMyRig2D.velocity).normalized, TowerDefenceVariables.fSmallBumpForce);
                    mypro.SetAliveNPos(vNewPet);
                    mypro.ItemSetupOnCreate();
                }
            }
        }
        MyF.AddExplosionForceManyBodiesNotChangingMass(tMyTran.position, 5f, TowerDefenceVariables.fSmallExplodeForce);//all that survived in the explosion
        if (MyF.iGameState == MyF.iPlayState)
        {
            // Very tiny splits make no sound.
            if (!bisVeryTiny)
            {
                RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aItemBang);
            }
        }
        ThisAnimatedObjectLink.DoDeactivateAnimatedObjectItem();
    }

    /// <summary>
    /// Chooses drops from the asteroid's scale, rounded to two decimals to absorb float error
    /// (1.499 becomes 1.5). Scales 0.5 and 1 roll for iron, 1.5 and 2 for iron and gold, and 4 for
    /// iron, gold and diamond; other scales only log. Each roll is independent.
    /// </summary>
    void CreatePickUpItem()
    {
        Vector3 antipos = tMyTran.position;
        float scale = (float)System.Math.Round(tMyTran.localScale.x, 2);

        if (scale == 0.5f)
        {
            RandomGenPickup(RootLink.SceneManagerLink.lIronBarPool, antipos);
        }
        else if (scale == 1)
        {
            RandomGenPickup(RootLink.SceneManagerLink.lIronBarPool, antipos);
        }
        else if (scale == 1.5f)
        {
            RandomGenPickup(RootLink.SceneManagerLink.lIronBarPool, antipos);
            RandomGenPickup(RootLink.SceneManagerLink.lGoldBarPool, antipos);
        }
        else if(scale == 2)
        {
            RandomGenPickup(RootLink.SceneManagerLink.lIronBarPool, antipos);
            RandomGenPickup(RootLink.SceneManagerLink.lGoldBarPool, antipos);
        }
        else if(scale == 4)
        {
            RandomGenPickup(RootLink.SceneManagerLink.lIronBarPool, antipos);
            RandomGenPickup(RootLink.SceneManagerLink.lGoldBarPool, antipos);
            RandomGenPickup(RootLink.SceneManagerLink.lDiamondBarPool, antipos);
        }
        else
        {
            Debug.Log("no size set:" + scale.ToString());
        }
    }

    /// <summary>
    /// Drops one pooled pickup at pos with probability fPickupPercentageOfHappening. Nothing
    /// happens when the roll fails or the pool has no free item.
    /// </summary>
    void RandomGenPickup(List<GameObject> go, Vector3 pos)
    {
        if (Random.value < TowerDefenceVariables.fPickupPercentageOfHappening)
        {
            GameObject gObj = RootLink.PoolingMangerLink.GetDeactiveItemListN(go);
            if (gObj)
            {
                BSCollisionNSetup mypro = gObj.GetComponent<BSCollisionNSetup>();
                mypro.SetAliveNPos(pos);
            }
        }
    }

    /// <summary>
    /// Distance to the planet last measured by aOnDrawGizmos for an asteroid.
    /// </summary>
    public float fDistanceFromPlanet;
    /// <summary>
    /// Editor drawing aid that reruns Awake to cache parts. It draws the gravity and atmosphere
    /// spheres for planets; for orbs it draws the shooting radius, plus the velocity ray and a line
    /// to the planet for asteroids and the orbit radius for satellites and mines.
    /// </summary>
    private void aOnDrawGizmos()
    {
        Awake();
        if (ThisAnimatedObjectLink == null)
        {
            ThisAnimatedObjectLink = transform.GetComponent<AnimatedObject>();
        }
        if (sTagSet == MyF.sPlanetTag)
        {
            Gizmos.color = Color.green;
            Gizmos.DrawWireSphere(tMyTran.position, ThisAnimatedObjectLink.fGravityDistance);
            Gizmos.DrawWireSphere(tMyTran.position, ThisAnimatedObjectLink.fAtmosphereDistance);
        }

        if (sTagSet == MyF.sOrbTag)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(tMyTran.position, fShootingDistance);
            if (ThisAnimatedObjectLink.sTranName == MyF.sAsteroidNthNm)
            {
                if ((ThisAnimatedObjectLink.rMyRig2D == null))
                {
                    ThisAnimatedObjectLink.rMyRig2D = GetComponent<Rigidbody2D>();
                }
                if (ThisAnimatedObjectLink.rMyRig2D && ThisAnimatedObjectLink.sPlanetOn)
                {
                    Gizmos.color = Color.yellow;
                    Gizmos.DrawRay(tMyTran.position, ThisAnimatedObjectLink.rMyRig2D.velocity);
                    Gizmos.DrawLine(tMyTran.position, ThisAnimatedObjectLink.sPlanetOn.transform.position);
                    fDistanceFromPlanet = Vector3.Distance(transform.position, ThisAnimatedObjectLink.sPlanetOn.transform.position);
                }
            }
            if (ThisAnimatedObjectLink.sTranName == MyF.sSatComNm)
            {
                Gizmos.color = Color.cyan;
                if (ThisAnimatedObjectLink.sPlanetOn && ThisAnimatedObjectLink.fStartGravityDist > 0)
                {
                    Gizmos.DrawWireSphere(ThisAnimatedObjectLink.sPlanetOn.tMyTran.position, ThisAnimatedObjectLink.fStartGravityDist);
                }
            }
            if (ThisAnimatedObjectLink.sTranName == MyF.sMineSatNm)
            {
                Gizmos.color = Color.blue;
                if (ThisAnimatedObjectLink.sPlanetOn && ThisAnimatedObjectLink.fStartGravityDist > 0)
                {
                    Gizmos.DrawWireSphere(ThisAnimatedObjectLink.sPlanetOn.tMyTran.position, ThisAnimatedObjectLink.fStartGravityDist);
                }
            }
            if (ThisAnimatedObjectLink.sTranName == MyF.sSentrySatNm)
            {
                Gizmos.color = Color.cyan;
                if (ThisAnimatedObjectLink.sPlanetOn && ThisAnimatedObjectLink.fStartGravityDist > 0)
                {
                    Gizmos.DrawWireSphere(ThisAnimatedObjectLink.sPlanetOn.tMyTran.position, ThisAnimatedObjectLink.fStartGravityDist);
                }
            }
        }
    }
}
