/*
 * Animates orbs and applies 2D gravity, orbit and bump physics toward the nearest planet in
 * m_lPlanets. doStartSetup must run first: it replaces both lists with empty ones and scales the
 * gravity and orbit constants, so a second call scales them again. Each doUpdate pass walks the
 * orbs and runs the behaviours their flags select. For physics work it only stores a direction and
 * magnitude on the orb and raises a bDo flag, which doFixedUpdate later applies once as a
 * Rigidbody2D force and then clears. Fields such as OrbModItem, PlanetModItem, m_vMoveVector and
 * m_fMoveSpeed are scratch values overwritten by whichever method ran last.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AnimateSpaceItemsLink : MonoBehaviour {

    /// <summary>
    /// doStartSetup replaces any list assigned before it with a new empty one, so entries must be
    /// added after that call; planets are searched by GetClosestPlanet and GravityUpdate, and orbs
    /// are walked every frame.
    /// </summary>
    public List<AnimatedObject>       m_lPlanets;
    public List<AnimatedObject>       m_lOrbs;

    int iOrbListCount;
    int iPlanetListCount;

    // Ouput
    float m_fActivePlanetObjDis;
    float m_fNewPlanetObjDis;
    Vector3 m_vMoveVector;
    float m_fMoveSpeed;
    Quaternion m_qObjectRotation;

    uint OrbLastCount = 0;
    uint PlanetLastCount = 0;

    /// <summary>
    /// Scratch holders reused across methods; GetClosestPlanet leaves PlanetModItem pointing at the
    /// last planet it scanned, so callers reassign it from the return value.
    /// </summary>
    AnimatedObject PlanetModItem;
    AnimatedObject OrbModItem;

    /// <summary>
    /// Queried only by IncrementPulse2D, which holds its pulse still while the root reports a
    /// toggled pause.
    /// </summary>
    public Root RootLink;

    /// <summary>
    /// The fraction of the remaining angle closed per fixed step is this times fixedDeltaTime: at a
    /// 0.02 s step, 8 × 0.02 = 0.16, so each step turns 16% of the way toward fVelocityAngle.
    /// </summary>
    const float fSpeedOfFixedUpdateRotate = 8f;
    /// <summary>
    /// Tolerance in world units around fStartGravityDist inside which KeepAtOrbitDistance does
    /// nothing.
    /// </summary>
    const float fOrbitMargenAmount = 0.15f;

    /// <summary>
    /// Both scalers are multiplied by fGravityMultiPlyer in doStartSetup, so they become 72500 ×
    /// 0.1 = 7250 and 2 × 0.1 = 0.2 after that call.
    /// </summary>
    float fOrbitScaler = 50f * 1450f;
    float fGravityScaler = 2f;
    float fGravityMultiPlyer = 0.1f;

    public void doStartSetup() {

        fOrbitScaler = fOrbitScaler * fGravityMultiPlyer;
        fGravityScaler = fGravityScaler * fGravityMultiPlyer;

        m_lOrbs = new List<AnimatedObject>();
        m_lPlanets = new List<AnimatedObject>();

    }

	/// <summary>
	/// Behaviours run in the order written, so later steps see state changed by earlier ones in the
	/// same frame.
	/// </summary>
	public void doUpdate() {
       if (m_lOrbs.Count > 0) {
           for (int i = 0; i < m_lOrbs.Count; i++) {
               OrbModItem = m_lOrbs[i];
               // The implicit bool test skips orbs destroyed while still listed, as well as orbs
               // whose GameObject is inactive.
               if (OrbModItem && OrbModItem.gMyGameObj.activeSelf) {
                   if(OrbModItem.mbMatrixMove == true) { MatrixMove(OrbModItem); }
                   if(OrbModItem.bLookAtVelocity == true) { LookAtVelocityAngle(OrbModItem); }
                   if(OrbModItem.bSpin == true) { Spin(OrbModItem); }
                   if(OrbModItem.bWaypointing == true) { Waypointing(OrbModItem); }
                   if(OrbModItem.bTogglePatroling == true) { Patrol(OrbModItem); }

                   if(OrbModItem.bIncrementPulseObj == true) { IncrementPulse2D(OrbModItem); }
                   if(OrbModItem.bSinePulseObj == true) { SinePulse2D(OrbModItem); }


                   if(OrbModItem.bBumpRND == true) { RandomBump(OrbModItem); }
                   // While bound to a planet, the orb gets its orbit kick, keep-in-orbit push and
                   // gravity pull computed, and then GravityUpdate may release it; the bGravity
                   // test below is separate, so a release here is followed by SearchForGravity in
                   // the same frame.
                   if(OrbModItem.bGravityItem == true) {
                       if (OrbModItem.bGravity == true) {
                           if (OrbModItem.bOrbit == true) { OrbitUpdate(OrbModItem); }

                           if (OrbModItem.bHasRig2d == true) {
                               if (OrbModItem.bKeepInOrbit == true) { KeepAtOrbitDistance(OrbModItem); }
                               // A sleeping body gets no new gravity pull, and any pull still
                               // waiting for doFixedUpdate is cancelled.
                               if (OrbModItem.rMyRig2D.IsSleeping() == false) { GravityFixedUpdate(OrbModItem); }
                               else if (OrbModItem.bDoGravityForce == true) { OrbModItem.bDoGravityForce = !OrbModItem.bDoGravityForce; }

                                 // Runs for awake and sleeping bodies alike, keeping drag and the
                                 // bound planet current.
                                 GravityUpdate(OrbModItem);
                           }
                       }
                       if (OrbModItem.bGravity == false){ SearchForGravity(OrbModItem);  }

                   }

                   // Both rotation and bump-to-planet use sPlanetOn, which SearchForGravity sets
                   // whenever it turns bGravity true.
                   if(OrbModItem.bGravity == true) {
                       if(OrbModItem.bRotateRoundPivot == true) { RotateRoundPlanet(OrbModItem); }
                       if(OrbModItem.bBumpToPlanet == true) { SetBumpToPlanet(OrbModItem); }
                   }

                   if(OrbModItem.bKeepInBoundry == true) { KeepInBoundryFunc(OrbModItem); }

                   // Bars and mine satellites fly straight at their target. A missile does so only
                   // while its target asteroid is active, its main body renderer is enabled and it
                   // is neither tiny nor very tiny; otherwise the missile drops the target and
                   // falls back to gravity with collision force and look-at-velocity on. Names not
                   // listed do nothing here.
                   if(OrbModItem.bGotMoveToTarget == true) {
               switch(OrbModItem.sTranName) {
               case MyF.sIronBarNm:
                   GravityAstroid(OrbModItem);
                   break;
               case MyF.sGoldBarNm:
                   GravityAstroid(OrbModItem);
                   break;
               case MyF.sDiamondBarNm:
                   GravityAstroid(OrbModItem);
                   break;
               case MyF.sMineSatNm:
                   GravityAstroid(OrbModItem);
                   break;
               case MyF.sMissileNm:
                    if (OrbModItem.bsTargetLink)
                    {
                        if (OrbModItem.bsTargetLink.gMyGObj.activeSelf && OrbModItem.bsTargetLink.srMainBodyLink.enabled && OrbModItem.bsTargetLink.iAsteroidType != TowerDefenceVariables.iTinyAsteroidID && OrbModItem.bsTargetLink.iAsteroidType != TowerDefenceVariables.iVeryTinyAsteroidID)
                        {
                            GravityAstroid(OrbModItem);
                        }
                        else
                        {
                            OrbModItem.bGotMoveToTarget = !OrbModItem.bGotMoveToTarget;
                            OrbModItem.bsTargetLink = null;
                            OrbModItem.tMoveToTarget = null;
                            OrbModItem.gMoveToTarget = null;
                            OrbModItem.bGravityItem = true;
                            OrbModItem.bscollLink.bForceOn = true;
                            OrbModItem.bLookAtVelocity = true;
                        }

                    }
                    else
                    {
                        OrbModItem.bGotMoveToTarget = !OrbModItem.bGotMoveToTarget;
                        OrbModItem.bsTargetLink = null;
                        OrbModItem.tMoveToTarget = null;
                        OrbModItem.gMoveToTarget = null;
                        OrbModItem.bGravityItem = true;
                        OrbModItem.bscollLink.bForceOn = true;
                        OrbModItem.bLookAtVelocity = true;
                    }
                   break;
               } }    }   }
       }
    }

    /// <summary>
    /// Applies the forces queued by doUpdate. Only orbs with a collision link, a rigidbody, a live
    /// active planet and an active GameObject are touched, so flags raised for other orbs stay
    /// pending.
    /// </summary>
    public void doFixedUpdate() {
       if (m_lOrbs.Count > 0) {
           for (int i = 0; i < m_lOrbs.Count; i++) {
               OrbModItem = m_lOrbs[i];
               if (OrbModItem.bscollLink != null && OrbModItem.bHasRig2d == true && OrbModItem.bscollLink.bIsActivePlanetAlive == true && OrbModItem.gMyGameObj.activeSelf) {
                   if(OrbModItem.bDoGravityForce == true) {
                       OrbModItem.bDoGravityForce = !OrbModItem.bDoGravityForce;
                       // The magnitude comes from fGravityVelocity, while the keep-orbit vector
                       // below already carries its own magnitude; every force here is scaled by
                       // fixedDeltaTime.
                       OrbModItem.rMyRig2D.AddForce(OrbModItem.vMoveGravityDir * OrbModItem.fGravityVelocity * Time.fixedDeltaTime);
                   }

                   if(OrbModItem.bDoKeepInOrbit == true) {
                       OrbModItem.bDoKeepInOrbit = !OrbModItem.bDoKeepInOrbit;
                       OrbModItem.rMyRig2D.AddForce(OrbModItem.vMoveKeepOrbitDir * Time.fixedDeltaTime);
                   }

                   if (OrbModItem.bDoBumpForce == true) {
                    OrbModItem.bDoBumpForce = !OrbModItem.bDoBumpForce;
                    // Velocity is cleared first so the bump sets a fresh heading instead of adding
                    // to the current motion.
                    OrbModItem.rMyRig2D.velocity = Vector2.zero;
                    OrbModItem.rMyRig2D.AddForce(OrbModItem.vBumpDir * OrbModItem.fBumpForce * Time.fixedDeltaTime);
                   }

                   if(OrbModItem.bDoOrbit == true) {
                       OrbModItem.bDoOrbit = !OrbModItem.bDoOrbit;
                       OrbModItem.rMyRig2D.AddForce(OrbModItem.vMoveOrbitDir * OrbModItem.fOrbitVelocity * Time.fixedDeltaTime);
                   }

                   // Not cleared here; LookAtVelocityAngle clears it once the body's rotation
                   // equals the target angle, so the body keeps easing toward that angle every
                   // step until then.
                   if (OrbModItem.bFixedLookAtDo == true)   { OrbModItem.rMyRig2D.MoveRotation(Mathf.LerpAngle(OrbModItem.rMyRig2D.rotation, OrbModItem.fVelocityAngle, fSpeedOfFixedUpdateRotate * Time.fixedDeltaTime)); }
               }
           }
       }
    }

    /// <summary>
    /// While bound to a planet, a drag-free body that has fallen asleep is queued for a random
    /// bump, and the orb is deactivated beyond 60 units from its planet. Unbound orbs look for a
    /// planet and are deactivated beyond 60 units from vBoundryOrigin, the planet position recorded
    /// when they were last bound.
    /// </summary>
    void KeepInBoundryFunc(AnimatedObject go) {

                   if (go.bGravity ) {
                   if (go.bHasRig2d == true && go.rMyRig2D.drag == 0 && go.rMyRig2D.IsSleeping()) { go.bBumpRND = true; }
                   if ( Vector3.Distance(go.sPlanetOn.tMyTran.position, go.tMyTran.position) > 60f) { go.DoDeactivateAnimatedObjectItem(); }

                   } else {
                       SearchForPlanet(go);
                       if (Vector3.Distance(go.vBoundryOrigin, go.tMyTran.position) > 60f) { go.DoDeactivateAnimatedObjectItem(); }
                   }
    }

    /// <summary>
    /// Binds the orb to the nearest planet whose gravity reaches it, and the first planet ever
    /// found is kept in sStartPlanetOn. doUpdate calls this only when bGravity is false, so the
    /// toggle sets it true. If no planet is in range, any pending gravity force is cancelled.
    /// </summary>
    void SearchForGravity(AnimatedObject go) {
                   PlanetModItem = GetClosestPlanet(go.tMyTran.position);
                   if (PlanetModItem) {
                       if(go.sStartPlanetOn == null) { go.sStartPlanetOn = PlanetModItem; }
                       go.sPlanetOn = PlanetModItem;
                       if (go.bKeepInBoundry == true) { go.vBoundryOrigin = go.sPlanetOn.tMyTran.position; }
                       go.bGravity = !go.bGravity;
                   }
                   if (go.bGravity == false && go.bDoGravityForce == true) { go.bDoGravityForce = !go.bDoGravityForce; }
    }

    /// <summary>
    /// Keeps the current planet while the orb is inside its gravity distance and the planet is
    /// active, even if another planet is closer. Otherwise drag is reset and the planet dropped,
    /// and a later call binds the closest planet. Nothing changes when no planet is in range.
    /// </summary>
    void SearchForPlanet(AnimatedObject go) {
                   PlanetModItem = GetClosestPlanet(go.tMyTran.position);
                   if (PlanetModItem) {
                       if (go.sPlanetOn != null) {
                           m_fActivePlanetObjDis = Vector3.Distance(go.sPlanetOn.tMyTran.position, go.tMyTran.position);
                           if (m_fActivePlanetObjDis < go.sPlanetOn.fGravityDistance && go.sPlanetOn.gMyGameObj.activeSelf) { } else {
                               go.rMyRig2D.drag = 0;
                               go.sPlanetOn = null;
                           }
                       } else {
                           if (go.sStartPlanetOn == null) { go.sStartPlanetOn = PlanetModItem; }
                           go.sPlanetOn = PlanetModItem;
                           if (go.bKeepInBoundry == true) { go.vBoundryOrigin = go.sPlanetOn.tMyTran.position; }
                       }
                   }
    }

    /// <summary>
    /// Inside the planet's gravity distance, drag is set to the atmosphere drag within
    /// fAtmosphereDistance and to zero outside it, written only when it differs, and with several
    /// planets the orb is rebound to the closest one. Leaving the gravity distance, or the planet
    /// going inactive, clears drag, bGravity and sPlanetOn.
    /// </summary>
    void GravityUpdate(AnimatedObject go) {
                m_fActivePlanetObjDis = Vector3.Distance(go.sPlanetOn.tMyTran.position, go.tMyTran.position);
                if (m_fActivePlanetObjDis < go.sPlanetOn.fGravityDistance && go.sPlanetOn.gMyGameObj.activeSelf) {

                    if (m_fActivePlanetObjDis < go.sPlanetOn.fAtmosphereDistance) {
                        if (go.rMyRig2D.drag != go.sPlanetOn.fAtmosphereDrag) { go.rMyRig2D.drag = go.sPlanetOn.fAtmosphereDrag; }
                    } else if (go.rMyRig2D.drag != 0f) { go.rMyRig2D.drag = 0f; }
                        

                   if (m_lPlanets.Count > 1) {
                       PlanetModItem = GetClosestPlanet(go.tMyTran.position);
                       if(go.sPlanetOn != PlanetModItem) {
                           if(go.sStartPlanetOn == null) { go.sStartPlanetOn = PlanetModItem; }
                           go.sPlanetOn = PlanetModItem;
                           if (go.bKeepInBoundry == true) { go.vBoundryOrigin = go.sPlanetOn.tMyTran.position; }                           
                       }
                   }

                } else {
                   go.rMyRig2D.drag = 0f;
                   go.bGravity = !go.bGravity;
                   go.sPlanetOn = null;
                }
    }

    AnimatedObject theClosest;
    float fClosesetDist;
    float fCurrentDist;
    /// <summary>
    /// A planet qualifies only inside its own fGravityDistance and closer than 100 units, the
    /// starting best distance; the nearest qualifier wins, and null means none qualified. Example:
    /// a planet 30 away with range 40 beats one 20 away with range 15, since the second planet's
    /// range excludes the point.
    /// </summary>
    public AnimatedObject GetClosestPlanet(Vector3 pos) {
       theClosest = null;
       fClosesetDist = 100;
        for (int a = 0; a < m_lPlanets.Count; a++) {

           PlanetModItem = m_lPlanets[a];
           fCurrentDist = Vector3.Distance(pos, PlanetModItem.tMyTran.position);
           if (fCurrentDist < PlanetModItem.fGravityDistance) {
               if ( fCurrentDist < fClosesetDist) {
                   theClosest = PlanetModItem;
                   fClosesetDist = fCurrentDist;
               }
           }

       }
       return theClosest;
    }

    Vector3 vGravityPosHolder;
    Vector3 vItemPosHolder;
    /// <summary>
    /// Stores a unit vector toward the planet and a magnitude from MyF.CalcGravity using both
    /// masses, both positions and fGravityScaler, then queues the force for doFixedUpdate.
    /// </summary>
    void GravityFixedUpdate(AnimatedObject go) {
       vGravityPosHolder = go.sPlanetOn.tMyTran.position;
       vItemPosHolder = go.tMyTran.position;
       go.vMoveGravityDir = (vGravityPosHolder-vItemPosHolder).normalized;
       go.fGravityVelocity = MyF.CalcGravity(go.rMyRig2D.mass, go.sPlanetOn.fPlanetMass, vItemPosHolder, vGravityPosHolder, fGravityScaler);
       if (go.bDoGravityForce == false) { go.bDoGravityForce = !go.bDoGravityForce; }
    }

    /// <summary>
    /// Sums a pull from every planet whatever its range and applies it at once, without the
    /// doFixedUpdate flag. The first planet overwrites vMoveGravityDir, so the previous call's
    /// total is discarded, and only x and y are accumulated.
    /// </summary>
    void GravityAllPlanetsFixedUpdate(AnimatedObject go) {

        for (int planet = 0; planet < m_lPlanets.Count; planet++) {
           MyF.m_gModableAnimatedObject = m_lPlanets[planet];
           if (Vector3.Distance(go.tMyTran.position, MyF.m_gModableAnimatedObject.tMyTran.position) < MyF.m_gModableAnimatedObject.fGravityDistance) {
           }
           m_vMoveVector = MyF.m_gModableAnimatedObject.tMyTran.position - go.tMyTran.position;
           m_vMoveVector.Normalize();
           m_fMoveSpeed = MyF.CalcGravity(go.rMyRig2D.mass, MyF.m_gModableAnimatedObject.fPlanetMass, go.tMyTran.position, MyF.m_gModableAnimatedObject.tMyTran.position, fGravityScaler);
           m_vMoveVector = m_vMoveVector * m_fMoveSpeed;

           if (planet == 0) {
                go.vMoveGravityDir.x = m_vMoveVector.x;
                go.vMoveGravityDir.y = m_vMoveVector.y;
           } else {
                go.vMoveGravityDir.x += m_vMoveVector.x;
                go.vMoveGravityDir.y += m_vMoveVector.y;
           }
        }
       go.rMyRig2D.AddForce(go.vMoveGravityDir * Time.fixedDeltaTime);
    }

    /// <summary>
    /// Sets the x and y scale to MyF.CreateOscillatingFloat between vStartScale.x and vStartScale.x
    /// + fPulseAmount at pulseSpeed, leaving z as is. Here fPulseAmount is added, whereas
    /// IncrementPulse2D uses it as a factor.
    /// </summary>
    void SinePulse2D(AnimatedObject go) {
       MyF.m_vModablePosV3 = go.tMyTran.localScale;
       MyF.m_vModablePosV3.y = MyF.m_vModablePosV3.x = MyF.CreateOscillatingFloat(go.vStartScale.x, go.vStartScale.x + go.fPulseAmount, go.pulseSpeed);
       go.tMyTran.localScale = MyF.m_vModablePosV3;
    }

    /// <summary>
    /// Steps the x and y scale by pulseSpeed on each call, not scaled by deltaTime. Scale grows
    /// until x passes vStartScale.x and shrinks until x reaches vStartScale.x × fPulseAmount. With
    /// start 1, amount 0.8 and speed 0.1, the scale runs down to about 0.8, back up past 1, and
    /// repeats. Nothing moves while paused.
    /// </summary>
    void IncrementPulse2D(AnimatedObject go) {
        if (RootLink.isTogglePaused() == false) {
            if (go.pulseflip) {
                MyF.m_vModablePosV3 = go.tMyTran.localScale;
                MyF.m_vModablePosV3.y = MyF.m_vModablePosV3.x = go.tMyTran.localScale.x + go.pulseSpeed;
                go.tMyTran.localScale = MyF.m_vModablePosV3;

                if (go.tMyTran.localScale.x > go.vStartScale.x) { go.pulseflip = !go.pulseflip; }
            }
            else {
                MyF.m_vModablePosV3 = go.tMyTran.localScale;
                MyF.m_vModablePosV3.y = MyF.m_vModablePosV3.x = go.tMyTran.localScale.x - go.pulseSpeed;
                go.tMyTran.localScale = MyF.m_vModablePosV3;

                if (go.tMyTran.localScale.x <= go.vStartScale.x * go.fPulseAmount) { go.pulseflip = !go.pulseflip; }
            }
        }
    }

    /// <summary>
    /// Same stepping as IncrementPulse2D but on all three axes, with the lower bound fixed at half
    /// of vStartScale.x.
    /// </summary>
    void Pulse3D(AnimatedObject go) {
                if(go.pulseflip) {
                    MyF.m_vModablePosV3 = go.tMyTran.localScale;
                    MyF.m_vModablePosV3.x += go.pulseSpeed;
                    MyF.m_vModablePosV3.y += go.pulseSpeed;
                    MyF.m_vModablePosV3.z += go.pulseSpeed;
                    go.tMyTran.localScale = MyF.m_vModablePosV3;

                    if(go.tMyTran.localScale.x > go.vStartScale.x) { go.pulseflip = !go.pulseflip; }
                } else {
                    MyF.m_vModablePosV3 = go.tMyTran.localScale;
                    MyF.m_vModablePosV3.x -= go.pulseSpeed;
                    MyF.m_vModablePosV3.y -= go.pulseSpeed;
                    MyF.m_vModablePosV3.z -= go.pulseSpeed;
                    go.tMyTran.localScale = MyF.m_vModablePosV3;

                    if(go.tMyTran.localScale.x <= go.vStartScale.x / 2) { go.pulseflip = !go.pulseflip; }
                }
    }

    /// <summary>
    /// Moves the transform straight toward tMoveToTarget at fMoveToTargetSpeed units per second; a
    /// missile is also turned by MyF.LookatDir, given the direction pointing from the target to
    /// itself. Rigidbody velocity is zeroed so physics adds no drift to this direct movement.
    /// </summary>
    void GravityAstroid(AnimatedObject go) {
        switch (go.sTranName) {
            case MyF.sIronBarNm:
                break;
            case MyF.sGoldBarNm:
                break;
            case MyF.sDiamondBarNm:
                break;
            case MyF.sMissileNm:
               go.tMyTran.rotation = MyF.LookatDir( (go.tMyTran.position - go.tMoveToTarget.position).normalized, Vector3.forward);
               break;

        }

        if (go.bHasRig2d == true) { if (go.rMyRig2D.velocity != Vector2.zero) { go.rMyRig2D.velocity = Vector2.zero; } }

        m_vMoveVector = (go.tMoveToTarget.position - go.tMyTran.position).normalized;
        go.tMyTran.position += m_vMoveVector * go.fMoveToTargetSpeed * Time.deltaTime;
    }

    void AGravityAstroid(AnimatedObject go) {
       if( Vector3.Distance(go.tMyTran.position, go.tMoveToTarget.position) < 3f) {
       }
    }

    /// <summary>
    /// Destroys the orb's GameObject once it is within 3 units of its target.
    /// </summary>
    void ProxyAstroid(AnimatedObject go) {
       if( Vector3.Distance(go.tMyTran.position, go.tMoveToTarget.position) < 3f) {
            Destroy(go.gameObject);
       }
    }

    void RadiationAstroid(AnimatedObject go) {
       if( Vector3.Distance(go.tMyTran.position, go.tMoveToTarget.position) < 3f) {

       }
    }

    /// <summary>
    /// Only the waypoint at iWaypointAt is processed: the orb moves toward it at fWaypointSpeed
    /// units per second and advances once within 0.1 units. Looping wraps the index, so with 3
    /// waypoints, reaching index 2 returns to 0. Otherwise waypointing switches off after the last
    /// one, leaving iWaypointAt equal to the array length.
    /// </summary>
    void Waypointing(AnimatedObject go) {
       if (go.bWaypointingLoop == true) {
           for(int i = 0; i < go.Waypoints.Length; i++) {
               if(go.iWaypointAt == i) {
                   if(Vector3.Distance(go.tMyTran.position, go.Waypoints[i].transform.position) > 0.1f) {
                       m_vMoveVector = (go.Waypoints[i].transform.position - go.tMyTran.position).normalized;
                       go.tMyTran.position += m_vMoveVector * go.fWaypointSpeed * Time.deltaTime;
                   } else {
                       go.iWaypointAt ++;
                       if (go.iWaypointAt >= go.Waypoints.Length) { go.iWaypointAt = 0; }
                   }
               }
           }
       } else {
            for (int i = 0; i < go.Waypoints.Length; i++) {
                if (go.iWaypointAt == i) {
                    if (Vector3.Distance(go.tMyTran.position, go.Waypoints[i].transform.position) > 0.1f) {
                        m_vMoveVector = (go.Waypoints[i].transform.position - go.tMyTran.position).normalized;
                        go.tMyTran.position += m_vMoveVector * go.fWaypointSpeed * Time.deltaTime;
                    } else {
                        go.iWaypointAt++;
                        if (go.iWaypointAt >= go.Waypoints.Length) { go.bWaypointing = false; }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Force-based variant that pushes the rigidbody toward the current waypoint and clamps its
    /// speed to fWaypointSpeed, with the same advance, wrap and stop rules as Waypointing.
    /// </summary>
    void Waypointing1(AnimatedObject go) {
       if (go.bWaypointingLoop == true) {
           for(int i = 0; i < go.Waypoints.Length; i++) {
               if(go.iWaypointAt == i) {
                   if(Vector3.Distance(go.tMyTran.position, go.Waypoints[i].transform.position) > 0.1f) {
                       m_vMoveVector = (go.Waypoints[i].transform.position - go.tMyTran.position).normalized;
                       go.rMyRig2D.AddForce(m_vMoveVector * go.fWaypointSpeed * Time.fixedDeltaTime);
                       go.rMyRig2D.velocity = Vector3.ClampMagnitude(go.rMyRig2D.velocity, go.fWaypointSpeed);
                   } else {
                       go.iWaypointAt ++;
                       if (go.iWaypointAt >= go.Waypoints.Length) { go.iWaypointAt = 0; }
                   }
               }
           }
       } else {
            for (int i = 0; i < go.Waypoints.Length; i++) {
                if (go.iWaypointAt == i) {
                    if (Vector3.Distance(go.tMyTran.position, go.Waypoints[i].transform.position) > 0.1f) {
                        m_vMoveVector = (go.Waypoints[i].transform.position - go.tMyTran.position).normalized;
                        go.rMyRig2D.AddForce(m_vMoveVector * go.fWaypointSpeed);
                        go.rMyRig2D.velocity = Vector3.ClampMagnitude(go.rMyRig2D.velocity, go.fWaypointSpeed);
                    } else {
                        go.iWaypointAt++;
                        if (go.iWaypointAt >= go.Waypoints.Length) { go.bWaypointing = false; }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns about z by fSpinSpeed degrees per second; bSpinClockwize selects a positive angle,
    /// otherwise a negative one.
    /// </summary>
    void Spin(AnimatedObject go) {
       if(go.bSpinClockwize == true) {
           go.tMyTran.Rotate(0,0,go.fSpinSpeed*Time.deltaTime);
       } else {
           go.tMyTran.Rotate(0,0,-go.fSpinSpeed*Time.deltaTime);
       }
    }

    /// <summary>
    /// Adds or subtracts fSpinSpeed from the angular velocity on every call, so repeated calls keep
    /// accelerating the spin.
    /// </summary>
    void SpinRig(AnimatedObject go) {

       if(go.bSpinClockwize == true) {
           go.rMyRig2D.angularVelocity += go.fSpinSpeed;
       } else {
           go.rMyRig2D.angularVelocity -= go.fSpinSpeed;
       }
    }

    /// <summary>
    /// Orbits the transform about Pivot on the z axis at fRotSpeed degrees per second;
    /// bRotClockwize true uses the negative angle.
    /// </summary>
    void RotateRoundPivot(AnimatedObject go) {

       if(go.bRotClockwize == false) {
           go.tMyTran.RotateAround(go.Pivot.position, Vector3.forward , go.fRotSpeed*Time.deltaTime);
       } else {
           go.tMyTran.RotateAround(go.Pivot.position, Vector3.forward, -go.fRotSpeed*Time.deltaTime);
       }

    }

    /// <summary>
    /// Same as RotateRoundPivot but centred on the bound planet, which is why doUpdate calls it
    /// only while bGravity is true.
    /// </summary>
    void RotateRoundPlanet(AnimatedObject go) {
       if(go.bRotClockwize == false) {
           go.tMyTran.RotateAround(go.sPlanetOn.tMyTran.position, Vector3.forward , go.fRotSpeed*Time.deltaTime);
       } else {
           go.tMyTran.RotateAround(go.sPlanetOn.tMyTran.position, Vector3.forward, -go.fRotSpeed*Time.deltaTime);
       }
    }

    /// <summary>
    /// Below 0.05 units per second the velocity direction is ignored, so a nearly stopped body
    /// keeps its last heading. bFixedLookAtDo is switched off only when the rigidbody rotation
    /// exactly equals the computed angle, and on in every other case.
    /// </summary>
    void LookAtVelocityAngle(AnimatedObject go) {
       if(go.rMyRig2D.velocity.magnitude > 0.05f) {
           go.fVelocityAngle = MyF.LookatDir(go.rMyRig2D.velocity, -Vector3.forward).eulerAngles.z;
           if (go.rMyRig2D.rotation == go.fVelocityAngle) {
               if (go.bFixedLookAtDo == true) { go.bFixedLookAtDo = !go.bFixedLookAtDo; }
           } else if (go.bFixedLookAtDo == false) { go.bFixedLookAtDo = !go.bFixedLookAtDo; }
       }
    }

    /// <summary>
    /// Starts the patrol coroutine once per orb; bPatrolingSetup stays true, so later frames skip
    /// it.
    /// </summary>
    void Patrol(AnimatedObject go) {
        if (go.bPatrolingSetup == false) {
            go.bPatrolingSetup = !go.bPatrolingSetup;
            go.CallPatrolCo();
        }
    }

    /// <summary>
    /// Builds a one-shot orbit kick. Velocity is zeroed, and the unit vector toward the planet is
    /// rotated by MyF.m_qEulerZ90 or MyF.m_qEulerZm90 to get the sideways direction. The magnitude
    /// comes from MyF.CalcOrbit with fOrbitScaler. bOrbit is cleared, so the kick repeats only when
    /// KeepAtOrbitDistance raises it again.
    /// </summary>
    void OrbitUpdate(AnimatedObject go) {
                go.rMyRig2D.velocity = Vector2.zero;
                if (go.bOrbitClockwize == true) {
                    go.vMoveOrbitDir = MyF.m_qEulerZ90 * (go.sPlanetOn.tMyTran.position - go.tMyTran.position).normalized;
                }
                else {
                    go.vMoveOrbitDir = MyF.m_qEulerZm90 * (go.sPlanetOn.tMyTran.position - go.tMyTran.position).normalized;
                }

               go.fOrbitVelocity = MyF.CalcOrbit(go.rMyRig2D.mass, go.sPlanetOn.fPlanetMass, go.tMyTran.position, go.sPlanetOn.tMyTran.position, fOrbitScaler);
               if(go.bDoOrbit == false) { go.bDoOrbit = !go.bDoOrbit; }
               if (go.bOrbit == true) { go.bOrbit = !go.bOrbit; }
    }

    /// <summary>
    /// Drag is held at zero while orbiting. The push points toward the planet with a magnitude of
    /// ten times fGravityVelocity, the value left by GravityFixedUpdate, which runs after this in
    /// doUpdate. Outside the margin, the push stays inward when the orb is farther than
    /// fStartGravityDist and is reversed outward when it is closer; both cases request a new orbit
    /// kick. With a start distance of 5, an orb at 5.1 is left alone, at 5.3 pulled in and at 4.7
    /// pushed out.
    /// </summary>
    void KeepAtOrbitDistance(AnimatedObject go) {
        if (go.rMyRig2D.drag != 0f) { go.rMyRig2D.drag = 0f; }
            go.vMoveKeepOrbitDir = (go.sPlanetOn.tMyTran.position-go.tMyTran.position).normalized * (go.fGravityVelocity*10);
            MyF.m_fModableFloat = Vector3.Distance(go.tMyTran.position, go.sPlanetOn.tMyTran.position);
        // Only acts when the distance differs from fStartGravityDist by fOrbitMargenAmount or more.
        if (checkinMargen(go.fStartGravityDist, MyF.m_fModableFloat, fOrbitMargenAmount) == false) {
            if (go.fStartGravityDist < MyF.m_fModableFloat) {
                if (go.bOrbit == false) { go.bOrbit = !go.bOrbit; }
                if (go.bDoKeepInOrbit == false) { go.bDoKeepInOrbit = !go.bDoKeepInOrbit; }
            } else {
                if (go.bOrbit == false) { go.bOrbit = !go.bOrbit; }
                go.vMoveKeepOrbitDir *= -1;
                if (go.bDoKeepInOrbit == false) { go.bDoKeepInOrbit = !go.bDoKeepInOrbit; }
            }
        }
    }

    /// <summary>
    /// True only strictly inside fLine ± fMargen; a position exactly on a bound counts as outside.
    /// </summary>
    bool checkinMargen(float fLine, float fPosition, float fMargen) {
        if ((fLine + fMargen) > fPosition && (fLine - fMargen) < fPosition) { return true; }
    return false;
    }

    /// <summary>
    /// Records the current position as the destination, jumps the transform with
    /// MyF.RandomTransformPos2D using -10 and 10, and starts MoveObj to bring it back; clearing
    /// mbMatrixMove makes this run once per request.
    /// </summary>
    void MatrixMove(AnimatedObject go) {
       go.vEndPos = go.tMyTran.position;
       MyF.RandomTransformPos2D(go.tMyTran, -10,10);
       StartCoroutine(MoveObj(go));
       go.mbMatrixMove = !go.mbMatrixMove;
    }

    /// <summary>
    /// Roughly every 0.01 s, the loop recomputes the distance to vEndPos and steps toward it at
    /// half of mfMatrixSpeed below 50 units and at full speed below 25. It moves only while
    /// fDistance, left from the previous step, is above 0.05. After that it snaps to vEndPos and
    /// resets fDistance to 100 so the next run starts moving. A destroyed orb ends the loop.
    /// </summary>
    IEnumerator MoveObj(AnimatedObject go) {
       while(true) {
       if(go) {
           if (go.fDistance > 0.05f) {
               go.fDistance = Vector3.Distance(go.vEndPos, go.tMyTran.position);
               if (go.fDistance < 50f) { m_fMoveSpeed = go.mfMatrixSpeed * 0.5f; }
               if (go.fDistance < 25f) { m_fMoveSpeed = go.mfMatrixSpeed; }
               go.tMyTran.position = Vector3.MoveTowards(go.tMyTran.position, go.vEndPos, m_fMoveSpeed * Time.deltaTime);
           } else { go.tMyTran.position = go.vEndPos; go.fDistance = 100; break; }
       } else { break; }
       yield return new WaitForSeconds(0.01f);
       }
    }

    /// <summary>
    /// Sets a default force of 5 when none is given, then picks a random direction from integer x
    /// and y in -180 to 179 and normalizes it. The bump is queued for doFixedUpdate, and bBumpRND
    /// is cleared so it fires once.
    /// </summary>
    void RandomBump(AnimatedObject go) {
        if(go.fBumpForce == 0) {
            go.fBumpForce = 5;
        }

       go.vBumpDir = Vector3.zero;
       go.vBumpDir.x = UnityEngine.Random.Range(-180,180);
       go.vBumpDir.y = UnityEngine.Random.Range(-180,180);
       go.vBumpDir.Normalize();

       if (go.bDoBumpForce == false) { go.bDoBumpForce = !go.bDoBumpForce; }
       go.bBumpRND = !go.bBumpRND;
    }

    /// <summary>
    /// Rotates the vector toward the planet by fBumpToPlanetAngle degrees about z, so 0 bumps
    /// straight at the planet and 180 straight away from it. The bump is queued once and
    /// bBumpToPlanet is cleared.
    /// </summary>
    void SetBumpToPlanet(AnimatedObject go) {
       go.vBumpDir = Vector3.zero;
       go.vBumpDir.z = go.fBumpToPlanetAngle;

       go.vBumpDir = Quaternion.Euler(go.vBumpDir) * (go.sPlanetOn.tMyTran.position - go.tMyTran.position);
       go.vBumpDir.Normalize();

       if (go.bDoBumpForce == false) { go.bDoBumpForce = !go.bDoBumpForce; }
       go.bBumpToPlanet = !go.bBumpToPlanet;
    }

    /// <summary>
    /// Destroys each orb's GameObject but leaves the entries in m_lOrbs; Unity treats them as null
    /// afterwards, and DeleteVoidObjects can prune them.
    /// </summary>
    public void DeleteAllOrbs() {
        for (int a = 0; a < m_lOrbs.Count; a++) {
            if (m_lOrbs[a]) { Destroy(m_lOrbs[a].gameObject); }
        }
    }

   /// <summary>
   /// Turns off bKeepInOrbit on every orb; it never turns it on.
   /// </summary>
   public void KeepOrbitToggleOrbs() {
       for(int i = 0; i < m_lOrbs.Count; i++) {
           if(m_lOrbs[i].bKeepInOrbit) {
               m_lOrbs[i].bKeepInOrbit = !m_lOrbs[i].bKeepInOrbit;
           }
       }
   }

    /// <summary>
    /// Walks backwards so RemoveAt does not shift entries not yet visited; == null uses Unity's
    /// comparison, so destroyed objects are removed as well as real nulls.
    /// </summary>
    void DeleteVoidObjects(List<AnimatedObject> m_go) {
        if (m_go != null) {
            for (int i = m_go.Count - 1; i >= 0; i--) {
                if (m_go[i] == null) { m_go.RemoveAt(i); }
            }
        }
    }

}
