/*
 * Aims and fires the player's gun and prices its upgrades. A caller passes a world position to
 * ShootItem, which stores a normalized aim direction, raises bFireGunAtTarget and turns the player
 * to face that side. Update then re-aims the gun transform each frame until it lines up, spawns a
 * pooled shot of the kind in iTheGunType and clears the flag. With nothing pending, Update eases
 * the gun back to an idle angle chosen by the player's facing. UpdateRocketManGun derives costs,
 * damage, cooldown and shot kind from iWeaponGrade, so it has to run again whenever the grade
 * changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gun : MonoBehaviour
{
    Transform tMyTran;
    Root RootLink;
    PlayerS sPlayerLink;
    [System.NonSerialized]
    public int iUpgradeAmount = 10;
    /// <summary>
    /// These must be const to serve as switch labels in UpdateRocketManGun, and iGrade10 also
    /// doubles as the base damage of 10.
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
    /// Grade 1 to 10 drives every stat in UpdateRocketManGun; OnDisable puts it back to 1.
    /// </summary>
    [System.NonSerialized]
    public int iWeaponGrade = 1;
    public int iTheGunType = 0;
    public int iDamage = 10;
    public float fShootingWait = 0.5f;

    //how much it cost
    public int iRepairCost;
    public int iSellCost;
    public int iUpgradeCost;

    /// <summary>
    /// Turned on for fShootingWait seconds by the Shooting coroutine after each shot.
    /// </summary>
    public bool bIsShooting = false;
    Vector3 vLookDirectionOfTarget;
    /// <summary>
    /// Set by FireFromGun and cleared in Update once the shot is spawned; while it is set, further
    /// ShootItem calls are ignored.
    /// </summary>
    bool bFireGunAtTarget = false;
    Quaternion qLookRot;
    Vector3 vRightIdle;
    Vector3 vLeftIdle;
    Vector3 v3Current;
    Vector3 vIdlepos;
    float fGunRotateSpeed = 6;
    public SpriteRenderer srLink;
    bool bHasSpriteAttatched = false;

    void Awake()
    {
        // Root is found by GameObject name, so the object named by MyF.sRootScriptGO must exist
        // when this Awake runs.
        RootLink = GameObject.Find(MyF.sRootScriptGO).GetComponent<Root>();
        sPlayerLink = this.GetComponent<PlayerS>();
        srLink = sPlayerLink.tGun.GetComponent<SpriteRenderer>();
        if (srLink)
        {
            bHasSpriteAttatched = !bHasSpriteAttatched;
        }
        tMyTran = sPlayerLink.tGun; //gun

        // Idle z angles: 270 turns the gun's up axis to the right and 90 to the left, matching the
        // facing checked in MakeGunLookAtIdle.
        vRightIdle = new Vector3(0, 0, 270);
        vLeftIdle = new Vector3(0, 0, 90);
        UpdateRocketManGun();
    }

    void OnDisable()
    {
        // Stopping coroutines can cut a Shooting wait short before it flips bIsShooting back,
        // which is why the flag is cleared by hand below.
        this.StopAllCoroutines();
        iWeaponGrade = 1; //set the weapopn to a default 1
        UpdateRocketManGun();
        bIsShooting = false;
    }

    void Update()
    {
        if (bFireGunAtTarget == true)
        {
            // Fires only once the barrel (tMyTran.up) is within about 11.5 degrees of the stored
            // direction, since 0.98 is roughly that angle's cosine; until then it keeps re-aiming.
            if (ifLookingAtTarget() == true)
            {
                // The kind comes from iTheGunType as set by the grade, not from the iGunType
                // passed to ShootItem.
                switch (iTheGunType)
                {
                    case 0:
                        Projectile();
                        break;
                    case 1:
                        Lazer();
                        break;
                    case 2:
                        PlazmaBall();
                        break;
                }
                bFireGunAtTarget = !bFireGunAtTarget;
            }
            else
            {
                MakeGunLookAtTarget();
            }
        }
        else
        {
            MakeGunLookAtIdle();
        }
    }

    public void TurnOnOffRenderer(bool trigger, int order)
    {
        // When hiding, only the alpha is toggled and the sorting order is left as it was.
        if (bHasSpriteAttatched)
        {
            if (trigger)
            {
                MyF.SetRenderOrder(srLink, order);
                MyF.SetRenderAlphaToggle(srLink, trigger);
            }
            else
            {
                MyF.SetRenderAlphaToggle(srLink, trigger);
            }
        }
    }

    #region UpDate
    public void UpdateRocketManGun()
    {
        // Worked example for grade 1: upgrade 250 + 250 = 500, sell 333.33 + 200 = 533 after
        // truncation, repair 250 + 166.67 = 416; grade 3 gives 1000, 933 and 750.
        iUpgradeCost = (int)(250f + (250f * iWeaponGrade));
        iSellCost = (int)((250f / 0.75f) + (200f * iWeaponGrade));
        iRepairCost = (int)(250f + ((250f / 1.5f) * iWeaponGrade));
        // Base stats every grade starts from: missile shots, 0.8 s between shots and damage 10;
        // each case then adjusts them.
        iTheGunType = 0;
        fShootingWait = 0.8f;
        iDamage = iGrade10;

        // Example: grade 10 ends with plazma, 0.8 - 0.76 = 0.04 s wait and 10 + 100 = 110 damage.
        // A grade outside 1 to 10 logs and keeps the base stats, while the costs above still
        // follow the raw grade.
        switch (iWeaponGrade)
        {
            case iGrade1:
                break;
            case iGrade2:
                iTheGunType = 0;
                fShootingWait -= 0.3f;
                iDamage += 15;
                break;
            case iGrade3:
                iTheGunType = 0;
                fShootingWait -= 0.4f;
                iDamage += 20;
                break;
            case iGrade4:
                iTheGunType = 1;
                fShootingWait -= 0.4f;
                iDamage += 30;
                break;
            case iGrade5:
                iTheGunType = 1;
                fShootingWait -= 0.5f;
                iDamage += 40;
                break;
            case iGrade6:
                iTheGunType = 2;
                fShootingWait -= 0.5f;
                iDamage += 50;
                break;
            case iGrade7:
                iTheGunType = 2;
                fShootingWait -= 0.6f;
                iDamage += 60;
                break;
            case iGrade8:
                iTheGunType = 2;
                fShootingWait -= 0.7f;
                iDamage += 70;
                break;
            case iGrade9:
                iTheGunType = 2;
                fShootingWait -= 0.75f;
                iDamage += 70;
                break;
            case iGrade10:
                iTheGunType = 2;
                fShootingWait -= 0.76f;
                iDamage += 100;
                break;
            default:
                Debug.Log("No Grade Set");
                break;
        }
    }
    #endregion

    #region Shoot Functions
    // _GunType = 0 is projectile, 1 is lazer, 2 is plazma ball.
    public void ShootItem(Vector3 vWorldPos, int iGunType, int Typeid)
    {
        // Every known kind takes the same path into FireFromGun; any other iGunType value does
        // nothing.
        switch (iGunType)
        {
            case 0:
                //fire the gun
                //this is the code for the projectile
                FireFromGun(vWorldPos);
                break;
            case 1:
                //code for the lazer
                FireFromGun(vWorldPos);
                break;
            case 2:
                //code for the plazma ball
                FireFromGun(vWorldPos);
                break;
        }
    }

    IEnumerator Shooting(float fWait)
    {
        // The flag is flipped rather than set, so it reads true during the wait only if it was
        // false when the coroutine began.
        bIsShooting = !bIsShooting;
        yield return new WaitForSeconds(fWait);
        bIsShooting = !bIsShooting;
    }
    #endregion

    #region Non Shoot Functions
    void FireFromGun(Vector3 vWorldPos)
    {
        // A pending shot keeps its first target, because the direction is taken only when no shot
        // is waiting.
        if (bFireGunAtTarget == false)
        {
            bFireGunAtTarget = !bFireGunAtTarget;
            // The direction is measured from the gun rather than the spawn point, and it is
            // normalized so the dot test in ifLookingAtTarget works as a cosine.
            vLookDirectionOfTarget = (vWorldPos - tMyTran.position).normalized;
            FlipPlayerToShootDir();
        }
    }

    void MakeGunLookAtTarget()
    {
        tMyTran.rotation = MyF.LookatDir(vLookDirectionOfTarget, -Vector3.forward);
    }

    void MakeGunLookAtIdle()
    {
        // The idle angle follows the player's current facing, which FlipPlayerToShootDir may just
        // have changed.
        if (sPlayerLink.facingLeft)
        {
            if (vIdlepos != vLeftIdle)
            {
                vIdlepos = vLeftIdle;
            }
        }
        else
        {
            if (vIdlepos != vRightIdle)
            {
                vIdlepos = vRightIdle;
            }
        }
        if (tMyTran.localEulerAngles != vIdlepos)
        {
            // Turns the short way round, even across 0/360; it only slows near the target and
            // rarely lands exactly on it.
            tMyTran.localRotation = Quaternion.Slerp(tMyTran.localRotation, Quaternion.Euler(vIdlepos), (Time.deltaTime * fGunRotateSpeed));
        }
    }

    bool ifLookingAtTarget()
    {
        if (Vector3.Dot(vLookDirectionOfTarget, tMyTran.up) > 0.98f)
        {
            return true;
        }
        return false;
    }

    void FlipPlayerToShootDir()
    {
        // The player is flipped only when its facing disagrees with the target's side, so repeated
        // shots to one side do not toggle it back and forth.
        switch (LeftOrRightOfPlayer())
        {
            case "Right":
                if (sPlayerLink.facingLeft)
                {
                    sPlayerLink.Flip();
                }
                break;
            case "Left":
                if (!sPlayerLink.facingLeft)
                {
                    sPlayerLink.Flip();
                }
                break;
        }
    }

    string LeftOrRightOfPlayer()
    {
        // Uses the shared scratch fields in MyF, so the returned string has to be read before
        // other code writes them.
        MyF.m_fModableFloat = Vector3.Dot(vLookDirectionOfTarget, sPlayerLink.tMyTran.right);
        // Right when the target is on the player's right side (positive dot); straight up or down
        // counts as Left and may flip the player.
        if (MyF.m_fModableFloat > 0f)
        {
            MyF.m_sModableString = "Right";
        }
        else
        {
            MyF.m_sModableString = "Left";
        }
        return MyF.m_sModableString;
    }
    #endregion

    #region Specific Gun Functions
    void PlazmaBall()
    {
        GameObject g; BSCollisionNSetup b;
        // Takes an inactive object from the plazma pool; unlike the other two kinds, the plazma
        // ball is given no rotation.
        g = RootLink.PoolingMangerLink.GetDeactiveItemListN(RootLink.SceneManagerLink.lPlazmaBallPool);
        b = g.GetComponent<BSCollisionNSetup>();
        b.iWeaponDamage = iDamage;
        b.fAddForceAmount = TowerDefenceVariables.fPlazmaForce;
        b.vMoveDirection = vLookDirectionOfTarget;
        b.bForceOn = true;
        b.SetAliveNPos(sPlayerLink.tGunSpawn.position);
        StartCoroutine(Shooting(fShootingWait));
    }

    void Projectile()
    {
        GameObject g; BSCollisionNSetup b;
        g = RootLink.PoolingMangerLink.GetDeactiveItemListN(RootLink.SceneManagerLink.lMissilePool);
        b = g.GetComponent<BSCollisionNSetup>();
        // The missile is pointed along the aim and set to fall under gravity and turn to face its
        // velocity.
        b.ThisAnimatedObjectLink.tMyTran.rotation = MyF.LookatDir(vLookDirectionOfTarget, -Vector3.forward);
        b.ThisAnimatedObjectLink.bGravityItem = true;
        b.ThisAnimatedObjectLink.bLookAtVelocity = true;
        //use default gun image 
        b.srMainBodyLink.sprite = RootLink.SceneManagerLink.sRedMissileGunSprite;
        b.iWeaponDamage = iDamage;
        b.fAddForceAmount = TowerDefenceVariables.fMissileForce;
        b.vMoveDirection = vLookDirectionOfTarget;
        b.bForceOn = true;
        b.SetAliveNPos(sPlayerLink.tGunSpawn.position);
        StartCoroutine(Shooting(fShootingWait));
    }

    void Lazer()
    {
        GameObject g; BSCollisionNSetup b;
        g = RootLink.PoolingMangerLink.GetDeactiveItemListN(RootLink.SceneManagerLink.lLazerPool);
        // Ensures the pooled lazer sits on the player-bullet layer before it is launched.
        if (g.layer != LayerMask.NameToLayer(MyF.sPlayerBulletLayerNm))
        {
            g.layer = LayerMask.NameToLayer(MyF.sPlayerBulletLayerNm);
        }
        b = g.GetComponent<BSCollisionNSetup>();
        b.ThisAnimatedObjectLink.tMyTran.rotation = MyF.LookatDir(vLookDirectionOfTarget, -Vector3.forward);
        b.iWeaponDamage = iDamage;
        b.fAddForceAmount = TowerDefenceVariables.fLazerForce;
        b.vMoveDirection = vLookDirectionOfTarget;
        b.bForceOn = true;
        b.SetAliveNPos(sPlayerLink.tGunSpawn.position);
        StartCoroutine(Shooting(fShootingWait));
    }
    #endregion
}
