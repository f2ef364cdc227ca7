/*
 * One pooled particle driven by its parent MySpriteEmitter. The emitter revives it and sets its
 * force, lifetime and Emitted flag. This component applies the force once, counts down the
 * lifetime, and grows and fades the sprite each frame while it is alive. When the lifetime ends it
 * marks itself dead, switches off and parks at the emitter's wait position until it is reused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class myPartical : MonoBehaviour {


    [System.NonSerialized]
    public Transform m_tMyTran;
    [System.NonSerialized]
    public GameObject gMyGObject;
    [System.NonSerialized]
    public Rigidbody2D m_rMyRig;
    /// <summary>
    /// Dead and inactive go together: the emitter revives only dead particles, and Update switches
    /// a live object off once Dead is set.
    /// </summary>
    [System.NonSerialized]
    public bool Dead = true;
    [System.NonSerialized]
    public bool Emitted = false;
    [System.NonSerialized]
    public float lifetime;
    MySpriteEmitter MySpriteEmitterLink;
    [System.NonSerialized]
    public SpriteRenderer spriteR;
    [System.NonSerialized]
    public bool bDoForce = false;
    [System.NonSerialized]
    public Vector2 vForceSize;

    private void Start()
    {
        m_tMyTran = this.transform;
        gMyGObject = this.gameObject;
        m_rMyRig = this.GetComponent<Rigidbody2D>();
        // The parent must carry MySpriteEmitter, because its EndScale and WaitWhenDeadPos are read
        // later.
        MySpriteEmitterLink = m_tMyTran.parent.GetComponent<MySpriteEmitter>();
        if (MySpriteEmitterLink == null)
        {
            Debug.Log("No MySpriteEmitter");
        }
        spriteR = m_tMyTran.GetComponent<SpriteRenderer>();
        if (spriteR == null)
        {
            Debug.Log("No spriteLink");
        }
        spriteR.sortingLayerName = "FG";
        if (MySpriteEmitterLink.gameObject.name == "SpriteEmitterRocket")
        {
            spriteR.sortingOrder = -3;
        }
        else
        {
            spriteR.sortingOrder = 2;
        }
        // A fresh object is active, so it starts Dead and is switched off, and OnDisable then
        // parks it.
        Dead = gMyGObject.activeSelf;
        gMyGObject.SetActive(!gMyGObject.activeSelf);
    }

    void Update()
    {
        if (Emitted == true)
        {
            StartCoroutine(LifeToLive());
            Emitted = !Emitted;
        }
        if (Dead == false)
        {
            MyF.m_vModablePosV3 = m_tMyTran.localScale;
            if (MyF.m_vModablePosV3.x != MySpriteEmitterLink.EndScale.x)
            {
                if (MyF.m_vModablePosV3.x < MySpriteEmitterLink.EndScale.x)
                {
                    // Grows x and y by 0.003 per frame until x reaches EndScale.x, then snaps to
                    // EndScale; for example, going from 1 to 1.3 takes about 100 frames.
                    MyF.m_vModablePosV3.x += 0.0030f;
                    MyF.m_vModablePosV3.y += 0.0030f;
                    m_tMyTran.localScale = MyF.m_vModablePosV3;
                }
                else
                {
                    m_tMyTran.localScale = MySpriteEmitterLink.EndScale;
                }
            }
            MyF.m_cModableColor = spriteR.color;
            if (MyF.m_cModableColor.a != 0)
            {
                if (MyF.m_cModableColor.a < 0f)
                {
                    MyF.m_cModableColor.a = 0f;
                    spriteR.color = MyF.m_cModableColor;
                }
                else
                {
                    // Fades 0.01 alpha per frame, so an opaque sprite is clear after about 100
                    // frames; a dip below zero is clamped on the next frame.
                    MyF.m_cModableColor.a -= (0.01f);
                    spriteR.color = MyF.m_cModableColor;
                }
            }
        }
        else
        {
            gMyGObject.SetActive(!gMyGObject.activeSelf);
        }
    }

    void OnDisable()
    {
        // Cancels a pending LifeToLive so a reused particle does not die early from an old
        // countdown.
        StopAllCoroutines();
        Dead = true;
        if (m_rMyRig)
        {
            m_rMyRig.velocity = Vector2.zero;
            m_rMyRig.angularVelocity = 0;
            m_tMyTran.position = MySpriteEmitterLink.WaitWhenDeadPos;
        }
    }

    void FixedUpdate()
    {
        if (bDoForce == true)
        {
            // The default force mode applies this for one physics step only.
            m_rMyRig.AddForce(vForceSize);
            bDoForce = !bDoForce;
        }
    }

    IEnumerator LifeToLive()
    {
        yield return new WaitForSeconds(lifetime);
        Dead = !Dead;
    }
}
