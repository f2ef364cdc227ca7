/*
 * Tracks animation and physics state for pooled space objects and handles their life cycle. Awake
 * caches components, sets up planet and orb rigidbodies, and detaches the named waypoint and pivot
 * children. Start and OnEnable register the object in the Root's orb or planet list, and OnDisable
 * restores its start state and unregisters it. Trigger and collision callbacks record contacts and
 * may move the object onto the planet layer. Deaths go through DoDeactivateAnimatedObjectItem,
 * which either returns the object to the pool at once or waits for its smoke particles to finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimatedObject : MonoBehaviour 
{
	/// <summary>
	/// Cached from the tag in Awake; OnEnable and OnDisable compare it to choose which Root list to
	/// join or leave.
	/// </summary>
	public string sMyTag = string.Empty; 	
	public string sTranName;

	public Transform tMyTran;
	public GameObject gMyGameObj;

	public bool bHasRig2d;
	public Rigidbody2D rMyRig2D;
	/// <summary>
	/// Captured in Awake only for planet and orb rigidbodies; OnDisable writes it back as the mass
	/// so a reused object starts with its original mass.
	/// </summary>
	public float fStartMass;


	public float fSpeedMag;

	public bool bGotMoveToTarget;
	public Transform tMoveToTarget;
	public GameObject gMoveToTarget;
	public BSCollisionNSetup bsTargetLink;
	public float fMoveToTargetSpeed;

	public bool bSpinClockwize;
	public bool bSpin;
	public float fPlanetMass = 1500;
	public float fSpinSpeed = 10;


	public bool bOrbitClockwize;
	public bool bDoOrbit;
	public bool bOrbit;
	public Vector2 vMoveOrbitDir;
	public float fOrbitVelocity;

	public bool bKeepInOrbit;
	public bool bDoKeepInOrbit;
	public Vector2 vMoveKeepOrbitDir;


	public bool bRotClockwize;
	public bool bRotateRoundPivot;
	public Transform Pivot;

	public bool bLookAtPivot;
	public bool bLookAtVelocity;
	public bool bFixedLookAtDo;
	public float fVelocityAngle;

	public bool bDoGravityForce;
	public Vector2 vMoveGravityDir;

	public float fGravityVelocity;
	public bool bGravity;
	public bool bOrbitTrigger = true;
	public float fStartGravityDist;

	public AnimatedObject sStartPlanetOn;
	public AnimatedObject sPlanetOn;

	public float fRotSpeed = 10;

	public bool bGravityItem = true;

	public bool bWaypointing;
	public bool bWaypointingLoop;
	public GameObject[] Waypoints;
	public int iWaypointAt;
	public float fWaypointSpeed = 3;

	public bool bKeepInBoundry;
	public Vector3 vBoundryOrigin;

	public bool bTogglePatroling;
	public bool bPatrolingSetup;

	const int iStartforce = 5;

	public float fAtmosphereDrag = .3f;
	public float fAtmosphereAngularDrag = 0;

	public float fGravityDistance;
	public float fGravityClampDistance;

	public float fAtmosphereDistance;

	public bool bIncrementPulseObj;
	public bool bSinePulseObj;
	public Vector3 vStartScale;

	public float pulseSpeed = .001f;
	public float fPulseAmount = .95f;
	public bool pulseflip;

	//Maxtrix Moves
	public bool mbMatrixMove;
	public float mfMatrixSpeed = 2f;
	public float fDistance = 100;
	public Vector3 vStartPos;
	public Vector3 vEndPos;

	//PLayer bullet shoot and triggered and collided objects.
	public bool bDoBumpForce;

	public bool bBumpRND;

	public bool bBumpToPlanet;
	public float fBumpToPlanetAngle;

	public bool bBumpBumpMyOwn;
	public Vector3 vBumpDir;
	public float fBumpForce;


	public BSCollisionNSetup bscollLink;

	Root RootLink;
	string sStartLayerNm;
	/// <summary>
	/// Stays false until Start flips it, so the first OnEnable registers nothing and Start's own
	/// OnEnable call does the first registration; later re-enables register directly.
	/// </summary>
	bool BDoneSetup;

	public bool bTriggered;
	public List<GameObject> lItemsTriggered;

	public bool bCollided;
	public GameObject colidedObject;
	public List<GameObject> lItemsHit;


	public bool bShinkstarted;

	void Awake()
	{
		bscollLink = gameObject.GetComponent<BSCollisionNSetup>();

		if( !RootLink )
		{
			// The Root is looked up by object name once; if no such object exists, Find returns
			// null and GetComponent throws.
			RootLink = GameObject.Find(MyF.sRootScriptGO).GetComponent<Root>();
		}
		sMyTag = tag;
		tMyTran = transform;
		gMyGameObj = gameObject;
		rMyRig2D = gameObject.GetComponent<Rigidbody2D>();
        if(rMyRig2D)
        {
            bHasRig2d = true;
            // Planets get extrapolation, no gravity or drag, and the planet layer, all before the
            // start layer name is saved. Orbs get interpolation but keep their layer.
            if (tMyTran.tag == MyF.sPlanetTag)
            {
                rMyRig2D.interpolation = RigidbodyInterpolation2D.Extrapolate;
                rMyRig2D.gravityScale = 0;
                rMyRig2D.angularDrag = 0;
                rMyRig2D.drag = 0;
                fStartMass = rMyRig2D.mass;
                MyF.SetGameObjectCollisionLayer(gMyGameObj, MyF.sPlanetLayerName);
            }
            else if (tMyTran.tag == MyF.sOrbTag)
            {
                rMyRig2D.interpolation = RigidbodyInterpolation2D.Interpolate;
                rMyRig2D.gravityScale = 0;
                rMyRig2D.angularDrag = 0;
                rMyRig2D.drag = 0;

                fStartMass = rMyRig2D.mass;
            }

            
        }
		// Saved after a planet's move to Ground, so the pool's reset keeps it there.
		sStartLayerNm = LayerMask.LayerToName( gMyGameObj.layer );

		vStartScale = tMyTran.localScale;
		vStartPos = tMyTran.position;

		if( tMyTran.childCount > 0 )
		{
			if( Waypoints.Length > 0 )
			{
				// Places each child named "Waypoint" plus an index into that slot, e.g. a child
				// "Waypoint2" goes to Waypoints[2]; the array must already be sized, and indices
				// at or beyond its length are never matched.
				for( int i = 0;i < tMyTran.childCount; i++)//Assign found waypoints in actual order
				{
					for( int iWayPointCount = 0; iWayPointCount < Waypoints.Length; iWayPointCount++ )
					{
						if( tMyTran.GetChild(i).name == "Waypoint" + iWayPointCount.ToString() ) 
						{
							Waypoints[iWayPointCount] = tMyTran.GetChild(i).gameObject;
						}
					}
				}

				// Every slot must have been filled by the matching above before this reads its
				// transform; detaching to the scene root stops the waypoints from moving with this
				// object.
				for(int i =0 ;i < Waypoints.Length; i++)
				{
					Waypoints[i].transform.parent = null;
				}
			}

			for( int i = 0; i < tMyTran.childCount; i++ )
			{
				Transform tTran = tMyTran.GetChild(i);
				if( tTran.name == "Pivot" )
				{
					Pivot = tTran;
					// Detached like the waypoints, so the pivot keeps its world position while
					// this object moves.
					Pivot.parent = null;
				}
			}
		}
	}

    void OnEnable()
    {
        if (BDoneSetup)
        {
            if (sMyTag == MyF.sOrbTag)
            {
                FuncAddToList(RootLink.AnimateSpaceItems.m_lOrbs);
            }
            else if (sMyTag == MyF.sPlanetTag)
            {
                FuncAddToList(RootLink.AnimateSpaceItems.m_lPlanets);
            }
        }
    }

    void Start()
    {
        // Start runs once per component, so this flip happens once and then performs the first
        // registration through OnEnable.
        BDoneSetup = !BDoneSetup;
        OnEnable();
    }

	void OnDisable()
	{
		if( rMyRig2D )
		{
			rMyRig2D.mass = fStartMass;
			rMyRig2D.velocity = Vector2.zero;
			rMyRig2D.angularVelocity = 0;
			rMyRig2D.drag = 0;
		}

		if( tMyTran )
		{
			tMyTran.rotation =  MyF.m_qIdentity;
			tMyTran.localScale = vStartScale;
		}

		if( gMyGameObj )
		{
			// Restores the layer saved in Awake, undoing any switch to the planet layer made by
			// OnCollisionEnter2D.
			gMyGameObj.layer = LayerMask.NameToLayer(sStartLayerNm);
		}

		if( bGotMoveToTarget )
		{
			bGotMoveToTarget = !bGotMoveToTarget;
		}

		bsTargetLink = null;
		tMoveToTarget = null;
		gMoveToTarget = null;

		if( bPatrolingSetup )
		{
			bPatrolingSetup = !bPatrolingSetup;
		}
		

		if( sMyTag == MyF.sOrbTag )
		{
			// List.Remove returns false without error if the object was never added.
			FuncRemoveFromList( RootLink.AnimateSpaceItems.m_lOrbs );
		}
		if( sMyTag == MyF.sPlanetTag )
		{
			FuncRemoveFromList( RootLink.AnimateSpaceItems.m_lPlanets );
		}

		bTriggered = false;
		lItemsTriggered.Clear();

		bCollided = false;
		lItemsHit.Clear();

		bGravity = false;
		sPlanetOn = null;
		sStartPlanetOn = null;

		if( bBumpToPlanet || bBumpBumpMyOwn || bBumpRND  )
		{
			bBumpToPlanet = bBumpBumpMyOwn = bBumpRND = false;  
		}
		fBumpForce = 0;

		if( bLookAtVelocity )
		{
			bLookAtVelocity = !bLookAtVelocity;
		}

		if( bTogglePatroling )
		{
			bTogglePatroling = !bTogglePatroling;
		}
		if( bOrbitClockwize )
		{
			bOrbitClockwize = !bOrbitClockwize;
		}	

		vBoundryOrigin = Vector3.zero;
		bKeepInBoundry = false;

		bOrbit = false;
		fOrbitVelocity = 0;
	}

	/// <summary>
	/// Enter and Stay both record the other object, so an overlap that already exists is still
	/// caught; the Contains check keeps each object listed once.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) 
	{
		if( !bTriggered )
		{
			bTriggered = true;						
		}		

		// Entries are removed only in OnDisable, so objects that have left the trigger stay in the
		// list.
		if( !lItemsTriggered.Contains( other.gameObject ) )
		{
			lItemsTriggered.Add(other.gameObject);
		}
	}

	void OnTriggerStay2D(Collider2D other) 
	{
		if( !bTriggered )
		{
			bTriggered = true;						
		}		

		if( !lItemsTriggered.Contains( other.gameObject ) )
		{
			lItemsTriggered.Add(other.gameObject);
		}
	}

	void OnCollisionEnter2D(Collision2D col) 
	{
		if( !bCollided )
		{
			bCollided = true;						
		}			

		if( !lItemsHit.Contains( col.gameObject ) )
		{
			lItemsHit.Add(col.gameObject);
		}

		colidedObject = col.gameObject;

		// A planet hit has effect only once sPlanetOn is set: non-projectile items take that
		// planet's atmosphere drag, and items not excluded by DontMakeGroundItems join the planet
		// layer.
		if( colidedObject.tag == MyF.sPlanetTag )
		{
			if( sPlanetOn )
			{
				if(!MyF.isProjectileItemNm(sTranName)  )
				{				
					rMyRig2D.drag = sPlanetOn.fAtmosphereDrag;
				}
						
				
				if(!MyF.DontMakeGroundItems(sTranName))
				{
					MyF.SetGameObjectCollisionLayer(gMyGameObj,MyF.sPlanetLayerName);
				}
			}
		}
		else if( colidedObject.tag == MyF.sOrbTag )
		{
			// An orb touching another orb already on the planet layer joins that layer too, so
			// grounding passes along chains of touching orbs.
			if(tMyTran.tag == MyF.sOrbTag )
			{
				if(col.gameObject.layer == LayerMask.NameToLayer(MyF.sPlanetLayerName) )
				{
					if(!MyF.DontMakeGroundItems(sTranName)   )
					{
						MyF.SetGameObjectCollisionLayer(gMyGameObj,MyF.sPlanetLayerName);
					}
				}
			}
		}
	}

	void FuncAddToList( List<AnimatedObject> list )
	{
		list.Add( this );
	}
	
	void FuncRemoveFromList( List<AnimatedObject> list )
	{
		if( list.Remove( this ) )
		{
		}
	}

	public void SetupKeepInBoundry( Vector3 pos )
	{
		vBoundryOrigin = pos;
		bKeepInBoundry = true;
	}

    public void CallShrinkDie( float wait )
    {
        StartCoroutine(ShrinkDie(wait));
    }

	IEnumerator ShrinkDie( float wait )
	{
		while( true )
		{
			yield return new WaitForSeconds( wait );

			// Only x is tested, but all axes halve. From scale 1 the waits give 0.5, 0.25, 0.125,
			// 0.0625, and the fifth wait deactivates the object.
			if(tMyTran.localScale.x > .1f)
			{
				tMyTran.localScale = tMyTran.localScale * .5f;
			}
			else
			{

                DoDeactivateAnimatedObjectItem();

				break;
			}			
		}
		yield return null;
	}

	public void CallWaitNDie( float wait )
	{
		StartCoroutine(WaitNDie(wait));
	}

	IEnumerator WaitNDie( float wait )
	{
		yield return new WaitForSeconds( wait );

		DoDeactivateAnimatedObjectItem();


	}

	public void StopMovement( )
	{
		if( bHasRig2d )
		{
			rMyRig2D.velocity = Vector2.zero;
		}
	}

	public void CallPatrolCo()
	{
		StartCoroutine(PatrolItem());
	}

	IEnumerator PatrolItem( )
	{

	    while(true)
		{
			if( bTogglePatroling )
			{			
				// Reverses the orbit direction once per second while patrolling is on; turning
				// bTogglePatroling off ends the loop within a second and clears bPatrolingSetup.
				bOrbitClockwize = !bOrbitClockwize;
                bOrbit = true;

				yield return new WaitForSeconds( 1f );
			}
			else
			{
				bPatrolingSetup = false;
				break;
			}
		}
		yield return null;
	}

    public void DoDeactivateAnimatedObjectItem()
    {
        // Missiles and sentry satellites always die with particles, asteroids only while their
        // smoke object is active, and everything else goes straight to the pool.
        switch (sTranName)
        {
            case MyF.sMissileNm:
                DoDieWithParticals();
                break;
            case MyF.sSentrySatNm:
                DoDieWithParticals();
                break;
            case MyF.sAsteroidNthNm:
                if (bscollLink.gSmokeObject.activeSelf)
                {
                    DoDieWithParticals();
                }
                else
                {
                    DieToPool();
                }
                break;
            default:
                DieToPool();
                break;
        }
    }
    
    IEnumerator WaitDieParticals()
    {
        while(true)
        {
            // Polls every 0.02 seconds until the smoke system has no live particles, then pools
            // the object; the loop also exits if the object was deactivated meanwhile.
            yield return new WaitForSeconds(0.02f);

            if (bscollLink.psMySmoke.particleCount == 0)
            {
                DieToPool();
                break;
            }

            if(!gMyGameObj.activeSelf)
            {
                break;
            }
            
        }
        yield return null;
    }
    
    void DoDieWithParticals()
    {
        bscollLink.TurnOffForPoolDie();
        StartCoroutine(WaitDieParticals());
    }
    
    void DieToPool()
    {
        if (gMyGameObj)
        {
            // Deactivating runs OnDisable at once, which resets physics, scale, layer and flags
            // and unregisters the object before it is unparented and moved to the pool holding
            // position.
            gMyGameObj.SetActive(false);

            if (tMyTran.parent)
            {
                tMyTran.parent = null;
            }
            tMyTran.position = RootLink.PoolingMangerLink.PoolingHoldingPos;


            
            if (bscollLink)
            {
                // Marks the collision component as dead before the object waits in the pool.
                if (bscollLink.bisAlive)
                {
                    bscollLink.bisAlive = false;
                }

                if(bscollLink.psMySmoke)
                {
                    bscollLink.psMySmoke.Play();
                }
            }
        }
    }
}
