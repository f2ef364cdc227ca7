/*
 * Shows a medal sprite on this object's Image, chosen from the wave count in
 * RootLink.SceneManagerLink. Awake, Start and OnEnable each look up Root on the object named
 * "RootManager" when it isn't cached, and then call SetMedal. The medal is therefore refreshed
 * whenever the object is enabled again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Medal : MonoBehaviour {
    private GameManager GameManagerLink;
    private Root RootLink;
    private Image m_MyGuiTextObj;
    public Sprite m_sDiamond;
    public Sprite m_sPlatinum;
    public Sprite m_sGold;
    public Sprite m_sSilver;
    public Sprite m_sBronze;
    public Sprite m_sNon;
    private void OnEnable()
    {
        if (RootLink == null)
        {
			RootLink = GameObject.Find ("RootManager").GetComponent<Root> ();
		}
        SetMedal(RootLink.SceneManagerLink.iWaveCount);
    }
	void Awake () {
            if (RootLink == null)
            {
			    RootLink = GameObject.Find ("RootManager").GetComponent<Root> ();
		    }
		SetMedal (RootLink.SceneManagerLink.iWaveCount);
    }
    void Start()
    {
        if (RootLink == null)
        {
            RootLink = GameObject.Find("RootManager").GetComponent<Root>();
        }
        SetMedal(RootLink.SceneManagerLink.iWaveCount);
    }
	void SetMedal  (int iScore) {
    if(m_MyGuiTextObj == null)
       {
           m_MyGuiTextObj = gameObject.GetComponent<Image> ();
       }
       // Thresholds are tested from the highest down, and the first match wins: a score of 250
       // fails 1000 and 500 and gets Gold, while 49 falls through to m_sNon.
       if (iScore >= 1000)
       {
           setGUITexture(m_sDiamond);
       }
       else if (iScore >= 500)
       {
           setGUITexture(m_sPlatinum);
       }
       else if (iScore >= 200)
       {
           setGUITexture(m_sGold);
       }
       else if (iScore >= 100)
       {
           setGUITexture(m_sSilver);
       }
       else if (iScore >= 50)
       {
           setGUITexture(m_sBronze);
       }
       else
       {
           setGUITexture(m_sNon);
       }
	}
    void setGUITexture(Sprite A) { 
    // A Unity Object converts to false when it is null or destroyed. In that case the current
    // sprite stays and the object's name is logged.
    if(A)
    {
        if(m_MyGuiTextObj.sprite != A)
        {
            m_MyGuiTextObj.sprite = A;
        }
    }else{
        Debug.Log("Sprite Not Set!:objNm:"+name);
    }
	}
}
