/*
 * Drives a two-wheeled physics vehicle built from a chassis body, two WheelJoint2D wheels and a
 * jointed driver. Keyboard input in aUpdate picks a control mode. The button methods then ramp the
 * signed powers m_fPowerF and m_fPowerB one step per call, and SetPower writes them into the wheel
 * joint motors. The step sizes, power caps and wheel friction come from the selected gear.
 * SetGearOnMagnitude picks that gear from chassis speed every update, and ChangeGear loads it from
 * per-gear tables filled by Default or TurnOnPhysics. Awake must run first to find the joints and
 * bodies, and PlayerCrash later loosens the driver's joints and detaches the front wheel.
 */
using UnityEngine;

public class BikeBrain : MonoBehaviour
{
    /// <summary>
    /// Root's first child; Awake overwrites any inspector value with it and reads the chassis body,
    /// the head joint and Rigidbodies from it.
    /// </summary>
    public Transform tMyTran;

    public Rigidbody2D ChassisRigBody;

    /// <summary>
    /// Every Rigidbody2D under the root's second child; the setups and PlayerCrash adjust these as
    /// the driver's body parts.
    /// </summary>
    private Rigidbody2D[] DriverParts;

    /// <summary>
    /// Rigidbody2D components on tMyTran and its children, including the chassis itself; the setups
    /// find the wheels and FrSus in it by exact GameObject name.
    /// </summary>
    private Rigidbody2D[] Rigidbodies;

    public FixedJoint2D fjDriverHead;

    public WheelJoint2D FrontWheel;

    public WheelJoint2D BackWheel;

    public CircleCollider2D FrontWheelCC;

    public Transform tFrontWheelTran;

    public CircleCollider2D BackWheelCC;

    public Transform tBackWheelTran;

    /// <summary>
    /// Copies of the wheel joints' motor settings taken in Awake; JointMotor2D is a struct, so
    /// SetPower builds each write from these copies rather than from the joint's current motor.
    /// </summary>
    private JointMotor2D FrontEngine;

    private JointMotor2D BackEngine;

    /// <summary>
    /// Signed motor speed targets for the front and back wheel; a value of exactly zero makes the
    /// throttle and reverse buttons seed it from the wheel's current joint speed.
    /// </summary>
    public float m_fPowerF;

    public float m_fPowerB;

    /// <summary>
    /// Selects which motors SetPower drives: 0 front, 1 back, 2 both; any other value makes
    /// SetPower do nothing.
    /// </summary>
    private int iDriveState = 2;

    /// <summary>
    /// Gear currently loaded by ChangeGear; 0 matches no gear, so the first ChangeGear call with 1
    /// to 5 always loads that gear's values.
    /// </summary>
    public int iGearSelected;

    /// <summary>
    /// Control mode set by aUpdate: 0 throttle, 1 reverse, 2 brake, 3 idle.
    /// </summary>
    private int iControl = 3;

    /// <summary>
    /// Active step sizes and power cap copied in by ChangeGear; all are 0 until a gear has been
    /// loaded.
    /// </summary>
    private int iAccelerationPower;

    private int iDecelerationPower;

    private int iMaxPower;

    /// <summary>
    /// Fixed step by which DecreasePower moves a power toward zero when isHandBreak is true, as
    /// BreakButton uses it.
    /// </summary>
    private const int iHandBreak = 5;

    /// <summary>
    /// Per-gear friction, FW for the front wheel collider and BW for the back; Default and
    /// TurnOnPhysics give every gear the same pair.
    /// </summary>
    private float fFrictionG1FW;

    private float fFrictionG2FW;

    private float fFrictionG3FW;

    private float fFrictionG4FW;

    private float fFrictionG5FW;

    private float fFrictionG1BW;

    private float fFrictionG2BW;

    private float fFrictionG3BW;

    private float fFrictionG4BW;

    private float fFrictionG5BW;

    /// <summary>
    /// Chassis speed thresholds passed to MyF.ElseIfNStage by SetGearOnMagnitude; the setups fill
    /// them from 0.3 to 1.5 in steps of 0.3.
    /// </summary>
    private float iVG1;

    private float iVG2;

    private float iVG3;

    private float iVG4;

    private float iVG5;

    /// <summary>
    /// Per-gear power caps; SetGearOnPower also uses them as thresholds on the back power.
    /// </summary>
    private int MaxPowerG1;

    private int MaxPowerG2;

    private int MaxPowerG3;

    private int MaxPowerG4;

    private int MaxPowerG5;

    /// <summary>
    /// Per-gear ramp step used by IncreasePower; the vehicle variants in TurnOnPhysics differ
    /// mostly here.
    /// </summary>
    private int accelerationSpeedG1;

    private int accelerationSpeedG2;

    private int accelerationSpeedG3;

    private int accelerationSpeedG4;

    private int accelerationSpeedG5;

    /// <summary>
    /// Per-gear step used by DecreasePower without handbrake; every setup sets all five to 100.
    /// </summary>
    private int decelerationSpeedG1;

    private int decelerationSpeedG2;

    private int decelerationSpeedG3;

    private int decelerationSpeedG4;

    private int decelerationSpeedG5;

    /// <summary>
    /// Half the front wheel collider's world-space height, taken once in Awake.
    /// </summary>
    public float distToGround;

    /// <summary>
    /// Reused holder for the head anchor computed in MoveFloatWithAccelerometer.
    /// </summary>
    private Vector2 temp;

    /// <summary>
    /// When true, MoveFloatWithAccelerometer leaves the head anchor wherever it last was.
    /// </summary>
    public bool bToggleHeadAMovement;

    /// <summary>
    /// Becomes true on the first MoveFloatWithAccelerometer call, once the head's resting anchor x
    /// is stored in fHeadStartXAnchor.
    /// </summary>
    private bool bGotSrtXAnchor;

    private float fHeadStartXAnchor;

    /// <summary>
    /// Head anchor shift per unit of sideways acceleration. The formula divides this by 100 and
    /// multiplies the reading by 100, so a reading of 0.5 moves the anchor by 0.15.
    /// </summary>
    private float fHeadMoveAmount = 0.3f;

    /// <summary>
    /// Base tilt force, multiplied by Time.fixedDeltaTime; with a 0.02 step each push has magnitude
    /// 900.
    /// </summary>
    private float fAccelerometerForce = 45000f;

    /// <summary>
    /// Tilt reading used by MoveWithAccelerometer after the optional flat remap.
    /// </summary>
    private float tempY;

    /// <summary>
    /// Holds the last suspension built by SetupWheelJointNew.
    /// </summary>
    private JointSuspension2D js2d;

    /// <summary>
    /// Absolute value of m_fPowerB, as SetGearOnPower classifies it.
    /// </summary>
    private float fPowerHolding;

    /// <summary>
    /// Gravity scale TurnOnPhysics gives the chassis; fGravityScaleWheel is the one it gives both
    /// wheels.
    /// </summary>
    private const float fGravityScale = 0.3f;

    private const float fGravityScaleWheel = 0.2f;

    private const int iBikePeddle = 100;

    /// <summary>
    /// Front and back wheel friction used for every gear.
    /// </summary>
    private const float fBikeFrictionFW = 1.2f;

    private const float fBikeFrictionBW = 2f;

    /// <summary>
    /// Wires the vehicle from the hierarchy. The root's first child is the chassis and its second
    /// holds the driver parts. The WheelJoint2D components found under the root are taken in search
    /// order as front and then back, so at least two must exist. Each wheel's collider and
    /// transform come from the joint's connected body, not from the joint's own object.
    /// </summary>
    private void Awake()
    {
        this.tMyTran = base.transform.GetChild(0);
        this.fjDriverHead = this.tMyTran.GetComponent<FixedJoint2D>();
        // A missing head joint is only logged here; Default, TurnOnPhysics and
        // MoveFloatWithAccelerometer then need it, and only PlayerCrash tests it for null.
        if (!this.fjDriverHead)
        {
            Debug.Log("no head fj");
        }
        // Driver parts come from the root's second child, a different subtree from tMyTran, so
        // they are not in Rigidbodies.
        this.DriverParts = base.transform.GetChild(1).GetComponentsInChildren<Rigidbody2D>();
        WheelJoint2D[] componentsInChildren = base.GetComponentsInChildren<WheelJoint2D>();
        this.FrontWheel = componentsInChildren[0];
        this.BackWheel = componentsInChildren[1];
        // Motor structs are copied once here, and SetPower writes new values based on these
        // copies.
        this.FrontEngine = this.FrontWheel.motor;
        this.BackEngine = this.BackWheel.motor;
        this.ChassisRigBody = this.tMyTran.GetComponent<Rigidbody2D>();
        this.Rigidbodies = this.tMyTran.GetComponentsInChildren<Rigidbody2D>();
        this.FrontWheelCC = this.FrontWheel.connectedBody.gameObject.GetComponent<CircleCollider2D>();
        this.tFrontWheelTran = this.FrontWheelCC.transform;
        this.BackWheelCC = this.BackWheel.connectedBody.gameObject.GetComponent<CircleCollider2D>();
        this.tBackWheelTran = this.BackWheelCC.transform;
        // Bounds extents are half the collider's world-space size, so this is half the wheel's
        // height.
        this.distToGround = this.FrontWheelCC.bounds.extents.y;
    }

    /// <summary>
    /// Applies the baseline masses, gear tables, suspension and friction through Default.
    /// </summary>
    private void aStart()
    {
        this.Default();
    }

    /// <summary>
    /// Per-frame input step. The gear is picked from speed first, so the button methods use the
    /// current limits. Right arrow wins over Down, and Down over Up; any other key held sets mode
    /// 3. Switching mode first calls ResetButtons, which zeroes both powers and turns the motors
    /// off, so each new mode starts from the wheels' current speed.
    /// </summary>
    private void aUpdate()
    {
        this.SetGearOnMagnitude();
        if (Input.anyKey)
        {
            if (Input.GetKey(KeyCode.RightArrow))
            {
                if (this.iControl != 2)
                {
                    this.ResetButtons();
                    this.iControl = 2;
                }
            }
            else if (Input.GetKey(KeyCode.DownArrow))
            {
                if (this.iControl != 1)
                {
                    this.ResetButtons();
                    this.iControl = 1;
                }
            }
            else if (Input.GetKey(KeyCode.UpArrow))
            {
                if (this.iControl != 0)
                {
                    this.ResetButtons();
                    this.iControl = 0;
                }
            }
            else if (this.iControl != 3)
            {
                this.iControl = 3;
            }
            // The chosen mode's action runs every frame a key is held, so the powers ramp by one
            // step per frame.
            switch (this.iControl)
            {
                case 0:
                    this.ThrottleButton();
                    break;
                case 1:
                    this.ReverseButton();
                    break;
                case 2:
                    this.BreakButton();
                    break;
                case 3:
                    this.ResetButtons();
                    break;
            }
        }
        else
        {
            // With no key held, the code returns to idle and stops the motors every frame.
            if (this.iControl != 3)
            {
                this.iControl = 3;
            }
            this.ResetButtons();
        }
    }

    /// <summary>
    /// Leaves the active limits and friction at gear 1 values when the component is disabled; if
    /// gear 1 is already selected, ChangeGear does nothing.
    /// </summary>
    private void OnDisable()
    {
        this.ChangeGear(1);
    }

    /// <summary>
    /// Tilts the driver's head by shifting the x of the head joint's anchor from its starting value
    /// by fHeadMoveAmount times the sideways acceleration, keeping y. Example: a start of 0.1 and a
    /// reading of -0.4 give 0.1 + 0.3 × -0.4 = -0.02.
    /// </summary>
    public void MoveFloatWithAccelerometer()
    {
        // The resting x is read only on the first call, so later calls offset from it rather than
        // from the already moved anchor.
        if (!this.bGotSrtXAnchor)
        {
            this.fHeadStartXAnchor = this.fjDriverHead.anchor.x;
            this.bGotSrtXAnchor = !this.bGotSrtXAnchor;
        }
        if (!this.bToggleHeadAMovement)
        {
            this.temp.Set(this.fHeadMoveAmount / 100f * (Input.acceleration.x * 100f) + this.fHeadStartXAnchor, this.fjDriverHead.anchor.y);
            // The anchor is assigned only when the new value differs from the current one.
            if (this.fjDriverHead.anchor != this.temp)
            {
                this.fjDriverHead.anchor = this.temp;
            }
        }
    }

    /// <summary>
    /// Pushes the front wheel's body along the chassis up axis from the sideways acceleration
    /// reading: positive readings push along -up and negative ones along +up. Nothing happens
    /// inside the dead zone. Each direction is skipped when MyF.IsFloatInMinMax returns true for
    /// the chassis z angle, with bounds 180 and 360 for positive readings and 30 and 330 for
    /// negative ones.
    /// </summary>
    public void MoveWithAccelerometer(float fDeadZoneSize, bool m_bFlat)
    {
        this.tempY = Input.acceleration.x;
        // Flat mode remaps the reading by (x + 0.5) × 2: -0.5 becomes 0, 0 becomes 1 and 0.25
        // becomes 1.5, so the neutral point moves to a raw reading of -0.5.
        if (m_bFlat)
        {
            this.tempY = (this.tempY + 0.5f) * 2f;
        }
        // With a dead zone of 0.2, readings of 0.15 and -0.2 do nothing, while 0.25 pushes.
        if (this.tempY > fDeadZoneSize || this.tempY < -fDeadZoneSize)
        {
            if (this.tempY > 0f)
            {
                // Unity reports eulerAngles.z in the range 0 to 360, so the bounds apply to the
                // chassis's current rotation.
                if (!MyF.IsFloatInMinMax(this.tMyTran.eulerAngles.z, 180, 360))
                {
                    this.FrontWheel.connectedBody.AddForce(-this.ChassisRigBody.transform.up * this.fAccelerometerForce * Time.fixedDeltaTime);
                }
            }
            else if (!MyF.IsFloatInMinMax(this.tMyTran.eulerAngles.z, 30, 330))
            {
                this.FrontWheel.connectedBody.AddForce(this.ChassisRigBody.transform.up * this.fAccelerometerForce * Time.fixedDeltaTime);
            }
        }
    }

    /// <summary>
    /// Brakes by moving both powers toward zero by the fixed handbrake step and writing them to the
    /// motors. It then turns on any motor whose power is exactly zero, so that motor drives toward
    /// zero speed. Example: a power of 12 becomes 7, then 2, then 0 over three calls.
    /// </summary>
    public void BreakButton()
    {
        this.DecreasePower(true, true);
        this.DecreasePower(false, true);
        this.SetPower(this.m_fPowerF, this.m_fPowerB, this.iDriveState);
        // ResetButtons turns the motors off on each mode change, so a zero-power motor stays off
        // unless it is re-enabled here.
        if (this.m_fPowerF == 0f && !this.FrontWheel.useMotor)
        {
            this.FrontWheel.useMotor = !this.FrontWheel.useMotor;
        }
        if (this.m_fPowerB == 0f && !this.BackWheel.useMotor)
        {
            this.BackWheel.useMotor = !this.BackWheel.useMotor;
        }
    }

    /// <summary>
    /// Throttle. A zero power is seeded from the wheel's current joint speed so the ramp starts
    /// where the wheel is. IncreasePower(false) then moves both powers toward -iMaxPower. Example
    /// in gear 1 (step 80, cap 1500): a joint speed of -300 seeds -300, and the call makes it -380.
    /// </summary>
    public void ThrottleButton()
    {
        if (this.m_fPowerF == 0f)
        {
            this.m_fPowerF = this.FrontWheel.jointSpeed;
        }
        if (this.m_fPowerB == 0f)
        {
            this.m_fPowerB = this.BackWheel.jointSpeed;
        }
        this.IncreasePower(false);
        this.SetPower(this.m_fPowerF, this.m_fPowerB, this.iDriveState);
    }

    /// <summary>
    /// Reverse. It seeds powers the same way as ThrottleButton, then IncreasePower(true) moves both
    /// powers one step toward +iMaxPower.
    /// </summary>
    public void ReverseButton()
    {
        if (this.m_fPowerF == 0f)
        {
            this.m_fPowerF = this.FrontWheel.jointSpeed;
        }
        if (this.m_fPowerB == 0f)
        {
            this.m_fPowerB = this.BackWheel.jointSpeed;
        }
        this.IncreasePower(true);
        this.SetPower(this.m_fPowerF, this.m_fPowerB, this.iDriveState);
    }

    /// <summary>
    /// Turns both motors off and zeroes both powers, so the next throttle or reverse call reseeds
    /// from joint speed.
    /// </summary>
    public void ResetButtons()
    {
        if (this.FrontWheel.useMotor)
        {
            this.FrontWheel.useMotor = !this.FrontWheel.useMotor;
        }
        if (this.BackWheel.useMotor)
        {
            this.BackWheel.useMotor = !this.BackWheel.useMotor;
        }
        if (this.m_fPowerF != 0f)
        {
            this.m_fPowerF = 0f;
        }
        if (this.m_fPowerB != 0f)
        {
            this.m_fPowerB = 0f;
        }
    }

    /// <summary>
    /// Builds a suspension setting from the damping ratio, frequency and angle, also keeping it in
    /// js2d.
    /// </summary>
    private JointSuspension2D SetupWheelJointNew(float fDampRatio, float fFreq, float fAngle)
    {
        this.js2d = default(JointSuspension2D);
        this.js2d.dampingRatio = fDampRatio;
        this.js2d.frequency = fFreq;
        this.js2d.angle = fAngle;
        return this.js2d;
    }

    /// <summary>
    /// Ramps both powers one iAccelerationPower step toward +iMaxPower when isForward is true, or
    /// toward -iMaxPower otherwise, clamping at the cap. Example: 1460 with step 80 and cap 1500
    /// becomes 1540 and is clamped to 1500. A value already past the cap, such as 3000 after a
    /// shift from gear 4 to gear 2 (cap 2000), is set straight to the cap.
    /// </summary>
    private void IncreasePower(bool isForward)
    {
        if (isForward)
        {
            if (this.m_fPowerF < this.iMaxPower)
            {
                this.m_fPowerF += this.iAccelerationPower;
                if (this.m_fPowerF > this.iMaxPower)
                {
                    this.m_fPowerF = this.iMaxPower;
                }
            }
            else if (this.m_fPowerF != this.iMaxPower)
            {
                this.m_fPowerF = this.iMaxPower;
            }
            if (this.m_fPowerB < this.iMaxPower)
            {
                this.m_fPowerB += this.iAccelerationPower;
                if (this.m_fPowerB > this.iMaxPower)
                {
                    this.m_fPowerB = this.iMaxPower;
                }
            }
            else if (this.m_fPowerB != this.iMaxPower)
            {
                this.m_fPowerB = this.iMaxPower;
            }
        }
        else
        {
            if (this.m_fPowerF > -this.iMaxPower)
            {
                this.m_fPowerF -= this.iAccelerationPower;
                if (this.m_fPowerF < -this.iMaxPower)
                {
                    this.m_fPowerF = -this.iMaxPower;
                }
            }
            else if (this.m_fPowerF != -this.iMaxPower)
            {
                this.m_fPowerF = -this.iMaxPower;
            }
            if (this.m_fPowerB > -this.iMaxPower)
            {
                this.m_fPowerB -= this.iAccelerationPower;
                if (this.m_fPowerB < -this.iMaxPower)
                {
                    this.m_fPowerB = -this.iMaxPower;
                }
            }
            else if (this.m_fPowerB != -this.iMaxPower)
            {
                this.m_fPowerB = -this.iMaxPower;
            }
        }
    }

    /// <summary>
    /// Moves one wheel's power toward zero by iHandBreak (5) or by iDecelerationPower, never
    /// crossing zero. Example with the handbrake: 7 becomes 2, then 2 − 5 = -3 is clamped to 0.
    /// </summary>
    private void DecreasePower(bool isFWheel, bool isHandBreak)
    {
        if (isFWheel)
        {
            if (this.m_fPowerF > 0f)
            {
                if (isHandBreak)
                {
                    this.m_fPowerF -= iHandBreak;
                }
                else
                {
                    this.m_fPowerF -= this.iDecelerationPower;
                }
                if (this.m_fPowerF < 0f)
                {
                    this.m_fPowerF = 0f;
                }
            }
            else if (this.m_fPowerF < 0f)
            {
                if (isHandBreak)
                {
                    this.m_fPowerF += iHandBreak;
                }
                else
                {
                    this.m_fPowerF += this.iDecelerationPower;
                }
                if (this.m_fPowerF > 0f)
                {
                    this.m_fPowerF = 0f;
                }
            }
            else if (this.m_fPowerF != 0f)
            {
                this.m_fPowerF = 0f;
            }
        }
        else if (this.m_fPowerB > 0f)
        {
            if (isHandBreak)
            {
                this.m_fPowerB -= iHandBreak;
            }
            else
            {
                this.m_fPowerB -= this.iDecelerationPower;
            }
            if (this.m_fPowerB < 0f)
            {
                this.m_fPowerB = 0f;
            }
        }
        else if (this.m_fPowerB < 0f)
        {
            if (isHandBreak)
            {
                this.m_fPowerB += iHandBreak;
            }
            else
            {
                this.m_fPowerB += this.iDecelerationPower;
            }
            if (this.m_fPowerB > 0f)
            {
                this.m_fPowerB = 0f;
            }
        }
        else if (this.m_fPowerB != 0f)
        {
            this.m_fPowerB = 0f;
        }
    }

    /// <summary>
    /// Passes each power and its motor copy to MyF.SetEngine and assigns the result back to the
    /// joint, for the wheels that iDriveState selects.
    /// </summary>
    private void SetPower(float fFPower, float fBPower, int idriveSetup)
    {
        switch (idriveSetup)
        {
            case 0:
                this.FrontWheel.motor = MyF.SetEngine(this.FrontEngine, fFPower);
                break;
            case 1:
                this.BackWheel.motor = MyF.SetEngine(this.BackEngine, fBPower);
                break;
            case 2:
                this.FrontWheel.motor = MyF.SetEngine(this.FrontEngine, fFPower);
                this.BackWheel.motor = MyF.SetEngine(this.BackEngine, fBPower);
                break;
        }
    }

    /// <summary>
    /// Assigns a wheel's shared physics material from MyF.SetFrictionOn2DPhyMat only when
    /// MyF.CheckFrictionOn2DPhyMat returns false for the wanted friction; otherwise the collider is
    /// left untouched.
    /// </summary>
    private void SetupFrictionAllWheels(float iFwfriction, float iBwfriction)
    {
        if (!MyF.CheckFrictionOn2DPhyMat(this.FrontWheelCC.sharedMaterial, iFwfriction))
        {
            this.FrontWheelCC.sharedMaterial = MyF.SetFrictionOn2DPhyMat(this.FrontWheelCC.sharedMaterial, iFwfriction);
        }
        if (!MyF.CheckFrictionOn2DPhyMat(this.BackWheelCC.sharedMaterial, iBwfriction))
        {
            this.BackWheelCC.sharedMaterial = MyF.SetFrictionOn2DPhyMat(this.BackWheelCC.sharedMaterial, iBwfriction);
        }
    }

    /// <summary>
    /// Chooses the gear by passing chassis speed and the iVG thresholds to MyF.ElseIfNStage.
    /// Results 1 to 5 go to ChangeGear, and any other result keeps the current gear. Before Default
    /// or TurnOnPhysics runs, all thresholds are 0.
    /// </summary>
    public void SetGearOnMagnitude()
    {
        switch (MyF.ElseIfNStage(5, this.ChassisRigBody.velocity.magnitude, this.iVG1, this.iVG2, this.iVG3, this.iVG4, this.iVG5))
        {
            case 1:
                this.ChangeGear(1);
                break;
            case 2:
                this.ChangeGear(2);
                break;
            case 3:
                this.ChangeGear(3);
                break;
            case 4:
                this.ChangeGear(4);
                break;
            case 5:
                this.ChangeGear(5);
                break;
        }
    }

    /// <summary>
    /// Chooses the gear from the size of the back wheel's power against the MaxPowerG caps, so
    /// -1800 and 1800 are classed alike.
    /// </summary>
    public void SetGearOnPower()
    {
        if (this.fPowerHolding != this.m_fPowerB)
        {
            this.fPowerHolding = this.m_fPowerB;
        }
        if (this.fPowerHolding < 0f)
        {
            this.fPowerHolding *= -1f;
        }
        switch (MyF.ElseIfNStage(5, this.fPowerHolding, this.MaxPowerG1, this.MaxPowerG2, this.MaxPowerG3, this.MaxPowerG4, this.MaxPowerG5))
        {
            case 1:
                this.ChangeGear(1);
                break;
            case 2:
                this.ChangeGear(2);
                break;
            case 3:
                this.ChangeGear(3);
                break;
            case 4:
                this.ChangeGear(4);
                break;
            case 5:
                this.ChangeGear(5);
                break;
        }
    }

    /// <summary>
    /// Loads one gear's friction, power cap and steps into the active fields, but only when the
    /// gear differs from iGearSelected. Because of that check, new tables set by TurnOnPhysics take
    /// effect only after the next gear change. A gear number outside 1 to 5 sets iGearSelected to 1
    /// without loading gear 1's values.
    /// </summary>
    private void ChangeGear(int iGear)
    {
        if (this.iGearSelected != iGear)
        {
            switch (iGear)
            {
                case 1:
                    this.iGearSelected = 1;
                    this.SetupFrictionAllWheels(this.fFrictionG1FW, this.fFrictionG1BW);
                    this.iMaxPower = this.MaxPowerG1;
                    this.iAccelerationPower = this.accelerationSpeedG1;
                    this.iDecelerationPower = this.decelerationSpeedG1;
                    break;
                case 2:
                    this.iGearSelected = 2;
                    this.SetupFrictionAllWheels(this.fFrictionG2FW, this.fFrictionG2BW);
                    this.iMaxPower = this.MaxPowerG2;
                    this.iAccelerationPower = this.accelerationSpeedG2;
                    this.iDecelerationPower = this.decelerationSpeedG2;
                    break;
                case 3:
                    this.iGearSelected = 3;
                    this.SetupFrictionAllWheels(this.fFrictionG3FW, this.fFrictionG3BW);
                    this.iMaxPower = this.MaxPowerG3;
                    this.iAccelerationPower = this.accelerationSpeedG3;
                    this.iDecelerationPower = this.decelerationSpeedG3;
                    break;
                case 4:
                    this.iGearSelected = 4;
                    this.SetupFrictionAllWheels(this.fFrictionG4FW, this.fFrictionG4BW);
                    this.iMaxPower = this.MaxPowerG4;
                    this.iAccelerationPower = this.accelerationSpeedG4;
                    this.iDecelerationPower = this.decelerationSpeedG4;
                    break;
                case 5:
                    this.iGearSelected = 5;
                    this.SetupFrictionAllWheels(this.fFrictionG5FW, this.fFrictionG5BW);
                    this.iMaxPower = this.MaxPowerG5;
                    this.iAccelerationPower = this.accelerationSpeedG5;
                    this.iDecelerationPower = this.decelerationSpeedG5;
                    break;
                default:
                    this.iGearSelected = 1;
                    break;
            }
        }
    }

    /// <summary>
    /// Zeroes gravity on the chassis and both wheel bodies; TurnOnPhysics sets it back to 0.3 for
    /// the chassis and 0.2 for the wheels.
    /// </summary>
    public void TurnOffPhysics()
    {
        this.ChassisRigBody.gravityScale = 0f;
        this.FrontWheel.connectedBody.gravityScale = 0f;
        this.BackWheel.connectedBody.gravityScale = 0f;
    }

    /// <summary>
    /// Baseline tuning: light driver parts, a chassis of mass 50, wheels of mass 4 and an FrSus of
    /// 0.5, plus the gear tables, suspension and friction. Unlike TurnOnPhysics, it changes no
    /// gravity scale.
    /// </summary>
    private void Default()
    {
        this.fjDriverHead.dampingRatio = 0f;
        this.fjDriverHead.frequency = 0f;
        for (int i = 0; i < this.DriverParts.Length; i++)
        {
            this.DriverParts[i].angularDrag = 0.01f;
            this.DriverParts[i].drag = 0.01f;
            this.DriverParts[i].mass = 0.01f;
        }
        this.ChassisRigBody.mass = 50f;
        this.ChassisRigBody.angularDrag = 0f;
        this.ChassisRigBody.drag = 0f;
        for (int i = 0; i < this.Rigidbodies.Length; i++)
        {
            // Parts are matched by exact GameObject name, and bodies with any other name keep
            // their settings.
            if (this.Rigidbodies[i].name == "FrontWheel")
            {
                Debug.Log("Found front wheel");
                this.Rigidbodies[i].mass = 4f;
                this.Rigidbodies[i].angularDrag = 0f;
                this.Rigidbodies[i].drag = 0f;
            }
            if (this.Rigidbodies[i].name == "BackWheel")
            {
                Debug.Log("Found back wheel");
                this.Rigidbodies[i].mass = 4f;
                this.Rigidbodies[i].angularDrag = 0f;
                this.Rigidbodies[i].drag = 0f;
            }
            if (this.Rigidbodies[i].name == "FrSus")
            {
                Debug.Log("Found front Suspension");
                this.Rigidbodies[i].mass = 0.5f;
                this.Rigidbodies[i].angularDrag = 0f;
                this.Rigidbodies[i].drag = 0f;
            }
        }
        this.iDriveState = 2;
        this.iVG1 = 0.3f;
        this.iVG2 = 0.6f;
        this.iVG3 = 0.9f;
        this.iVG4 = 1.2f;
        this.iVG5 = 1.5f;
        this.MaxPowerG1 = 1500;
        this.MaxPowerG2 = 2000;
        this.MaxPowerG3 = 2500;
        this.MaxPowerG4 = 3500;
        this.MaxPowerG5 = 4500;
        this.accelerationSpeedG1 = 80;
        this.accelerationSpeedG2 = 100;
        this.accelerationSpeedG3 = 100;
        this.accelerationSpeedG4 = 100;
        this.accelerationSpeedG5 = 100;
        this.decelerationSpeedG1 = 100;
        this.decelerationSpeedG2 = 100;
        this.decelerationSpeedG3 = 100;
        this.decelerationSpeedG4 = 100;
        this.decelerationSpeedG5 = 100;
        // Both wheels get damping 0.5 and frequency 4.8; the front suspension angle is 110 degrees
        // and the back one 90.
        this.FrontWheel.suspension = this.SetupWheelJointNew(0.5f, 4.8f, 110f);
        this.BackWheel.suspension = this.SetupWheelJointNew(0.5f, 4.8f, 90f);
        this.fFrictionG1FW = fBikeFrictionFW;
        this.fFrictionG2FW = fBikeFrictionFW;
        this.fFrictionG3FW = fBikeFrictionFW;
        this.fFrictionG4FW = fBikeFrictionFW;
        this.fFrictionG5FW = fBikeFrictionFW;
        this.fFrictionG1BW = fBikeFrictionBW;
        this.fFrictionG2BW = fBikeFrictionBW;
        this.fFrictionG3BW = fBikeFrictionBW;
        this.fFrictionG4BW = fBikeFrictionBW;
        this.fFrictionG5BW = fBikeFrictionBW;
    }

    /// <summary>
    /// Applies the heavier tuning (chassis 650, wheels 160, FrSus 1, gravity scales set) for
    /// vehicle 0, 1, 2 or 3; any other value changes nothing. The variants share body, suspension
    /// and friction settings and differ in gear steps. Acceleration is 80 then 100 for vehicle 0,
    /// 150 for 1 and 180 for 3; vehicle 2 uses 200 and raises the gear 5 cap to 5500.
    /// </summary>
    public void TurnOnPhysics(int iVehicle)
    {
        if (iVehicle == 0)
        {
            this.fjDriverHead.dampingRatio = 0f;
            this.fjDriverHead.frequency = 0f;
            for (int i = 0; i < this.DriverParts.Length; i++)
            {
                this.DriverParts[i].angularDrag = 0.01f;
                this.DriverParts[i].drag = 0.01f;
                this.DriverParts[i].mass = 0.01f;
                // PlayerCrash later raises the driver parts' gravity scale from this value to 0.3.
                this.DriverParts[i].gravityScale = 0.01f;
            }
            this.ChassisRigBody.mass = 650f;
            this.ChassisRigBody.gravityScale = fGravityScale;
            this.ChassisRigBody.angularDrag = 0f;
            this.ChassisRigBody.drag = 0f;
            for (int i = 0; i < this.Rigidbodies.Length; i++)
            {
                if (this.Rigidbodies[i].name == "FrontWheel")
                {
                    Debug.Log("Found front wheel");
                    this.Rigidbodies[i].mass = 160f;
                    this.Rigidbodies[i].gravityScale = fGravityScaleWheel;
                    this.Rigidbodies[i].angularDrag = 0f;
                    this.Rigidbodies[i].drag = 0f;
                }
                if (this.Rigidbodies[i].name == "BackWheel")
                {
                    Debug.Log("Found back wheel");
                    this.Rigidbodies[i].mass = 160f;
                    this.Rigidbodies[i].gravityScale = fGravityScaleWheel;
                    this.Rigidbodies[i].angularDrag = 0f;
                    this.Rigidbodies[i].drag = 0f;
                }
                if (this.Rigidbodies[i].name == "FrSus")
                {
                    Debug.Log("Found front Suspension");
                    this.Rigidbodies[i].mass = 1f;
                    this.Rigidbodies[i].gravityScale = 0.3f;
                    this.Rigidbodies[i].angularDrag = 0f;
                    this.Rigidbodies[i].drag = 0f;
                }
            }
            this.iDriveState = 2;
            this.iVG1 = 0.3f;
            this.iVG2 = 0.6f;
            this.iVG3 = 0.9f;
            this.iVG4 = 1.2f;
            this.iVG5 = 1.5f;
            this.MaxPowerG1 = 1500;
            this.MaxPowerG2 = 2000;
            this.MaxPowerG3 = 2500;
            this.MaxPowerG4 = 3500;
            this.MaxPowerG5 = 4500;
            this.accelerationSpeedG1 = 80;
            this.accelerationSpeedG2 = 100;
            this.accelerationSpeedG3 = 100;
            this.accelerationSpeedG4 = 100;
            this.accelerationSpeedG5 = 100;
            this.decelerationSpeedG1 = 100;
            this.decelerationSpeedG2 = 100;
            this.decelerationSpeedG3 = 100;
            this.decelerationSpeedG4 = 100;
            this.decelerationSpeedG5 = 100;
            this.FrontWheel.suspension = this.SetupWheelJointNew(0.5f, 4.8f, 110f);
            this.BackWheel.suspension = this.SetupWheelJointNew(0.5f, 4.8f, 90f);
            this.fFrictionG1FW = fBikeFrictionFW;
            this.fFrictionG2FW = fBikeFrictionFW;
            this.fFrictionG3FW = fBikeFrictionFW;
            this.fFrictionG4FW = fBikeFrictionFW;
            this.fFrictionG5FW = fBikeFrictionFW;
            this.fFrictionG1BW = fBikeFrictionBW;
            this.fFrictionG2BW = fBikeFrictionBW;
            this.fFrictionG3BW = fBikeFrictionBW;
            this.fFrictionG4BW = fBikeFrictionBW;
            this.fFrictionG5BW = fBikeFrictionBW;
        }
        if (iVehicle == 1)
        {
            this.fjDriverHead.dampingRatio = 0f;
            this.fjDriverHead.frequency = 0f;
            for (int j = 0; j < this.DriverParts.Length; j++)
            {
                this.DriverParts[j].angularDrag = 0.01f;
                this.DriverParts[j].drag = 0.01f;
                this.DriverParts[j].mass = 0.01f;
                this.DriverParts[j].gravityScale = 0.01f;
            }
            this.ChassisRigBody.mass = 650f;
            this.ChassisRigBody.gravityScale = fGravityScale;
            this.ChassisRigBody.angularDrag = 0f;
            this.ChassisRigBody.drag = 0f;
            for (int j = 0; j < this.Rigidbodies.Length; j++)
            {
                if (this.Rigidbodies[j].name == "FrontWheel")
                {
                    Debug.Log("Found front wheel");
                    this.Rigidbodies[j].mass = 160f;
                    this.Rigidbodies[j].gravityScale = fGravityScaleWheel;
                    this.Rigidbodies[j].angularDrag = 0f;
                    this.Rigidbodies[j].drag = 0f;
                }
                if (this.Rigidbodies[j].name == "BackWheel")
                {
                    Debug.Log("Found back wheel");
                    this.Rigidbodies[j].mass = 160f;
                    this.Rigidbodies[j].gravityScale = fGravityScaleWheel;
                    this.Rigidbodies[j].angularDrag = 0f;
                    this.Rigidbodies[j].drag = 0f;
                }
                if (this.Rigidbodies[j].name == "FrSus")
                {
                    Debug.Log("Found front Suspension");
                    this.Rigidbodies[j].mass = 1f;
                    this.Rigidbodies[j].gravityScale = 0.3f;
                    this.Rigidbodies[j].angularDrag = 0f;
                    this.Rigidbodies[j].drag = 0f;
                }
            }
            this.iDriveState = 2;
            this.iVG1 = 0.3f;
            this.iVG2 = 0.6f;
            this.iVG3 = 0.9f;
            this.iVG4 = 1.2f;
            this.iVG5 = 1.5f;
            this.MaxPowerG1 = 1500;
            this.MaxPowerG2 = 2000;
            this.MaxPowerG3 = 2500;
            this.MaxPowerG4 = 3500;
            this.MaxPowerG5 = 4500;
            // Only the acceleration steps differ from vehicle 0.
            this.accelerationSpeedG1 = 150;
            this.accelerationSpeedG2 = 150;
            this.accelerationSpeedG3 = 150;
            this.accelerationSpeedG4 = 150;
            this.accelerationSpeedG5 = 150;
            this.decelerationSpeedG1 = 100;
            this.decelerationSpeedG2 = 100;
            this.decelerationSpeedG3 = 100;
            this.decelerationSpeedG4 = 100;
            this.decelerationSpeedG5 = 100;
            this.FrontWheel.suspension = this.SetupWheelJointNew(0.5f, 4.8f, 110f);
            this.BackWheel.suspension = this.SetupWheelJointNew(0.5f, 4.8f, 90f);
            this.fFrictionG1FW = fBikeFrictionFW;
            this.fFrictionG2FW = fBikeFrictionFW;
            this.fFrictionG3FW = fBikeFrictionFW;
            this.fFrictionG4FW = fBikeFrictionFW;
            this.fFrictionG5FW = fBikeFrictionFW;
            this.fFrictionG1BW = fBikeFrictionBW;
            this.fFrictionG2BW = fBikeFrictionBW;
            this.fFrictionG3BW = fBikeFrictionBW;
            this.fFrictionG4BW = fBikeFrictionBW;
            this.fFrictionG5BW = fBikeFrictionBW;
        }
        if (iVehicle == 3)
        {
            this.fjDriverHead.dampingRatio = 0f;
            this.fjDriverHead.frequency = 0f;
            for (int k = 0; k < this.DriverParts.Length; k++)
            {
                this.DriverParts[k].angularDrag = 0.01f;
                this.DriverParts[k].drag = 0.01f;
                this.DriverParts[k].mass = 0.01f;
                this.DriverParts[k].gravityScale = 0.01f;
            }
            this.ChassisRigBody.mass = 650f;
            this.ChassisRigBody.gravityScale = fGravityScale;
            this.ChassisRigBody.angularDrag = 0f;
            this.ChassisRigBody.drag = 0f;
            for (int k = 0; k < this.Rigidbodies.Length; k++)
            {
                if (this.Rigidbodies[k].name == "FrontWheel")
                {
                    Debug.Log("Found front wheel");
                    this.Rigidbodies[k].mass = 160f;
                    this.Rigidbodies[k].gravityScale = fGravityScaleWheel;
                    this.Rigidbodies[k].angularDrag = 0f;
                    this.Rigidbodies[k].drag = 0f;
                }
                if (this.Rigidbodies[k].name == "BackWheel")
                {
                    Debug.Log("Found back wheel");
                    this.Rigidbodies[k].mass = 160f;
                    this.Rigidbodies[k].gravityScale = fGravityScaleWheel;
                    this.Rigidbodies[k].angularDrag = 0f;
                    this.Rigidbodies[k].drag = 0f;
                }
                if (this.Rigidbodies[k].name == "FrSus")
                {
                    Debug.Log("Found front Suspension");
                    this.Rigidbodies[k].mass = 1f;
                    this.Rigidbodies[k].gravityScale = 0.3f;
                    this.Rigidbodies[k].angularDrag = 0f;
                    this.Rigidbodies[k].drag = 0f;
                }
            }
            this.iDriveState = 2;
            this.iVG1 = 0.3f;
            this.iVG2 = 0.6f;
            this.iVG3 = 0.9f;
            this.iVG4 = 1.2f;
            this.iVG5 = 1.5f;
            this.MaxPowerG1 = 1500;
            this.MaxPowerG2 = 2000;
            this.MaxPowerG3 = 2500;
            this.MaxPowerG4 = 3500;
            this.MaxPowerG5 = 4500;
            // Acceleration of 180 in every gear; everything else matches vehicle 1.
            this.accelerationSpeedG1 = 180;
            this.accelerationSpeedG2 = 180;
            this.accelerationSpeedG3 = 180;
            this.accelerationSpeedG4 = 180;
            this.accelerationSpeedG5 = 180;
            this.decelerationSpeedG1 = 100;
            this.decelerationSpeedG2 = 100;
            this.decelerationSpeedG3 = 100;
            this.decelerationSpeedG4 = 100;
            this.decelerationSpeedG5 = 100;
            this.FrontWheel.suspension = this.SetupWheelJointNew(0.5f, 4.8f, 110f);
            this.BackWheel.suspension = this.SetupWheelJointNew(0.5f, 4.8f, 90f);
            this.fFrictionG1FW = fBikeFrictionFW;
            this.fFrictionG2FW = fBikeFrictionFW;
            this.fFrictionG3FW = fBikeFrictionFW;
            this.fFrictionG4FW = fBikeFrictionFW;
            this.fFrictionG5FW = fBikeFrictionFW;
            this.fFrictionG1BW = fBikeFrictionBW;
            this.fFrictionG2BW = fBikeFrictionBW;
            this.fFrictionG3BW = fBikeFrictionBW;
            this.fFrictionG4BW = fBikeFrictionBW;
            this.fFrictionG5BW = fBikeFrictionBW;
        }
        if (iVehicle == 2)
        {
            this.fjDriverHead.dampingRatio = 0f;
            this.fjDriverHead.frequency = 0f;
            for (int l = 0; l < this.DriverParts.Length; l++)
            {
                this.DriverParts[l].angularDrag = 0.01f;
                this.DriverParts[l].drag = 0.01f;
                this.DriverParts[l].mass = 0.01f;
                this.DriverParts[l].gravityScale = 0.01f;
            }
            this.ChassisRigBody.mass = 650f;
            this.ChassisRigBody.gravityScale = fGravityScale;
            this.ChassisRigBody.angularDrag = 0f;
            this.ChassisRigBody.drag = 0f;
            for (int l = 0; l < this.Rigidbodies.Length; l++)
            {
                if (this.Rigidbodies[l].name == "FrontWheel")
                {
                    Debug.Log("Found front wheel");
                    this.Rigidbodies[l].mass = 160f;
                    this.Rigidbodies[l].gravityScale = fGravityScaleWheel;
                    this.Rigidbodies[l].angularDrag = 0f;
                    this.Rigidbodies[l].drag = 0f;
                }
                if (this.Rigidbodies[l].name == "BackWheel")
                {
                    Debug.Log("Found back wheel");
                    this.Rigidbodies[l].mass = 160f;
                    this.Rigidbodies[l].gravityScale = fGravityScaleWheel;
                    this.Rigidbodies[l].angularDrag = 0f;
                    this.Rigidbodies[l].drag = 0f;
                }
                if (this.Rigidbodies[l].name == "FrSus")
                {
                    Debug.Log("Found front Suspension");
                    this.Rigidbodies[l].mass = 1f;
                    this.Rigidbodies[l].gravityScale = 0.3f;
                    this.Rigidbodies[l].angularDrag = 0f;
                    this.Rigidbodies[l].drag = 0f;
                }
            }
            this.iDriveState = 2;
            this.iVG1 = 0.3f;
            this.iVG2 = 0.6f;
            this.iVG3 = 0.9f;
            this.iVG4 = 1.2f;
            this.iVG5 = 1.5f;
            this.MaxPowerG1 = 1500;
            this.MaxPowerG2 = 2000;
            this.MaxPowerG3 = 2500;
            this.MaxPowerG4 = 3500;
            // The gear 5 cap is 5500 here, against 4500 in the other variants.
            this.MaxPowerG5 = 5500;
            this.accelerationSpeedG1 = 200;
            this.accelerationSpeedG2 = 200;
            this.accelerationSpeedG3 = 200;
            this.accelerationSpeedG4 = 200;
            this.accelerationSpeedG5 = 200;
            this.decelerationSpeedG1 = 100;
            this.decelerationSpeedG2 = 100;
            this.decelerationSpeedG3 = 100;
            this.decelerationSpeedG4 = 100;
            this.decelerationSpeedG5 = 100;
            this.FrontWheel.suspension = this.SetupWheelJointNew(0.5f, 4.8f, 110f);
            this.BackWheel.suspension = this.SetupWheelJointNew(0.5f, 4.8f, 90f);
            this.fFrictionG1FW = fBikeFrictionFW;
            this.fFrictionG2FW = fBikeFrictionFW;
            this.fFrictionG3FW = fBikeFrictionFW;
            this.fFrictionG4FW = fBikeFrictionFW;
            this.fFrictionG5FW = fBikeFrictionFW;
            this.fFrictionG1BW = fBikeFrictionBW;
            this.fFrictionG2BW = fBikeFrictionBW;
            this.fFrictionG3BW = fBikeFrictionBW;
            this.fFrictionG4BW = fBikeFrictionBW;
            this.fFrictionG5BW = fBikeFrictionBW;
        }
    }

    /// <summary>
    /// Turns the driver loose. It enables the chassis's existing CircleCollider2D (one must exist)
    /// and adds another of radius 0.25. It disables the head joint and gives every driver part
    /// gravity 0.3 and a new box collider. Finally, it detaches the front wheel by disabling its
    /// joint. Each call adds new colliders, so a second call stacks more of them.
    /// </summary>
    public void PlayerCrash()
    {
        this.ChassisRigBody.gameObject.GetComponent<CircleCollider2D>().enabled = true;
        this.ChassisRigBody.gameObject.AddComponent<CircleCollider2D>().radius = 0.25f;
        if (this.fjDriverHead != null)
        {
            this.fjDriverHead.enabled = false;
        }
        for (int i = 0; i < this.DriverParts.Length; i++)
        {
            this.DriverParts[i].gravityScale = 0.3f;
            this.DriverParts[i].gameObject.AddComponent<BoxCollider2D>();
            // Upper arm and leg parts switch from their fixed joints to their hinge joints.
            if (this.DriverParts[i].name == "ArmTop" || this.DriverParts[i].name == "LegTop")
            {
                FixedJoint2D[] fixedJoints = this.DriverParts[i].GetComponents<FixedJoint2D>();
                for (int j = 0; j < fixedJoints.Length; j++)
                {
                    fixedJoints[j].enabled = false;
                }
                HingeJoint2D[] hingeJoints = this.DriverParts[i].GetComponents<HingeJoint2D>();
                for (int k = 0; k < hingeJoints.Length; k++)
                {
                    hingeJoints[k].enabled = true;
                }
            }
            // Lower arm and leg parts disable the HingeJoint2D returned by GetComponent, so each
            // must have one.
            if (this.DriverParts[i].name == "ArmBottom" || this.DriverParts[i].name == "LegBottom")
            {
                this.DriverParts[i].GetComponent<HingeJoint2D>().enabled = false;
            }
        }
        // Disables every SpringJoint2D that GetComponentsInChildren finds under the chassis.
        SpringJoint2D[] componentsInChildren = this.tMyTran.GetComponentsInChildren<SpringJoint2D>();
        if (componentsInChildren.Length > 0)
        {
            for (int l = 0; l < componentsInChildren.Length; l++)
            {
                componentsInChildren[l].enabled = false;
            }
        }
        for (int i = 0; i < this.Rigidbodies.Length; i++)
        {
            // FrSus must carry both a HingeJoint2D and a SliderJoint2D; both are disabled and the
            // part gets its own collider.
            if (this.Rigidbodies[i].name == "FrSus")
            {
                this.Rigidbodies[i].transform.GetComponent<HingeJoint2D>().enabled = false;
                this.Rigidbodies[i].transform.GetComponent<SliderJoint2D>().enabled = false;
                this.Rigidbodies[i].transform.gameObject.AddComponent<CircleCollider2D>();
            }
        }
        // Only the front wheel's joint is disabled, so the back wheel stays attached.
        this.FrontWheel.enabled = false;
    }
}
