/*
 * Keeps a pool of sprite particles under this object and launches them one at a time, spread
 * around the line toward a target point. Start builds the pool of inactive myPartical objects.
 * TurnOn starts ShootfromEmitter, which revives each dead particle, resets its look and lifetime
 * and hands it a force and spin that the particle applies itself. Particles die when their
 * lifetime ends and are reused on a later pass, and TurnOff stops the loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MySpriteEmitter : MonoBehaviour {

    public Sprite[] m_aSprites;
    public List<myPartical> m_lparticlesPool;
    /// <summary>
    /// The default of -1 sets every bit, so no layer is ignored.
    /// </summary>
    public LayerMask m_lCollideWith = -1;
    PhysicsMaterial2D m_PhysicsMaterial2D;
    public int m_iPoolSize = 10;
    public Vector3 StartScale, EndScale;
    public float ParticalLifeTime = 5;
    public float m_fParticalDrag = 0.4f;
    Vector3 m_vMoveVector;
    /// <summary>
    /// Half-width in degrees of the random spread around the From-to-To line.
    /// </summary>
    public int DisperssAngle = 10;
    public GameObject EmittFromPos, EmittToPos;
    public float m_fEmittWait = 1;
    public float m_fEmittForce = 20;
    public float m_fEmittSpinForce = 40;
    public Vector3 WaitWhenDeadPos;
    /// <summary>
    /// Guards TurnOn and TurnOff so only one emit loop runs; if it is set true in the Inspector,
    /// TurnOn does nothing until TurnOff is called.
    /// </summary>
    public bool ToggleSmoke;

    uint deadcount;
    myPartical sParticalLink;

    private void Awake()
    {
        adjustCollisionLayers();
    }
    void Start ()
    {
        adjustCollisionLayers();
        // The material must exist before the pool is built, because CreateParticle shares it with
        // every collider.
        m_PhysicsMaterial2D = new PhysicsMaterial2D("ParticalMat");
        m_PhysicsMaterial2D.friction = 0.1f;
        m_PhysicsMaterial2D.bounciness = 0.1f;

        m_lparticlesPool = new List<myPartical>();
        for (int i = 0; i < m_iPoolSize; i++)
        {
            myPartical p = CreateParticle("Partical" + i);
            m_lparticlesPool.Add(p);
        }
    }

    public void TurnOn()
    {
        if (ToggleSmoke == false)
        {
            StartCoroutine("ShootfromEmitter");
            ToggleSmoke = !ToggleSmoke;
        }
    }
    public void TurnOff()
    {
        if (ToggleSmoke == true)
        {
            StopAllCoroutines();
            ToggleSmoke = !ToggleSmoke;
        }
    }

    myPartical CreateParticle(string name)
    {
        GameObject m_GameObject = new GameObject(name);
        m_GameObject.transform.localScale = StartScale;
        m_GameObject.transform.parent = this.transform;
        m_GameObject.transform.position = WaitWhenDeadPos ;
        // Particles take the emitter's layer, so the rules from adjustCollisionLayers apply to
        // them.
        m_GameObject.layer = gameObject.layer;

        m_GameObject.AddComponent<SpriteRenderer>();

        SpriteRenderer m_renderer = (SpriteRenderer)m_GameObject.GetComponent<Renderer>();
        // m_aSprites must hold at least one sprite, or this index fails.
        int index = Random.Range(0, m_aSprites.Length);
        m_renderer.sprite = m_aSprites[index];

        Rigidbody2D m_Rigidbody2D = m_GameObject.AddComponent<Rigidbody2D>();
        m_Rigidbody2D.mass = 1;
        m_Rigidbody2D.gravityScale = 0;
        m_Rigidbody2D.drag = m_fParticalDrag;

        EdgeCollider2D m_Collider2D = m_GameObject.AddComponent<EdgeCollider2D>();
        m_Collider2D.sharedMaterial = m_PhysicsMaterial2D;
       
        // myPartical is added last; its Start later switches the object off and marks it dead.
        return m_GameObject.AddComponent<myPartical>();
    }

    IEnumerator ShootfromEmitter()
    {
        while (true)
        {
            deadcount = 0;
            for (int i=0; i < m_iPoolSize; i++)
            {
                sParticalLink = m_lparticlesPool[i];
                if (sParticalLink.Dead == true)
                {
                    deadcount++;
                    sParticalLink.Dead = false;
                    // Dead particles are inactive, so the toggle activates this one.
                    sParticalLink.gMyGObject.SetActive(!sParticalLink.gMyGObject.activeSelf);
                    //position it at where it needed to go to
                    sParticalLink.m_tMyTran.position = EmittFromPos.transform.position;
                    //create the direction it will go
                    m_vMoveVector = EmittToPos.transform.position - EmittFromPos.transform.position;
                    //random rotation
                    MyF.m_vModablePosV3.x = 0;
                    MyF.m_vModablePosV3.y = 0;
                    // Integer Random.Range excludes the maximum, so with 10 the angle runs from
                    // -10 to 9 degrees.
                    MyF.m_vModablePosV3.z = Random.Range((-DisperssAngle), (+DisperssAngle));
                    m_vMoveVector = Quaternion.Euler(MyF.m_vModablePosV3) * m_vMoveVector;
                    //remove any movement on the Rigidbody2D associated with it
                    if (sParticalLink.m_rMyRig.velocity != Vector2.zero)
                    {
                        sParticalLink.m_rMyRig.velocity = Vector2.zero;
                        sParticalLink.m_rMyRig.angularVelocity = 0f;
                    }
                    //make impulse to move it out of the pool
                    MyF.m_vModablePosV2.x = m_vMoveVector.x;
                    MyF.m_vModablePosV2.y = m_vMoveVector.y;
                    // The move vector is not normalized, so the launch force grows with the
                    // distance between the From and To objects; the particle applies it in its
                    // next FixedUpdate.
                    sParticalLink.vForceSize = MyF.m_vModablePosV2 * m_fEmittForce;
                    sParticalLink.bDoForce = true;
                    //make impulse for the spin
                    sParticalLink.m_rMyRig.angularVelocity += Random.Range(-m_fEmittSpinForce, m_fEmittSpinForce);
                    //set up how long it will be alive
                    if (sParticalLink.lifetime != ParticalLifeTime)
                    {
                        sParticalLink.lifetime = ParticalLifeTime;
                    }
                    //make colour alpha normal at path
                    MyF.m_cModableColor.r = 1.0f;
                    MyF.m_cModableColor.g = 1.0f;
                    MyF.m_cModableColor.b = 1.0f;
                    MyF.m_cModableColor.a = 1.0f;
                    sParticalLink.spriteR.color = MyF.m_cModableColor;
                    //start scale if it was resized
                    if (sParticalLink.m_tMyTran.localScale!=StartScale)
                    {
                        sParticalLink.m_tMyTran.localScale = StartScale;
                    }
                    //trigger
                    sParticalLink.Emitted = true;

                    // Emitted makes the particle's Update start its lifetime countdown. One wait
                    // per emitted particle, so particles leave at m_fEmittWait intervals.
                    yield return new WaitForSeconds(m_fEmittWait);
                }
            }
            // A pass that finds no dead particle never yields, so this wait keeps the endless loop
            // from freezing the frame.
            if (deadcount == 0)
            {
                Debug.Log("no dead in pool to use");
                yield return new WaitForSeconds(m_fEmittWait);
            }
        }
    }
    //Collisions with walls
    void adjustCollisionLayers()
    {
        int iLayer = this.gameObject.layer;
        for (int i = 0; i < 32; i++)
        {
            // bState is true when bit i is clear, so that layer pair is ignored; for example, a
            // mask holding only layer 8 keeps collisions with layer 8 alone. IgnoreLayerCollision
            // changes the global 2D layer matrix, not just this emitter.
            bool bState = !((m_lCollideWith.value & (1 << i)) == (1 << i));
            Physics2D.IgnoreLayerCollision(iLayer, i, bState);
        }
    }
}
