/*
 * Wires up a player object in Awake: the BikeBrain component, an OilPos transform and two
 * SpriteRenderers. It then shows entry iNormal of each sprite set. SetBodySprite and SetBikeSprite
 * let other code swap either sprite by index through MyF.getSpriteFromSet, using the renderers
 * found in Awake.
 */
using UnityEngine;

public class myPlayerS : MonoBehaviour
{
    [System.NonSerialized]public int iDead = 1;
    [System.NonSerialized]public bool playeralive = true;
    public Transform tCrashCheck;
    public Transform tCrashCheck2;
    public bool bCrashCheck;
    public Transform tOilPos;
    private SpriteRenderer srBikeSpriteLink;
    private SpriteRenderer srBodySpriteLink;
    public Sprite[] BikeSpriteSet;
    public Sprite[] BodySpriteSet;
    [System.NonSerialized]public int iNormal = 0;
    [System.NonSerialized] public BikeBrain CarMoveLink;
	
	void Awake()
	{
		CarMoveLink = gameObject.GetComponent<BikeBrain>();
		if (!CarMoveLink)
			Debug.Log ("no car link");
        
        // Searches only the first child's direct children. If several are named OilPos, the last
        // one found wins.
        for (int x = 0; x < transform.GetChild(0).childCount;x++)
        {
            if (transform.GetChild(0).GetChild(x).name == "OilPos")
                tOilPos = transform.GetChild(0).GetChild(x);
        }
            
        if(!tOilPos)
            Debug.Log("no tOilPos");
        //chain links the renderer
        srBikeSpriteLink = transform.GetChild(0).GetComponent<SpriteRenderer>();
        // Depends on child order: the bike renderer sits on the first child, and the body renderer
        // on the first child of the second child.
        srBodySpriteLink = transform.GetChild(1).GetChild(0).GetComponent<SpriteRenderer>();
        //sets sprite to normal
        SetBodySprite(iNormal);
        SetBikeSprite(iNormal);
    }
    public void SetBodySprite(int iSpriteInSet)
    {
        MyF.getSpriteFromSet(ref srBodySpriteLink, BodySpriteSet, iSpriteInSet);
    }
    public void SetBikeSprite(int iSpriteInSet)
    {

        MyF.getSpriteFromSet(ref srBikeSpriteLink, BikeSpriteSet, iSpriteInSet);
    }
}
