/*
 * Keeps a GUI element's width in proportion to its height on screen by setting the transform's x
 * scale every frame from its y scale, the camera aspect and a width/height ratio. Start picks that
 * ratio once: from the texture's pixel size when a GUITexture is present, 1:1 for a GUIText, and
 * the 100:100 default otherwise. Because of ExecuteInEditMode, the rescaling also runs in the
 * editor.
 */
using UnityEngine;

//changed to editor run time :)
[ExecuteInEditMode]
public class GuiElementRatio : MonoBehaviour {
    public Vector2 scaleOnRatio1 = new Vector2(0.1f, 0.1f);
    private Transform myTrans;
    private float widthHeightRatio;
    private Vector3 m_vModablePosV3;
    private GUITexture thisGuiTexture;
    private GUIText thisGuiText;
    private GUIElement thisGui;
    private float aspect;
    /// <summary>
    /// Width and height are used only as a ratio, so 100/100 means 1:1 until Start changes them.
    /// </summary>
    private int widthX = 100;
    private int hieghtY = 100;
    // Use this for initialization
    void Start()
    {
        myTrans = transform;
        m_vModablePosV3 = Vector3.zero;
        thisGui = GetComponent<GUIElement>();
        if (thisGui)
        {
            thisGuiText = GetComponent<GUIText>();
            if(thisGuiText != null)
            {
                //gui text always scale up on y so from here texture is hardcoded
                widthX = 1;
                hieghtY = 1;
            }
            // This is checked after the GUIText branch, so an object with both components takes
            // the texture's ratio.
            thisGuiTexture = GetComponent<GUITexture>();
            if (thisGuiTexture != null)
            {
                //get obj w hv from texture, texture prefs to follow input w hv
                widthX = thisGuiTexture.texture.width;
                hieghtY = thisGuiTexture.texture.height;
            }
        }
        else
            Debug.Log("No GuiComponent");
    }
    void LateUpdate()
    {
        // LateUpdate runs after every Update, so the x scale follows any y scale that other
        // scripts set this frame.
        SetScaleX(myTrans);
    }
    private void SetScaleY()
    {
        // The y scale grows with the screen width/height ratio: 1920×1080 with scaleOnRatio1.y 0.1
        // gives 0.178. The x scale is taken from scaleOnRatio1.x.
        widthHeightRatio = (float)Screen.width / (float)Screen.height;
        if (m_vModablePosV3.x != myTrans.localScale.x)
        {
            m_vModablePosV3.x = scaleOnRatio1.x;
        }
        m_vModablePosV3.y = widthHeightRatio * scaleOnRatio1.y;
        if (m_vModablePosV3.z != myTrans.localScale.z)
        {
            m_vModablePosV3.z = myTrans.localScale.z;
        }
        if (myTrans.localScale != m_vModablePosV3)
        {
            myTrans.localScale = m_vModablePosV3;
        }
    }

    private void SetScaleX(Transform MyTran)
    {
        aspect = 1 / Camera.main.aspect;

        m_vModablePosV3.y = MyTran.localScale.y;

        // Example: y scale 0.2 on a 16:9 camera (inverse aspect 0.5625) with a 200×100 texture
        // gives x = 0.2 × 0.5625 × 200 / 100 = 0.225.
        m_vModablePosV3.x = (MyTran.localScale.y * aspect) * widthX / hieghtY;
        m_vModablePosV3.z = MyTran.localScale.z;
        if (MyTran.localScale != m_vModablePosV3)
        {
            MyTran.localScale = m_vModablePosV3;
        }
        // Writes the local position values as the world position.
        if (MyTran.position != MyTran.localPosition)
        {
            MyTran.position = MyTran.localPosition;
        }
    }
    private void SetScaleX(float y)
    {
        float fAspect = 1 / Camera.main.aspect;

        m_vModablePosV3.y = y;

        m_vModablePosV3.x = (y * fAspect) * widthX / hieghtY;
        
        m_vModablePosV3.z = myTrans.localScale.z;
        if (myTrans.localScale != m_vModablePosV3)
        {
            myTrans.localScale = m_vModablePosV3;
        }
        myTrans.position = myTrans.localPosition;
    }
    private void SetScaleY2(float x)
    {
        float fAspect = 1 / Camera.main.aspect;

        m_vModablePosV3.x = x;

        m_vModablePosV3.y = (x * fAspect) * widthX / hieghtY;

        m_vModablePosV3.z = myTrans.localScale.z;
        if (myTrans.localScale != m_vModablePosV3)
        {
            myTrans.localScale = m_vModablePosV3;
        }
        myTrans.position = myTrans.localPosition;
    }
}
