/*
 * Swaps a UI button's sprite, tint and size as the pointer or a touch enters, presses, releases
 * and leaves it. Presses are forwarded by SendMessage to a GuiButtonManager found in Awake, with
 * the object's own name plus a suffix as the method name. SetState picks one of three sprite
 * arrays, and inside an array index 0, 1 and 2 are the base, hover and pressed sprites. Event
 * handlers only set a target colour and scale, and Update eases the Image and RectTransform toward
 * them each frame. Touch and mouse input can also be passed in from outside through touchUnity or
 * touchUnityMouse.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//Base-The standard texture
//Over-when you hover over it
//Down-when its pressed
//after pressed it returns back to Base-state

public class AddGuiButton : MonoBehaviour, IPointerEnterHandler, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IDragHandler
{

    public RectTransform tMyRectTran;
    public Image thisImage;
    public Button thisButton;
    public Transform tMyTran;
    public GameObject gMyGameObject;

    /// <summary>
    /// Looked up once in Awake and used by every send method, so the named root object must exist
    /// and carry a GuiButtonManager before this component wakes.
    /// </summary>
    private GuiButtonManager GuiButtonManagerLink;

    private bool m_bHit = false;

    public Texture2D[] FirstSet;
    public Texture2D[] SecondSet;
    public Texture2D[] ThirdSet;

    public Sprite[] sFirstSet;
    public Sprite[] sSecondSet;
    public Sprite[] sThirdSet;

    /// <summary>
    /// Selects which sprite array SetupTexture reads: 0 the first, 1 the second, 2 the third; any
    /// other value only logs.
    /// </summary>
    private int SetState = 0;

    /// <summary>
    /// These index into the active sprite array, so each array in use needs at least three entries.
    /// </summary>
    private int iBase = 0;
    private int iOver = 1;
    private int iDown = 2;

    /// <summary>
    /// Appended to the object's name to form the receiver method; a button named Play sends PlayDo
    /// on click and PlayAction while held.
    /// </summary>
    private const string sAddonToFuncInManagerInstant = "Do";
    private const string sAddonToFuncInManagerHold = "Action";


    public bool onClick = true;
	private float clickTime;
	public bool onDoubleClick;

    private Color cTargetColour = Color.white;
    private Vector3 vTargetScale;

    private const float ScaleLerpSpeed = 5;
    private const float ColourLerpSpeed = 5;

	//use this before Start
	private void OnEnable()
    {
		// Unity runs Awake before OnEnable, and SetupTexture fetches the Image itself if it is
		// still missing; resetting here means a button disabled mid-hover comes back in its base
		// look.
		SetupTexture(iBase);
        cTargetColour = Color.white;
		vTargetScale = MyF.vFullScale;

    }

    private void aOnDisable()
    {

    }

	//use this before Start
	private void Awake()
    {

        tMyTran = transform;
        tMyRectTran = GetComponent<RectTransform>();
        gMyGameObject = gameObject;

        // GameObject.Find only returns active objects, so the root object must be active when this
        // button wakes.
        GuiButtonManagerLink = GameObject.Find(MyF.sRootScriptGO).GetComponent<GuiButtonManager>();

        thisButton = GetComponent<Button>();
        thisImage = GetComponent<Image>();

        vTargetScale = MyF.vFullScale;
    }

    private void aStart()
    {
    }

    public void OnPointerClick(PointerEventData data)
    {
        //set state back to normal
		cTargetColour = Color.white;
		// Unity sends Click only after Down and Up land on the same object, so this is where the
		// base sprite comes back after a press; Up alone leaves the pressed sprite showing.
		SetupTexture (iBase);				

		//send to do something
		sendMessageToGUIMGR(sAddonToFuncInManagerInstant);
    }

    public void OnDrag(PointerEventData eventData)
    {

    }

    public void OnPointerDown(PointerEventData data)
    {
        // Pressing tints toward blue and shows the pressed sprite; the scale stays at the hover
        // size until release.
        cTargetColour = Color.blue;
        SetupTexture(iDown);
    }

    public void OnPointerUp(PointerEventData data)
    {
        cTargetColour = Color.white;
        vTargetScale = MyF.vFullScale;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Enter sets the hover scale, tint and sprite together; OnPointerExit undoes all three.
        vTargetScale = MyF.vFullPlusQuarterScale;
        cTargetColour = Color.green;
        SetupTexture(iOver);
    }

    public void OnPointerExit(PointerEventData data)
    {
        vTargetScale = MyF.vFullScale;
        cTargetColour = Color.white;
        SetupTexture(iBase);
    }

    void Update()
    {
        if (thisImage)
        {
            if (thisImage.color != cTargetColour)
            {

                // MoveTowards shifts each channel by at most deltaTime*5, so going from white to
                // blue (red and green from 1 to 0) takes about 0.2 seconds.
                thisImage.color = Vector4.MoveTowards(thisImage.color, cTargetColour, Time.deltaTime * ColourLerpSpeed);
            }
        }

        if (tMyRectTran)
        {
            if (tMyRectTran.localScale != vTargetScale)
            {
                Vector3 scale = tMyRectTran.localScale;
                // Lerp with t = deltaTime*5 closes a fixed share of the gap each frame, about 8%
                // at 60 frames a second, so the size eases in without overshoot; x drives both x
                // and y, and z is left as it is.
                scale.x = scale.y = Mathf.Lerp(tMyRectTran.localScale.x, vTargetScale.x, Time.deltaTime * ScaleLerpSpeed);
                tMyRectTran.localScale = scale;
            }
        }

    }

    public void ToggleOtherTextures(int Set)
    { 
        // Changing set shows the new set's base sprite at once; asking for the current set does
        // nothing, so a hover sprite is kept.
        if (SetState != Set)
        {
            SetState = Set;
            SetupTexture(iBase);
        }
            
    }

    public int GetSetState()
    {
        return SetState;
    }

    public void SetupTexture(int ArrayImg)
    {
        if (thisImage==null) thisImage = GetComponent<Image>();        
        if (thisImage)
        {

            // The first array's length gates all three cases; each case then checks its own array,
            // and an empty one leaves the sprite as it was.
            if (sFirstSet.Length>0)
            {
                switch (SetState)
                {
                    case 0:
			
                        if (sFirstSet.Length>0)
                        {
                            SetImageComponant(sFirstSet[ArrayImg]);
                        }

                        break;

                    case 1:

                        if (sSecondSet.Length>0)
                        {
                            SetImageComponant(sSecondSet[ArrayImg]);
                        }

                        break;

                    case 2:

                        if (sThirdSet.Length>0)
                        {
                            SetImageComponant(sThirdSet[ArrayImg]);
                        }

                        break;

                    default:
                        Debug.Log("Not correct state");
                        break;
                }
            }
        }
    }

    private void SetImageComponant(Sprite NewSprite)
    {
        // A null entry only logs the object's name; assigning only when different avoids setting
        // the same sprite again on every call.
        if (NewSprite)
        {
            if (thisImage.sprite != NewSprite)
            {
                thisImage.sprite = NewSprite;
            }
        }
        else
        {
            Debug.Log("sprite array Not Set:objNm:" + this.name);
        }
    }

    public void ResetHit()
    {
        // Leaves m_bHit false in every case; the check only skips the write when it already is.
        if (m_bHit == true)
        {
            m_bHit = !m_bHit;
        }
    }

    //TOUCH

    public void touchUnity(int finger)
    {
        // finger indexes Input.touches, so it must be below this frame's Input.touchCount.
        switch (Input.touches[finger].phase)
        {
            case TouchPhase.Began:
                SetupTexture(iOver);
                break;
            case TouchPhase.Stationary:
                SetupTexture(iOver);
                break;
            case TouchPhase.Moved:
                // Moved sends the Do message on every call while the touch moves, not once per
                // press; Ended sends Action only for the first touch.
                sendMessageToGUIMGRDo();
                SetupTexture(iDown);
                break;
            case TouchPhase.Ended:
                SetupTexture(iBase);
                if (finger == 0)
                {
                    sendMessageToGUIMGRHold();
                }
                break;
            case TouchPhase.Canceled:
                SetupTexture(iBase);
                break;
            default:
                break;
        }
    }

    public void touchUnityMouse()
    {
        // While the button is held, Action is sent on every call. On the release frame
        // GetMouseButton is already false, so the hover sprite is set, then replaced by the base
        // sprite below, and Do is sent once.
        if (Input.GetMouseButton(0))
        {
            sendMessageToGUIMGR(sAddonToFuncInManagerHold);
            SetupTexture(iDown);
        }
        else SetupTexture(iOver);

        if (Input.GetMouseButtonUp(0))
        {
            SetupTexture(iBase);
            sendMessageToGUIMGR(sAddonToFuncInManagerInstant);
        }
    }

    public void sendMessageToGUIMGR(string type)
    {
        // DontRequireReceiver turns a missing method into a silent no-op, so an object name with
        // no matching method gives no error.
        GuiButtonManagerLink.SendMessage(this.name + type, SendMessageOptions.DontRequireReceiver);
    }

    public void sendMessageToGUIMGRDo()
    {
        GuiButtonManagerLink.SendMessage(this.name + sAddonToFuncInManagerInstant, SendMessageOptions.DontRequireReceiver);
    }

    public void sendMessageToGUIMGRHold()
    {
        GuiButtonManagerLink.SendMessage(this.name + sAddonToFuncInManagerHold, SendMessageOptions.DontRequireReceiver);
    }

}
