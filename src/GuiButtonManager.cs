/*
 * Runs the game's screen pages on a Unity canvas. An outside controller calls doStartSetup once,
 * then doUpdate and doLateUpdate every frame. Boolean page flags ask for a page. doLateUpdate
 * opens the landscape or portrait copy from Pages, binds that page's named child items into the
 * gas fields, starts their animation coroutines, and then rewrites their text every frame from
 * game state reached through RootLink. A full-screen fader steps toward dark or clear in doUpdate,
 * and no page switch happens while either fade flag is set. Private handlers ending in Do react to
 * buttons by flipping flags, buying items or calling other managers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms;

public class GuiButtonManager : MonoBehaviour
{
    //holds link to main Controller Script
    [System.NonSerialized] public Root                  RootLink;
    /// <summary>
    /// When true, SetupRes and TextAndImagePopupGUI take their landscape branch even if
    /// Screen.orientation reports portrait.
    /// </summary>
    public bool                                         overRideLscape = false;
    /// <summary>
    /// Fader is the object EndScene activates and StartScene deactivates; thisFaderImage is the
    /// image whose colour those two lerp toward black or clear.
    /// </summary>
    public GameObject                                   Fader;
    public Image                                        thisFaderImage;
    /// <summary>
    /// Fade requests: INfadeToggle makes doUpdate call StartScene and OutfadeToggle makes it call
    /// EndScene, each only while the other is false. While either is true turnOnPageLP does
    /// nothing, so pending page flags wait until the fade finishes; if both were true at once
    /// neither step would run.
    /// </summary>
    [System.NonSerialized] public bool                  INfadeToggle = false;
    [System.NonSerialized] public bool                  OutfadeToggle = false;
    /// <summary>
    /// Lerp factor per second: each frame the fader colour moves fadeSpeed * Time.deltaTime of the
    /// remaining distance, so at 60 fps about 4.2 % of the gap (2.5 / 60) closes per frame.
    /// </summary>
    private float                                       fadeSpeed = 2.5f;
    public Texture2D                                    UsurpLogo;

    //Arrays for GUI Texts & textures
    public GameObject[]                                 RocketManMenuBtns;
    /// <summary>
    /// Button groups whose sprites are swapped together. Every non-null entry, including those in
    /// RocketManMenuBtns above, must carry an AddGuiButton, since ResetButtonSpriteSet,
    /// SetButtonSpriteSet and ToggleButtonSpriteSet use GetComponent on it without a check.
    /// </summary>
    public GameObject[]                                 BSSettingsBtns;
    public GameObject[]                                 BSMuteThemeBtns;
    public GameObject[]                                 BSMuteSFXBtns;
    public GameObject[]                                 BSNoAdsBtns;
    public GameObject[]                                 BSTimeWarpBtns;
    public GameObject[]                                 BSSentryMoveOnPlanetBtns;
    public GameObject[]                                 BSSatSentryPatrolOrbitBtns;
    /// <summary>
    /// Every page, one index per orientation: each landscape index L has its portrait copy at L +
    /// 1. turnOnPageLP indexes it directly without a null test, so every index named by the page
    /// fields below, up to 47, must exist and be filled; doStartSetup and the turnOff methods skip
    /// null entries.
    /// </summary>
    public GameObject[]                                 Pages;
    //Children of Pages (Should be only 1 but can be more)
    //Page //one Active at a time
    public bool bLogoGUIon                              = false;
    public bool bLogo2GUIon                             = false;
    public bool bRocketManPlayGUIon                     = false;
    public bool bRocketManShopMenuGUIon                 = false;
    public bool bRocketManEndLevelGUIon                 = false;
    public bool bRocketManMainMenuGUIon                 = false;
    public bool bRocketManMainMenuSettingsGUIon         = false;
    public bool bRocketManTextNoCreditsGUIon            = false;
    public bool bRocketManTextRBuildCountGUIon          = false;
    public bool bRocketManTextFBuildCountGUIon          = false;
    public bool bRocketManPauseGUIon                    = false;
    public bool bRocketManYesNoResetPlayerDataGUIon     = false;
    public bool bRocketManYesNoSellItemGUIon            = false;
    public bool bRocketManYesNoExitGUIon                = false;
    public bool bRocketManTutorialTextGUIon             = false;
    public bool bRocketManTutorialTextGUIon2            = false;
    public bool bRocketManTutorialTextGUIon3            = false;
    public bool bRocketManTutorialTextGUIon4            = false;
    public bool bRocketManTutorialTextGUIon5            = false;
    public bool bRocketManTutorialTextGUIon6            = false;
    public bool bRocketManSelectObjSentryGUIon          = false;
    public bool bRocketManSelectObjSentrySatGUIon       = false;
    public bool bRocketManSelectObjSatMineGUIon         = false;
    public bool bRocketManSelectObjBoxGUIon             = false;
    public bool bRocketManSelectObjEnemyGUIon           = false;
    public bool bRocketManSelectObjPlayerGUIon          = false;

    //canvas items
    //scroll box
    public GuiItemActionSlideIn                         gasScrollBox1;
    const string                                        sScrollBox1Name = "ScrollBox1";
    //aray for loop stuff for the scroll box items
    const int                                           iSizeofScrollBoxItemsArray = 28;
    /// <summary>
    /// Created in doStartSetup and filled by name at each page change. Entries are only
    /// overwritten, never cleared; a slot whose child was never found stays null, and every loop
    /// over the arrays checks for that.
    /// </summary>
    public GuiItemActionSlideIn[]                       gasScrollBoxTextItemsArray;
    const string                                        sScrollBoxNthItemName = "ItemText";
    public AddGuiButton[]                               gasScrollBoxItemBuyButtonsArray;
    const string                                        sScrollBoxNthItemBuyButtonName = "ItemBuyButton";
    public GuiItemActionSlideIn[]                       gasScrollBoxItemDiscArray;
    const string                                        sScrollBoxNthItemDiscName = "ItemDisc";
    //Scroll box items
    //being for singles as wont have a problem with scalling them individually
    public GuiItemActionSlideIn                         gasScrollBoxItem1;
    const string                                        sScrollBoxItemName1 = "ScrollBoxItem1";

    //alone texts
    public GuiItemActionSlideIn                         gasTextTopText;
    public GuiItemActionSlideIn                         gasTextMiddleText;
    public GuiItemActionSlideIn                         gasTextAloneText1;
    public GuiItemActionSlideIn                         gasTextAloneText2;
    public GuiItemActionSlideIn                         gasTextAloneText3;
    public GuiItemActionSlideIn                         gasTextAloneText4;
    public GuiItemActionSlideIn                         gasTextAloneText5;
    public GuiItemActionSlideIn                         gasTextAloneText6;
    public GuiItemActionSlideIn                         gasTextAloneText7;
    public GuiItemActionSlideIn                         gasTextAloneText8;
    public GuiItemActionSlideIn                         gasTextAloneText9;
    public GuiItemActionSlideIn                         gasTextAloneText10;
    public GuiItemActionSlideIn                         gasTextAloneText11;
    public GuiItemActionSlideIn                         gasTextAloneText12;
    public GuiItemActionSlideIn                         gasTextAloneText13;
    public GuiItemActionSlideIn                         gasTextPopTopText;
    public GuiItemActionSlideIn                         gasTextPopMiddleText;
    public GuiItemActionSlideIn                         gasTextAloneText14;
    /// <summary>
    /// Child names matched in OnPageChangeGetTextObjects; renaming a child in the scene stops its
    /// binding without any error, and the field keeps its previous value.
    /// </summary>
    const string                                        ModableTextTopText = "TopText";
    const string                                        ModableTextMiddleText = "MiddleText";
    const string                                        ModableTextAloneText1 = "AloneText1";
    const string                                        ModableTextAloneText2 = "AloneText2";
    const string                                        ModableTextAloneText3 = "AloneText3";
    const string                                        ModableTextAloneText4 = "AloneText4";
    const string                                        ModableTextAloneText5 = "AloneText5";
    const string                                        ModableTextAloneText6 = "AloneText6";
    const string                                        ModableTextAloneText7 = "AloneText7";
    const string                                        ModableTextAloneText8 = "AloneText8";
    const string                                        ModableTextAloneText9 = "AloneText9";
    const string                                        ModableTextAloneText10 = "AloneText10";
    const string                                        ModableTextAloneText11 = "AloneText11";
    const string                                        ModableTextAloneText12 = "AloneText12";
    const string                                        ModableTextAloneText13 = "AloneText13";
    const string                                        ModableTextAloneText14 = "AloneText14";
    const string                                        ModableTextPopTopText = "PopTopText";
    const string                                        ModableTextPopMiddleText = "PopMiddleText";

    //textures for btns
    public GuiItemActionSlideIn                         gasTexture1;
    public GuiItemActionSlideIn                         gasTexture2;
    public GuiItemActionSlideIn                         gasTexture3;
    public GuiItemActionSlideIn                         gasTexture4;
    public GuiItemActionSlideIn                         gasTexture5;
    public GuiItemActionSlideIn                         gasTexture6;
    public GuiItemActionSlideIn                         gasTexture7;
    public GuiItemActionSlideIn                         gasTexture8;
    public GuiItemActionSlideIn                         gasTexture9;
    public GuiItemActionSlideIn                         gasTexture10;
    /// <summary>
    /// From ModableBtnTex5 on the names do not follow the AloneBtnTex pattern; the switch matches
    /// whatever string each constant holds.
    /// </summary>
    const string                                        ModableBtnTex1 = "AloneBtnTex1";
    const string                                        ModableBtnTex2 = "AloneBtnTex2";
    const string                                        ModableBtnTex3 = "AloneBtnTex3";
    const string                                        ModableBtnTex4 = "AloneBtnTex4";
    const string                                        ModableBtnTex5 = "RemoveObj";
    const string                                        ModableBtnTex6 = "Upgrade";
    const string                                        ModableBtnTex7 = "RepairObj";
    const string                                        ModableBtnTex8 = "ToggleMoveOnPlanet";
    const string                                        ModableBtnTex9 = "ToggleLookAtPlanet";
    const string                                        ModableBtnTex10 = "ToggleOrbit";

    //Gui Variables
    string                                              sBestScore;
    /// <summary>
    /// Recomputed in every doUpdate: true when Screen.width is not greater than Screen.height, so a
    /// square screen counts as portrait. It picks which copy of a page pair turnOnPageLP shows.
    /// </summary>
    public bool                                         bIsPortrait = false;
    /// <summary>
    /// Taken from EventSystem.current in doStartSetup; DoCanvasItemhitCheck calls into it each
    /// frame, so doStartSetup must run first.
    /// </summary>
    private EventSystem eventSystem;
    /// <summary>
    /// True when any pointer tested this frame is over a UI object; rebuilt every frame by
    /// DoCanvasItemhitCheck.
    /// </summary>
    private bool bToggleOverGUI;

    /// <summary>
    /// Scratch references reused inside loops. The SetTextDesc coroutine also writes GIASI, so the
    /// field holds whatever item was handled last.
    /// </summary>
    private GuiItemActionSlideIn                        GIASI;
    private AddGuiButton                                AGB;

    /// <summary>
    /// Scratch values for the summed planet health and for the cost of the shop slot being checked.
    /// </summary>
    int                                                 iPlanetHealthCount;
    int                                                 CostValueToCheck;

    //gui scaling
    public Sprite                                       sUsurpLogo;
    /// <summary>
    /// Sprites pushed into gasTexture1 and gasTexture2 by TextSetupOnPnL. The tutorial steps read
    /// sTutorial[0] to [5] and sTutorialGuy[0] and [1], so those arrays need at least six and two
    /// entries.
    /// </summary>
    public Sprite                                       sRhapsodyLogo;
    public Sprite[]                                     sTutorial;
    public Sprite[]                                     sTutorialGuy;
    /// <summary>
    /// Holds the last value GetCostOfItemGUIUsingID looked up.
    /// </summary>
    private int                                         iTheCostOFId;
    /// <summary>
    /// Objects shown on the main menu only when the saved unlock value is 1; every entry must be
    /// non-null, as the loops read activeSelf directly.
    /// </summary>
    public GameObject[]                                 gUnlockItems;
    //used for incremental Score count
    private int                                         iScoreCount = 0;
    /// <summary>
    /// Count-up state for the end-level score: AnimateInt0toMax raises iDisplay one step per wait
    /// of fWaitTimeScoreCount seconds and copies it into iScoreCount, which TextSetupOnPnL prints.
    /// </summary>
    private int                                         iDisplay = 0;
    private float                                       fWaitTimeScoreCount;
    //Countdown timer
    private float                                       fAmountToGoDown = 1000;
    //for countown timer text
    public bool                                         CoundDownTrigger = false;
    /// <summary>
    /// Minute:second text rebuilt each frame by CountDownTimerSetCo from fAmountToGoDown.
    /// </summary>
    private string                                      sDisplay = "";
    //for letter by letter text use
    public bool                                         bDoingLetterByLetter = false;

    //solo versin variables
    public int                                          iCountItemsPurchased;
    public int                                          iCountCreditsSpent;
    public int                                          iCountDamageDelt;
    public int                                          iCountEnemiesStopped;
    public int                                          iCountDamageTaken;
    public int                                          iCountFriendlyItemsDestroyed;

    //other nums
    const int                                           iFriendCapLimit = 20;
    /// <summary>
    /// Units bought through DoBuyAndCreate; raised by one per purchase and compared against
    /// iFriendCapLimit.
    /// </summary>
    public int                                          iFriendItemAmount = 0;
    /// <summary>
    /// Set true inside DoBuyAndCreate only when a purchase passes its checks, and set back to false
    /// once the purchase is done, so it is false between calls.
    /// </summary>
    private bool bPassSecondCheck;
    //tutorial toggle
    public bool bToggleTuturialType;

    //dictionarys
    //solo variables
    private static Dictionary<string, int>              rt;
    /// <summary>
    /// Page indexes into Pages: each L value is even and its portrait copy P is L + 1. logomenuL
    /// and logomenuP are private; the others are public and can be read from outside.
    /// </summary>
    public int rocketmanPlayL = 20;
    public int rocketmanPlayP = 21;
    private int logomenuL = 16;
    private int logomenuP = 17;
    public int rocketmanMenuL = 22;
    public int rocketmanMenuP = 23;
    public int rocketmanTextL = 24;
    public int rocketmanTextP = 25;
    public int rocketmanSelectObjSentryL = 26;
    public int rocketmanSelectObjSentryP = 27;
    public int rocketmanSelectObjEnemyL = 28;
    public int rocketmanSelectObjEnemyP = 29;
    public int rocketmanSelectObjPlayerL = 30;
    public int rocketmanSelectObjPlayerP = 31;
    public int rocketmanEndLevelL = 32;
    public int rocketmanEndLevelP = 33;
    public int rocketmanmainmenuL = 34;
    public int rocketmanmainmenuP = 35;
    public int rocketmanSelectObjUtilityL = 36;
    public int rocketmanSelectObjUtilityP = 37;
    public int rocketmanSelectObjSentrySatL = 38;
    public int rocketmanSelectObjSentrySatP = 39;
    public int rocketmanmainmenusettingsL = 40;
    public int rocketmanmainmenusettingsP = 41;
    public int rocketmanYesNoTextL = 42;
    public int rocketmanYesNoTextP = 43;
    public int rocketmanTutorialTextL = 44;
    public int rocketmanTutorialTextP = 45;
    public int rocketmanSelectObjMineBoxL = 46;
    public int rocketmanSelectObjMineBoxP = 47;
    //multi variables
    private static Dictionary<string, int>              ru;
    //coop variables
    private static Dictionary<string, int>              rv;



    //Methods
    //called by rocketmanmanager on the awake method
    void aAwake()
    {
    }

    //called by controller root at start
    public void doStartSetup()
    {
        // Deactivates every page left active in the scene, so pages appear only when a flag asks
        // for them.
        for (int i = 0; i < Pages.Length; i++)
        {
            if (Pages[i] != null && Pages[i].activeSelf)
            {
                Pages[i].SetActive(!Pages[i].activeSelf);
            }
        }
        //start with fade so allow 
        INfadeToggle = true;

        //Setup Scrollbox text array in start. doing it this way instead of transform.GetChild(0)... etc etc is more readable and more accurate.
        gasScrollBoxTextItemsArray = new GuiItemActionSlideIn[iSizeofScrollBoxItemsArray];
        // The slot arrays are created here, so this must run before the first page change, which
        // writes into them; calling it again would drop the bindings already made. Setting
        // INfadeToggle above starts the first fade to clear and holds back page switching until it
        // finishes.
        gasScrollBoxItemBuyButtonsArray = new AddGuiButton[iSizeofScrollBoxItemsArray];
        gasScrollBoxItemDiscArray = new GuiItemActionSlideIn[iSizeofScrollBoxItemsArray];
        // EventSystem.current is read once; if no event system exists at this point the field
        // stays null.
        eventSystem = EventSystem.current;
    }

    /// <summary>
    /// Per-frame step: orientation first, then at most one fade step, then the pointer-over-UI
    /// test.
    /// </summary>
    public void doUpdate()
    {
        //check if portrait
        if (Screen.width > Screen.height)
        {
            // bIsPortrait is written only when it changes; a width greater than the height means
            // landscape.
            if (bIsPortrait == true)
            {
                bIsPortrait = !bIsPortrait;
            }
        }
        else
        {
            if (bIsPortrait == false)
            {
                bIsPortrait = !bIsPortrait;
            }
        }

        // Fading out darkens the fader; the test on INfadeToggle keeps the two fades from running
        // in the same frame.
        if (OutfadeToggle == true && INfadeToggle == false)
        {
            EndScene();
        }

        // Fading in clears the fader and, once it is clear, releases page switching.
        if (INfadeToggle == true && OutfadeToggle == false)
        {
            StartScene();
        }

        // Runs every frame so InputControlMgrLink.isTouchingScreenBtn follows the current pointer
        // state.
        DoCanvasItemhitCheck();
    }
    /// <summary>
    /// Runs after doUpdate each frame: it opens the page for every flag that is true, then writes
    /// the orientation-specific text and the shared text. turnOnPageLP does real work only when the
    /// wanted copy is not already active, so repeating the request each frame costs only the
    /// checks. Nothing here closes a page, so several pages, such as the play page and a pop-up,
    /// can be active together.
    /// </summary>
    public void doLateUpdate()
    {

        //turning on GUI items
        if (bLogoGUIon)
        {
            // Only the logo, main menu, settings and play pages pass true and start a fade-in.
            // Once StartFadeIN has set INfadeToggle, every later turnOnPageLP in this frame and
            // the following frames returns early until StartScene finishes the fade.
            turnOnPageLP(Pages, logomenuL, logomenuP, true);
        }
        if (bLogo2GUIon)
        {
            turnOnPageLP(Pages, logomenuL, logomenuP, true);
        }
        if (bRocketManMainMenuGUIon)
        {
            turnOnPageLP(Pages, rocketmanmainmenuL, rocketmanmainmenuP, true);
        }
        if (bRocketManMainMenuSettingsGUIon)
        {
            turnOnPageLP(Pages, rocketmanmainmenusettingsL, rocketmanmainmenusettingsP, true);
        }
        if (bRocketManPlayGUIon)
        {
            turnOnPageLP(Pages, rocketmanPlayL, rocketmanPlayP, true);
        }
        if (bRocketManShopMenuGUIon)
        {
            // Shop and select pages open without a fade, so they appear on the late update that
            // first sees their flag.
            turnOnPageLP(Pages, rocketmanMenuL, rocketmanMenuP, false);
        }
        if (bRocketManSelectObjSatMineGUIon)
        {
            turnOnPageLP(Pages, rocketmanSelectObjUtilityL, rocketmanSelectObjUtilityP, false);
        }
        if (bRocketManSelectObjBoxGUIon)
        {
            turnOnPageLP(Pages, rocketmanSelectObjMineBoxL, rocketmanSelectObjMineBoxP, false);
        }
        if (bRocketManSelectObjSentryGUIon)
        {
            turnOnPageLP(Pages, rocketmanSelectObjSentryL, rocketmanSelectObjSentryP, false);
        }
        if (bRocketManSelectObjSentrySatGUIon)
        {
            turnOnPageLP(Pages, rocketmanSelectObjSentrySatL, rocketmanSelectObjSentrySatP, false);
        }
        if (bRocketManSelectObjEnemyGUIon)
        {
            turnOnPageLP(Pages, rocketmanSelectObjEnemyL, rocketmanSelectObjEnemyP, false);
        }
        if (bRocketManSelectObjPlayerGUIon)
        {
            turnOnPageLP(Pages, rocketmanSelectObjPlayerL, rocketmanSelectObjPlayerP, false);
        }
        if (bRocketManEndLevelGUIon)
        {
            turnOnPageLP(Pages, rocketmanEndLevelL, rocketmanEndLevelP, false);
        }
        // These four flags share the text page pair; TextSetupOnPnL fills the pop-up texts
        // differently for each.
        if (bRocketManTextNoCreditsGUIon)
        {
            turnOnPageLP(Pages, rocketmanTextL, rocketmanTextP, false);
        }
        if (bRocketManTextRBuildCountGUIon)
        {
            turnOnPageLP(Pages, rocketmanTextL, rocketmanTextP, false);
        }
        if (bRocketManTextFBuildCountGUIon)
        {
            turnOnPageLP(Pages, rocketmanTextL, rocketmanTextP, false);
        }
        if (bRocketManPauseGUIon)
        {
            turnOnPageLP(Pages, rocketmanTextL, rocketmanTextP, false);
        }
        //Yes No GUIS BELOW
        if (bRocketManYesNoResetPlayerDataGUIon)
        {
            // The three confirmation flags share the yes/no page pair; BSYesDo and BSNoDo check
            // which flag is set to decide what to do.
            turnOnPageLP(Pages, rocketmanYesNoTextL, rocketmanYesNoTextP, false);
        }
        if (bRocketManYesNoSellItemGUIon)
        {
            turnOnPageLP(Pages, rocketmanYesNoTextL, rocketmanYesNoTextP, false);
        }
        if (bRocketManYesNoExitGUIon)
        {
            turnOnPageLP(Pages, rocketmanYesNoTextL, rocketmanYesNoTextP, false);
        }
        // All six tutorial steps use one page pair. If that pair is already open when the step
        // flag changes, turnOnPageLP does nothing, so the new step's typed text starts only after
        // the page has been closed and reopened; the title and images in TextSetupOnPnL do follow
        // the flag at once.
        if (bRocketManTutorialTextGUIon)
        {
            turnOnPageLP(Pages, rocketmanTutorialTextL, rocketmanTutorialTextP, false);
        }
        if (bRocketManTutorialTextGUIon2)
        {
            turnOnPageLP(Pages, rocketmanTutorialTextL, rocketmanTutorialTextP, false);
        }
        if (bRocketManTutorialTextGUIon3)
        {
            turnOnPageLP(Pages, rocketmanTutorialTextL, rocketmanTutorialTextP, false);
        }
        if (bRocketManTutorialTextGUIon4)
        {
            turnOnPageLP(Pages, rocketmanTutorialTextL, rocketmanTutorialTextP, false);
        }
        if (bRocketManTutorialTextGUIon5)
        {
            turnOnPageLP(Pages, rocketmanTutorialTextL, rocketmanTutorialTextP, false);
        }
        if (bRocketManTutorialTextGUIon6)
        {
            turnOnPageLP(Pages, rocketmanTutorialTextL, rocketmanTutorialTextP, false);
        }

        //change text in Landscape else Portrait settings
        if (!bIsPortrait)
        {
            // Orientation-specific text is written before the shared text.
            TextSetupOnLandscape();
        }
        else
        {
            TextSetupOnPortrait();
        }
        //text setup on page and landscape and portrait specific off is above
        TextSetupOnPnL();

    }

    /// <summary>
    /// Tests pointer ids -3 to 3 with EventSystem.IsPointerOverGameObject; in Unity's input module
    /// the negative ids are the mouse buttons and 0 to 3 are the first four touches. If any of them
    /// is over a UI object, the input manager's isTouchingScreenBtn is set true, otherwise false,
    /// and it is written only when the value changes. Needs eventSystem and RootLink set.
    /// </summary>
    private void DoCanvasItemhitCheck()
    {
        // Starts each frame from false so a pointer that has left the UI clears the flag.
        if (bToggleOverGUI)
        {
            bToggleOverGUI = !bToggleOverGUI;
        }
        for (int id = -3; id < 4; ++id)
        {
            if (eventSystem.IsPointerOverGameObject(id) && bToggleOverGUI == false)
            {
                bToggleOverGUI = !bToggleOverGUI;
            }
        }
      
            if (bToggleOverGUI)
            {
                if (RootLink.InputControlMgrLink.isTouchingScreenBtn == false)
                {
                    RootLink.InputControlMgrLink.isTouchingScreenBtn = !RootLink.InputControlMgrLink.isTouchingScreenBtn;
                }
            }
            else
            {
                if (RootLink.InputControlMgrLink.isTouchingScreenBtn == true)
                {
                    RootLink.InputControlMgrLink.isTouchingScreenBtn = !RootLink.InputControlMgrLink.isTouchingScreenBtn;
                }
            }
        
    }

    /// <summary>
    /// Writes current values into the bound text items for every flag that is true, every frame.
    /// Displayed numbers therefore follow the game without any event wiring, and SetGUIText skips
    /// unchanged strings. Blocks run in order, so if two true flags write the same item the later
    /// block wins.
    /// </summary>
    private void TextSetupOnPnL()
    {
        // Both logo flags use the same page and image item; only the sprite differs.
        if (bLogoGUIon)
        {
            SetGUITexture(gasTexture1, sUsurpLogo);
        }
        if (bLogo2GUIon)
        {
            SetGUITexture(gasTexture1, sRhapsodyLogo);
        }
        // The sentry and satellite-sentry blocks write the same fields from sNewSelectedObj and
        // skip everything while no object is selected.
        if (bRocketManSelectObjSentryGUIon)
        {
            if (RootLink.SceneManagerLink.sNewSelectedObj != null)
            {
                SetGUIText(gasTextTopText, RootLink.SceneManagerLink.sNewSelectedObj.sGuiName);
                // Concatenating an empty string turns a null description into an empty string
                // instead of passing null.
                SetGUIText(gasTextAloneText9, RootLink.SceneManagerLink.sNewSelectedObj.sGuiDescription + "");
                SetGUIText(gasTextMiddleText, "HP: " + RootLink.SceneManagerLink.sNewSelectedObj.iItemHealth);
                //do all upgrade text checking
                if (RootLink.SceneManagerLink.sNewSelectedObj.iWeaponGrade < RootLink.SceneManagerLink.sNewSelectedObj.iUpgradeAmount)
                {
                    // Below the upgrade limit the level and the next upgrade cost are shown; for
                    // example, grade 2 with iUpgradeAmount 3 gives '2 :Lv', while at grade 3 the
                    // two items read 'Max' and 'NA'.
                    SetGUIText(gasTextAloneText1, RootLink.SceneManagerLink.sNewSelectedObj.iWeaponGrade + " :Lv");
                    SetGUIText(gasTextAloneText3, TowerDefenceVariables.sCreditsBigCText + RootLink.SceneManagerLink.sNewSelectedObj.iUpgradeCost + " :Level up");
                }
                else
                {
                    SetGUIText(gasTextAloneText1, "Max");
                    SetGUIText(gasTextAloneText3, "NA");
                }
                //do sale text checking

                SetGUIText(gasTextAloneText4, RootLink.SceneManagerLink.sNewSelectedObj.fShootingWait + " :RoF");
                // Stats are written each frame whatever the upgrade state, so an upgrade applied
                // elsewhere shows on the next late update.
                SetGUIText(gasTextAloneText5, RootLink.SceneManagerLink.sNewSelectedObj.iWeaponDamage + " :Dmg");
                SetGUIText(gasTextAloneText6, RootLink.SceneManagerLink.sNewSelectedObj.fShootingDistance + " :Range");
                SetGUIText(gasTextAloneText7, TowerDefenceVariables.sCreditsBigCText + RootLink.SceneManagerLink.sNewSelectedObj.iSellCost);
                SetGUIText(gasTextAloneText8, TowerDefenceVariables.sCreditsBigCText + RootLink.SceneManagerLink.sNewSelectedObj.iRepairCost);
            }
        }
        if (bRocketManSelectObjSentrySatGUIon)
        {
            if (RootLink.SceneManagerLink.sNewSelectedObj != null)
            {
                SetGUIText(gasTextTopText, RootLink.SceneManagerLink.sNewSelectedObj.sGuiName);
                SetGUIText(gasTextAloneText9, RootLink.SceneManagerLink.sNewSelectedObj.sGuiDescription + "");
                SetGUIText(gasTextMiddleText, "HP: " + RootLink.SceneManagerLink.sNewSelectedObj.iItemHealth);
                //do all upgrade text checking
                if (RootLink.SceneManagerLink.sNewSelectedObj.iWeaponGrade < RootLink.SceneManagerLink.sNewSelectedObj.iUpgradeAmount)
                {
                    SetGUIText(gasTextAloneText1, RootLink.SceneManagerLink.sNewSelectedObj.iWeaponGrade + " :Lv");
                    SetGUIText(gasTextAloneText3, TowerDefenceVariables.sCreditsBigCText + RootLink.SceneManagerLink.sNewSelectedObj.iUpgradeCost + " :Level up");
                }
                else
                {
                    SetGUIText(gasTextAloneText1, "Max");
                    SetGUIText(gasTextAloneText3, "NA");
                }
                //do sale text checking

                SetGUIText(gasTextAloneText4, RootLink.SceneManagerLink.sNewSelectedObj.fShootingWait + " :RoF");
                SetGUIText(gasTextAloneText5, RootLink.SceneManagerLink.sNewSelectedObj.iWeaponDamage + " :Dmg");
                SetGUIText(gasTextAloneText6, RootLink.SceneManagerLink.sNewSelectedObj.fShootingDistance + " :Range");
                SetGUIText(gasTextAloneText7, TowerDefenceVariables.sCreditsBigCText + RootLink.SceneManagerLink.sNewSelectedObj.iSellCost);
                SetGUIText(gasTextAloneText8, TowerDefenceVariables.sCreditsBigCText + RootLink.SceneManagerLink.sNewSelectedObj.iRepairCost);
            }
        }
        // Enemy and box selections show fewer fields; the box also shows its sell and repair
        // costs, in AloneText3 and AloneText2.
        if (bRocketManSelectObjEnemyGUIon)
        {
            if (RootLink.SceneManagerLink.sNewSelectedObj != null)
            {
                SetGUIText(gasTextTopText, RootLink.SceneManagerLink.sNewSelectedObj.sGuiName);
                SetGUIText(gasTextMiddleText, "HP: " + RootLink.SceneManagerLink.sNewSelectedObj.iItemHealth);
                SetGUIText(gasTextAloneText1, RootLink.SceneManagerLink.sNewSelectedObj.sGuiDescription + "");
            }
        }
        if (bRocketManSelectObjBoxGUIon)
        {
            if (RootLink.SceneManagerLink.sNewSelectedObj != null)
            {
                SetGUIText(gasTextTopText, RootLink.SceneManagerLink.sNewSelectedObj.sGuiName);
                SetGUIText(gasTextMiddleText, "HP: " + RootLink.SceneManagerLink.sNewSelectedObj.iItemHealth);
                SetGUIText(gasTextAloneText1, RootLink.SceneManagerLink.sNewSelectedObj.sGuiDescription + "");
                SetGUIText(gasTextAloneText3, TowerDefenceVariables.sCreditsBigCText + RootLink.SceneManagerLink.sNewSelectedObj.iSellCost);
                SetGUIText(gasTextAloneText2, TowerDefenceVariables.sCreditsBigCText + RootLink.SceneManagerLink.sNewSelectedObj.iRepairCost);
            }
        }
        // This block reads sNewSelectedObj without a null test, so it relies on a selection
        // existing for as long as its flag is true. Its layout differs from the sentry block: sell
        // and repair come first, and the upgrade pair sits in AloneText4 and AloneText5.
        if (bRocketManSelectObjSatMineGUIon)
        {
            SetGUIText(gasTextTopText, RootLink.SceneManagerLink.sNewSelectedObj.sGuiName);
            SetGUIText(gasTextMiddleText, "HP: " + RootLink.SceneManagerLink.sNewSelectedObj.iItemHealth);
            SetGUIText(gasTextAloneText1, RootLink.SceneManagerLink.sNewSelectedObj.sGuiDescription + "");
            SetGUIText(gasTextAloneText2, TowerDefenceVariables.sCreditsBigCText + RootLink.SceneManagerLink.sNewSelectedObj.iSellCost);
            SetGUIText(gasTextAloneText3, TowerDefenceVariables.sCreditsBigCText + RootLink.SceneManagerLink.sNewSelectedObj.iRepairCost);
            //do all upgrade text checking
            if (RootLink.SceneManagerLink.sNewSelectedObj.iWeaponGrade < RootLink.SceneManagerLink.sNewSelectedObj.iUpgradeAmount)
            {
                SetGUIText(gasTextAloneText4, RootLink.SceneManagerLink.sNewSelectedObj.iWeaponGrade + " :Lv");
                SetGUIText(gasTextAloneText5, TowerDefenceVariables.sCreditsBigCText + RootLink.SceneManagerLink.sNewSelectedObj.iUpgradeCost + " :Level up");
            }
            else
            {
                SetGUIText(gasTextAloneText4, "Max");
                SetGUIText(gasTextAloneText5, "NA");
            }
            SetGUIText(gasTextAloneText6, RootLink.SceneManagerLink.sNewSelectedObj.fDectectionDistance + " :Range");
        }
        // Player details come from the robot script and are written only while bRobotCreated is
        // true.
        if (bRocketManSelectObjPlayerGUIon)
        {
            if (RootLink.SceneManagerLink.bRobotCreated)
            {
                SetGUIText(gasTextTopText, RootLink.SceneManagerLink.RocketManScriptLink.sGuiName);
                SetGUIText(gasTextMiddleText, "HP: " + RootLink.SceneManagerLink.RocketManScriptLink.iHealth);
                SetGUIText(gasTextAloneText1, RootLink.SceneManagerLink.RocketManScriptLink.sGuiDescription + "");

                // Gun types 0, 1 and 2 each get a label; any other value leaves the item's
                // previous text in place.
                if (RootLink.SceneManagerLink.RocketManScriptLink.sGunLink.iTheGunType == 0)
                {
                    SetGUIText(gasTextAloneText2, "Rocket :ProjectileType");
                }
                else if (RootLink.SceneManagerLink.RocketManScriptLink.sGunLink.iTheGunType == 1)
                {
                    SetGUIText(gasTextAloneText2, "Lazer :ProjectileType");
                }
                else if (RootLink.SceneManagerLink.RocketManScriptLink.sGunLink.iTheGunType == 2)
                {
                    SetGUIText(gasTextAloneText2, "Plazma :ProjectileType");
                }

                //RoF
                SetGUIText(gasTextAloneText3, RootLink.SceneManagerLink.RocketManScriptLink.sGunLink.fShootingWait + " :ROF");

                //dmg
                SetGUIText(gasTextAloneText4, RootLink.SceneManagerLink.RocketManScriptLink.sGunLink.iDamage + " :DMG");

                if (RootLink.SceneManagerLink.RocketManScriptLink.sGunLink.iWeaponGrade < RootLink.SceneManagerLink.RocketManScriptLink.sGunLink.iUpgradeAmount)
                {
                    SetGUIText(gasTextAloneText5, RootLink.SceneManagerLink.RocketManScriptLink.sGunLink.iWeaponGrade + " :Lv");
                    SetGUIText(gasTextAloneText6, TowerDefenceVariables.sCreditsBigCText + RootLink.SceneManagerLink.RocketManScriptLink.sGunLink.iUpgradeCost + " :LevelUp");
                }
                else
                {
                    SetGUIText(gasTextAloneText5, "Max");
                    SetGUIText(gasTextAloneText6, "NA");
                }

                SetGUIText(gasTextAloneText7, TowerDefenceVariables.sCreditsBigCText + RootLink.SceneManagerLink.RocketManScriptLink.sGunLink.iRepairCost);
            }
        }

        // Play page readout: credits, wave count, planet health and the time to the next wave.
        if (bRocketManPlayGUIon)
        {
            SetGUIText(gasTextAloneText11, TowerDefenceVariables.sCreditsEnterText + RootLink.GameManagerLink.iPlayerCredits);
            SetGUIText(gasTextAloneText12, TowerDefenceVariables.sWavesEnterText + RootLink.SceneManagerLink.iWaveCount);

            //check how many planet
            if (RootLink.SceneManagerLink.iPlanetPlayAmountOnLoad > 1)
            {
                //adds health up of all planets
                iPlanetHealthCount = 0;
                // With more than one planet, the health of each existing planet is summed,
                // skipping links that are null or destroyed; planets at 100 and 80 with no third
                // give 180. With one planet, bsPlanetLink is read directly and must exist.
                if (RootLink.SceneManagerLink.bsPlanetLink)
                {
                    iPlanetHealthCount += RootLink.SceneManagerLink.bsPlanetLink.iItemHealth;
                }
                if (RootLink.SceneManagerLink.bsPlanet2Link)
                {
                    iPlanetHealthCount += RootLink.SceneManagerLink.bsPlanet2Link.iItemHealth;
                }
                if (RootLink.SceneManagerLink.bsPlanet3Link)
                {
                    iPlanetHealthCount += RootLink.SceneManagerLink.bsPlanet3Link.iItemHealth;
                }
                SetGUIText(gasTextAloneText13, TowerDefenceVariables.sPlanetHPsEnterText + iPlanetHealthCount);
            }
            else
            {
                //just show planet health
                SetGUIText(gasTextAloneText13, TowerDefenceVariables.sPlanetHPsEnterText + RootLink.SceneManagerLink.bsPlanetLink.iItemHealth);
            }
            //timer text display
            if (RootLink.SceneManagerLink.fAmountToGoDown != 0)//display countdown
            {
                // A non-zero countdown on the scene manager shows its formatted string; zero
                // empties the item.
                SetGUIText(gasTextAloneText10, TowerDefenceVariables.sNormalThreatDescription + RootLink.SceneManagerLink.sDisplayCountDownString);
            }
            else
            {
                SetGUIText(gasTextAloneText10, string.Empty);
            }
        }
        // Shop page: the same readouts as the play page, plus threat and unit counts, and the
        // planet health label placed after the number instead of before it.
        if (bRocketManShopMenuGUIon)
        {
            SetGUIText(gasTextAloneText11, TowerDefenceVariables.sMenuCreditsEnterText + RootLink.GameManagerLink.iPlayerCredits);
            SetGUIText(gasTextAloneText12, TowerDefenceVariables.sWavesEnterText + RootLink.SceneManagerLink.iWaveCount);

            //check how many planet
            if (RootLink.SceneManagerLink.iPlanetPlayAmountOnLoad > 1)
            {
                //adds health up of all planets
                iPlanetHealthCount = 0;
                if (RootLink.SceneManagerLink.bsPlanetLink)
                {
                    iPlanetHealthCount += RootLink.SceneManagerLink.bsPlanetLink.iItemHealth;
                }
                if (RootLink.SceneManagerLink.bsPlanet2Link)
                {
                    iPlanetHealthCount += RootLink.SceneManagerLink.bsPlanet2Link.iItemHealth;
                }
                if (RootLink.SceneManagerLink.bsPlanet3Link)
                {
                    iPlanetHealthCount += RootLink.SceneManagerLink.bsPlanet3Link.iItemHealth;
                }
                SetGUIText(gasTextAloneText13, iPlanetHealthCount + TowerDefenceVariables.sMenuPlanetHPsEnterText);
            }
            else
            {
                //just show planet health
                SetGUIText(gasTextAloneText13, RootLink.SceneManagerLink.bsPlanetLink.iItemHealth + TowerDefenceVariables.sMenuPlanetHPsEnterText);
            }
            // Threat count is the enemy pool size; the unit line reads, for example, 'Units 7 of
            // 20'.
            SetGUIText(gasTextTopText, RootLink.SceneManagerLink.lEnemyPool.Count + " :Threats");
            SetGUIText(gasTextMiddleText, "Units " + iFriendItemAmount + " of " + iFriendCapLimit);
            //timer text display
            if (RootLink.SceneManagerLink.fAmountToGoDown != 0)//display countdown
            {
                SetGUIText(gasTextAloneText10, "Next Wave\nin " + RootLink.SceneManagerLink.sDisplayCountDownString);
            }
            else
            {
                SetGUIText(gasTextAloneText10, "Wave Active!");
            }
            //change colour of menu item texts based on cost availability
            for (int i = 0; i < iSizeofScrollBoxItemsArray; i++)//do text buy buttons and disc (button not inicluded in array
            {
                // For each slot, the price text becomes the credit prefix plus the slot cost,
                // coloured green when DoCostCheck accepts the cost and red otherwise; the colour
                // is written only when it changes. Slot i prices itself with
                // GetCostOfItemGUIUsingID(i), so the slot order in the scene must match the case
                // order there.
                GIASI = gasScrollBoxTextItemsArray[i];
                if (GIASI != null)
                {
                    CostValueToCheck = GetCostOfItemGUIUsingID(i);
                    SetGUIText(GIASI, string.Concat(TowerDefenceVariables.sCreditsBigCText, CostValueToCheck));
                    if (RootLink.SceneManagerLink.DoCostCheck(CostValueToCheck))
                    {
                        if (GIASI.thisCanvasText.color != Color.green)
                        {
                            GIASI.thisCanvasText.color = Color.green;
                        }
                    }
                    else
                    {
                        if (GIASI.thisCanvasText.color != Color.red)
                        {
                            GIASI.thisCanvasText.color = Color.red;
                        }
                    }
                }

                // The buy button in the same slot shows texture set 0 when affordable and set 1
                // when not; slots with no button found are skipped.
                AGB = gasScrollBoxItemBuyButtonsArray[i];
                if (AGB != null)
                {
                    //if cost correct change button state
                    CostValueToCheck = GetCostOfItemGUIUsingID(i);
                    if (RootLink.SceneManagerLink.DoCostCheck(CostValueToCheck))//if you can buy button can be on
                    {
                        AGB.ToggleOtherTextures(0);
                    }
                    else//button must be disabled
                    {
                        AGB.ToggleOtherTextures(1);
                    }
                }
            }
        }
        // iScoreCount is the animated count, not the final wave count; it reaches iWaveCount when
        // AnimateInt0toMax finishes.
        if (bRocketManEndLevelGUIon)
        {
            SetGUIText(gasTextTopText, TowerDefenceVariables.sWaveText);
            SetGUIText(gasTextMiddleText, iScoreCount + "");
            SetGUIText(gasTextAloneText2, sBestScore + "");

            SetGUIText(gasTextAloneText3, iCountItemsPurchased + "");
            SetGUIText(gasTextAloneText4, iCountCreditsSpent + "");
            SetGUIText(gasTextAloneText5, iCountDamageDelt + "");
            SetGUIText(gasTextAloneText6, iCountEnemiesStopped + "");
            SetGUIText(gasTextAloneText7, iCountDamageTaken + "");
            SetGUIText(gasTextAloneText8, iCountFriendlyItemsDestroyed + "");
        }
        // Pop-up messages: each flag sets a fixed title and line on the shared pop-up items.
        if (bRocketManTextNoCreditsGUIon)
        {
            SetGUIText(gasTextPopTopText, "Gather Resources");
            SetGUIText(gasTextPopMiddleText, "Not Enough Credits!");
        }
        if (bRocketManTextRBuildCountGUIon)
        {
            SetGUIText(gasTextPopTopText, "Error!");
            SetGUIText(gasTextPopMiddleText, "Only One Allowed!");
        }
        if (bRocketManTextFBuildCountGUIon)
        {
            SetGUIText(gasTextPopTopText, "Error!");
            SetGUIText(gasTextPopMiddleText, "Only 20 Allowed!");
        }
        if (bRocketManPauseGUIon)
        {
            SetGUIText(gasTextPopTopText, "Paused");
            SetGUIText(gasTextPopMiddleText, "Tap to Play!");
        }
        if (bRocketManYesNoResetPlayerDataGUIon)
        {
            SetGUIText(gasTextPopTopText, "Reset HighScore!");
            SetGUIText(gasTextPopMiddleText, "Are You Sure?");
        }
        if (bRocketManYesNoSellItemGUIon)
        {
            SetGUIText(gasTextPopTopText, "Sell Item!");
            SetGUIText(gasTextPopMiddleText, "Are You Sure?");
        }
        if (bRocketManYesNoExitGUIon)
        {
            SetGUIText(gasTextPopTopText, "Exit Current Game!");
            SetGUIText(gasTextPopMiddleText, "Are You Sure?");
        }
        // Tutorial steps 1 to 6 use sTutorial[0] to [5] and alternate between sTutorialGuy[1] and
        // [0].
        if (bRocketManTutorialTextGUIon)
        {
            SetGUIText(gasTextPopTopText, "Happy Days!");
            SetGUITexture(gasTexture1, sTutorial[0]);
            SetGUITexture(gasTexture2, sTutorialGuy[1]);
        }
        if (bRocketManTutorialTextGUIon2)
        {
            SetGUIText(gasTextPopTopText, "Danger!");
            SetGUITexture(gasTexture1, sTutorial[1]);
            SetGUITexture(gasTexture2, sTutorialGuy[0]);
        }
        if (bRocketManTutorialTextGUIon3)
        {
            SetGUIText(gasTextPopTopText, "OOOORaaaa!");
            SetGUITexture(gasTexture1, sTutorial[2]);
            SetGUITexture(gasTexture2, sTutorialGuy[1]);
        }
        if (bRocketManTutorialTextGUIon4)
        {
            SetGUIText(gasTextPopTopText, "Hmmmmm!");
            SetGUITexture(gasTexture1, sTutorial[3]);
            SetGUITexture(gasTexture2, sTutorialGuy[0]);
        }
        if (bRocketManTutorialTextGUIon5)
        {
            SetGUIText(gasTextPopTopText, "Upgrade!");
            SetGUITexture(gasTexture1, sTutorial[4]);
            SetGUITexture(gasTexture2, sTutorialGuy[1]);
        }
        if (bRocketManTutorialTextGUIon6)
        {
            SetGUIText(gasTextPopTopText, "Only Hope!");
            SetGUITexture(gasTexture1, sTutorial[5]);
            SetGUITexture(gasTexture2, sTutorialGuy[0]);
        }
    }



    /// <summary>
    /// Maps a shop slot index to its cost from TowerDefenceVariables, stores it in iTheCostOFId and
    /// returns it. Slots 0 to 19 come in groups of four per weapon: base, '3' variant, satellite,
    /// satellite '3'. Slots 20 to 27 are single items. Any other index gives 0.
    /// </summary>
    private int GetCostOfItemGUIUsingID(int itemid)
    {
        switch (itemid)
        {

            //FOR LEVEL 1 BUY BUTTONS
            case 0:
                iTheCostOFId = TowerDefenceVariables.iSentryMissileCost;
                break;
            case 1:
                iTheCostOFId = TowerDefenceVariables.iSentryMissile3Cost;
                break;
            case 2:
                iTheCostOFId = TowerDefenceVariables.iSatSentryMissileCost;
                break;
            case 3:
                iTheCostOFId = TowerDefenceVariables.iSatSentryMissile3Cost;
                break;
            case 4:
                iTheCostOFId = TowerDefenceVariables.iSentryLazerCost;
                break;
            case 5:
                iTheCostOFId = TowerDefenceVariables.iSentryLazer3Cost;
                break;
            case 6:
                iTheCostOFId = TowerDefenceVariables.iSatSentryLazerCost;
                break;
            case 7:
                iTheCostOFId = TowerDefenceVariables.iSatSentryLazer3Cost;
                break;
            //FOR SENTRY 1 
            case 8:
                iTheCostOFId = TowerDefenceVariables.iSentryPlazmaCost;
                break;
            case 9:
                iTheCostOFId = TowerDefenceVariables.iSentryPlazma3Cost;
                break;
            case 10:
                iTheCostOFId = TowerDefenceVariables.iSatSentryPlazmaCost;
                break;
            case 11:
                iTheCostOFId = TowerDefenceVariables.iSatSentryPlazma3Cost;
                break;
            //always colrs same way
            case 12:
                iTheCostOFId = TowerDefenceVariables.iSentryHomingCost;//cost<<<
                break;
            case 13:
                iTheCostOFId = TowerDefenceVariables.iSentryHoming3Cost;//cost<<<
                break;
            case 14:
                iTheCostOFId = TowerDefenceVariables.iSatSentryHomingCost;//cost<<<
                break;
            case 15:
                iTheCostOFId = TowerDefenceVariables.iSatSentryHoming3Cost;//cost<<<
                break;
            case 16:
                iTheCostOFId = TowerDefenceVariables.iSentryBeamCost;//cost<<<
                break;
            case 17:
                iTheCostOFId = TowerDefenceVariables.iSentryBeam3Cost;//cost<<<
                break;
            case 18:
                iTheCostOFId = TowerDefenceVariables.iSatSentryBeemCost;//cost<<<
                break;
            case 19:
                iTheCostOFId = TowerDefenceVariables.iSatSentryBeem3Cost;//cost<<<
                break;
            case 20:
                iTheCostOFId = TowerDefenceVariables.iSentrySlowerCost;//cost<<<
                break;
            //FOR SENTRYS 3
            case 21:
                iTheCostOFId = TowerDefenceVariables.iSentryOrbitCost;//cost<<<
                break;
            //sentry 4
            case 22:
                iTheCostOFId = TowerDefenceVariables.iMineCost;//cost<<<
                break;
            //sentry 5
            case 23:
                iTheCostOFId = TowerDefenceVariables.iBoxCost;//cost<<<
                break;
            //sentry 6
            case 24:
                iTheCostOFId = TowerDefenceVariables.iSatCost;//cost<<<
                break;
            case 25:
                iTheCostOFId = TowerDefenceVariables.iRobotCost;//cost<<<
                break;
            case 26:
                iTheCostOFId = TowerDefenceVariables.iShieldCost;
                break;
            case 27:
                iTheCostOFId = TowerDefenceVariables.iGirderCost;//cost<<<
                break;
            default:
                iTheCostOFId = 0;//its 0 or -1
                break;
        }

        return iTheCostOFId;
    }

    /// <summary>
    /// The portrait and landscape versions differ only in which new-high-score string goes into
    /// AloneText9; without a new high score the item is emptied.
    /// </summary>
    private void TextSetupOnPortrait()
    {
        if (bRocketManEndLevelGUIon)
        {
            if (RootLink.GameManagerLink.bNewHighScore == true)
            {
                SetGUIText(gasTextAloneText9, TowerDefenceVariables.sHighScoreTextP);
            }
            else
            {
                SetGUIText(gasTextAloneText9, string.Empty);
            }
        }
    }

    private void TextSetupOnLandscape()
    {
        if (bRocketManEndLevelGUIon)
        {
            if (RootLink.GameManagerLink.bNewHighScore == true)
            {
                SetGUIText(gasTextAloneText9, TowerDefenceVariables.sHighScoreTextL);
            }
            else
            {
                SetGUIText(gasTextAloneText9, string.Empty);
            }
        }
    }


    /// <summary>
    /// Starts animations and loads saved data for the page just bound; turnOnPageLP calls it after
    /// OnPageChangeGetTextObjects and before activating the page. It tests every flag, not only the
    /// one whose page is opening, so any other flag still true at that moment gets its coroutines
    /// started again. Coroutines started here run until the next StopAllCoroutines in
    /// OnPageChangeResetObjects.
    /// </summary>
    private void StartTextObjectsCoroutinesOnPageChangeNGetAnySavedData()
    {
        //textures ect
        if (bLogoGUIon)
        {
            // Both orientations set the same scale: 1 for the first logo, 2 for the second.
            if (bIsPortrait)
            {
                gasTexture1.InstantChangeScaleOnCanvasItem(1f);
            }
            else
            {
                gasTexture1.InstantChangeScaleOnCanvasItem(1f);
            }
        }
        if (bLogo2GUIon)
        {
            if (bIsPortrait)
            {
                gasTexture1.InstantChangeScaleOnCanvasItem(2f);
            }
            else
            {
                gasTexture1.InstantChangeScaleOnCanvasItem(2f);
            }
        }
        // The saved unlock value decides whether the gUnlockItems are shown: 1 shows them and
        // anything else hides them. It is read each time the main menu page opens.
        if (bRocketManMainMenuGUIon)
        {
            //check if need to turn on any hidden game stuff - do all end levels first then can reset the end level player pref
            if (ZPlayerPrefs.GetInt(RootLink.SavedDataManagerLink.UnlockHiddenLevelNm) == 1)
            {
                for (int i = 0; i < gUnlockItems.Length; i++)
                {
                    // Only inactive items are switched on here, and below only active ones off, so
                    // SetActive runs only on a change.
                    if (!gUnlockItems[i].activeSelf)
                    {
                        gUnlockItems[i].SetActive(!gUnlockItems[i].activeSelf);
                    }
                }
            }
            else
            {
                for (int i = 0; i < gUnlockItems.Length; i++)
                {
                    if (gUnlockItems[i].activeSelf)
                    {
                        gUnlockItems[i].SetActive(!gUnlockItems[i].activeSelf);
                    }
                }
            }
        }
        // Play page: four images and the timer text lerp between yellow and red with no end, and
        // the timer text also pulses toward 90 % of its scale.
        if (bRocketManPlayGUIon)
        {
            StartCoroutine(AnimateColourOnGuiItem(2f, 0, true, gasTexture1, Color.yellow, Color.red));
            StartCoroutine(AnimateColourOnGuiItem(2f, 0, true, gasTexture2, Color.yellow, Color.red));
            StartCoroutine(AnimateColourOnGuiItem(2f, 0, true, gasTexture3, Color.yellow, Color.red));
            StartCoroutine(AnimateColourOnGuiItem(2f, 0, true, gasTexture4, Color.yellow, Color.red));
            StartCoroutine(AnimateColourOnGuiItem(2f, 0, true, gasTextAloneText10, Color.yellow, Color.red));
            StartCoroutine(AnimateTextScale(4f, 0, true, gasTextAloneText10, .9f));//start coroutine on pulsing text (highscore text)
        }
        // Pulses the credits text red and larger for 0.2 s each; both coroutines restore the item
        // afterwards.
        if (bRocketManTextNoCreditsGUIon)
        {
            CallDoColorPulseCo(gasTextAloneText11, Color.red);
            CallDoPulseCo(gasTextAloneText11, TowerDefenceVariables.fTextPulseValueBig);
        }
        // End level: refreshes the cached best score from save data, adds colour and scale pulsing
        // to the best score and high-score texts when a new high score was set, then counts the
        // score up from 0 to the wave count.
        if (bRocketManEndLevelGUIon)
        {
            // The saved score is read each time the page opens, so a score reset through BSYesDo
            // shows as 0 on the next end-level page.
            if (sBestScore != RootLink.SavedDataManagerLink.GetINTData(RootLink.SavedDataManagerLink.ScoreNm).ToString())
            {
                sBestScore = RootLink.SavedDataManagerLink.GetINTData(RootLink.SavedDataManagerLink.ScoreNm).ToString();
            }
            //start coroutines for text
            if (RootLink.GameManagerLink.bNewHighScore == true)
            {
                //animate color
                StartCoroutine(AnimateColourOnGuiItem(4f, 0, true, gasTextAloneText2, Color.cyan, Color.yellow));
                StartCoroutine(AnimateColourOnGuiItem(4f, 0, true, gasTextAloneText9, Color.cyan, Color.yellow));
                StartCoroutine(AnimateTextScale(4f, 0, true, gasTextAloneText2, .5f));//start coroutine on pulsing text (highscore text)
                StartCoroutine(AnimateTextScale(4f, 0, true, gasTextAloneText9, .5f));//start coroutine on pulsing text (highscore text)
            }
            //update end level score
            StartCoroutine(AnimateInt0toMax(RootLink.SceneManagerLink.iWaveCount));
        }
        // Shop page: two texts loop colour and scale, and SetTextDesc fills the slot descriptions
        // once the slot items exist.
        if (bRocketManShopMenuGUIon)
        {
            StartCoroutine(AnimateColourOnGuiItem(2f, 0f, true, gasTextAloneText1, Color.red, Color.blue));
            StartCoroutine(AnimateTextScale(4f, 0, true, gasTextAloneText1, .9f));//start coroutine on pulsing text (highscore text)
            StartCoroutine(AnimateColourOnGuiItem(2f, 0, true, gasTextAloneText14, Color.green, Color.blue));
            StartCoroutine(AnimateTextScale(4f, 0, true, gasTextAloneText14, .9f));//start coroutine on pulsing text (highscore text)
            StartCoroutine(SetTextDesc());
        }
        // Each tutorial step's text is typed onto the pop-up middle item by DoLetterByLetterCO,
        // one character every 0.05 s.
        if (bRocketManTutorialTextGUIon)
        {
            StartCoroutine(DoLetterByLetterCO(gasTextPopMiddleText, "We have discovered an inhabitable planet, with great potential for life...\n a good planet indeed... \nTAP..."));
        }
        if (bRocketManTutorialTextGUIon2)
        {
            StartCoroutine(DoLetterByLetterCO(gasTextPopMiddleText, "Unfortunately it is located in a turbulant area of space and many astronomical dangers have been detected... \nTAP..."));
        }
        if (bRocketManTutorialTextGUIon3)
        {
            StartCoroutine(DoLetterByLetterCO(gasTextPopMiddleText, "We must protect this planet from destruction, use the armoury to order Defensive Units!... \nTAP..."));
        }
        if (bRocketManTutorialTextGUIon4)
        {
            StartCoroutine(DoLetterByLetterCO(gasTextPopMiddleText, "There are various different Defensive Units available, some better suited to different threats than others!... \nTAP..."));
        }
        if (bRocketManTutorialTextGUIon5)
        {
            StartCoroutine(DoLetterByLetterCO(gasTextPopMiddleText, "Place your Units, upgrade, command, repair and sell them strategically, collecting ore to fund your endevours... \nTAP..."));
        }
        if (bRocketManTutorialTextGUIon6)
        {
            StartCoroutine(DoLetterByLetterCO(gasTextPopMiddleText, "Finally, do your best to protect this planet, you are it's only hope... \nTAP..."));
        }
    }

    //used to set all objects in each page 
    private void OnPageChangeGetTextObjects(Transform tActivePage)//only one at a time is on
    {
        // Expects the page's first child to hold all addressable items. Each direct child is
        // matched by exact name against the constants, and its GuiItemActionSlideIn, or null if it
        // has none, is stored in the matching field. Children whose names match no constant are
        // ignored, and deeper children are searched only under the scroll box.
        for (int i = 0; i < tActivePage.GetChild(0).childCount; i++)//child 0 refers to all text objects only - check object name
        {
            switch (tActivePage.GetChild(0).GetChild(i).name)
            {
                case ModableTextTopText:
                    gasTextTopText = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextMiddleText:
                    gasTextMiddleText = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextAloneText1:
                    gasTextAloneText1 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextAloneText2:
                    gasTextAloneText2 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextAloneText3:
                    gasTextAloneText3 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextAloneText4:
                    gasTextAloneText4 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextAloneText5:
                    gasTextAloneText5 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextAloneText6:
                    gasTextAloneText6 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextAloneText7:
                    gasTextAloneText7 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextAloneText8:
                    gasTextAloneText8 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextAloneText9:
                    gasTextAloneText9 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextAloneText10:
                    gasTextAloneText10 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextAloneText11:
                    gasTextAloneText11 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextAloneText12:
                    gasTextAloneText12 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextAloneText13:
                    gasTextAloneText13 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextAloneText14:
                    gasTextAloneText14 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextPopTopText:
                    gasTextPopTopText = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableTextPopMiddleText:
                    gasTextPopMiddleText = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableBtnTex1:
                    gasTexture1 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableBtnTex2:
                    gasTexture2 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableBtnTex3:
                    gasTexture3 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableBtnTex4:
                    gasTexture4 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableBtnTex5:
                    gasTexture5 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableBtnTex6:
                    gasTexture6 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableBtnTex7:
                    gasTexture7 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableBtnTex8:
                    gasTexture8 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableBtnTex9:
                    gasTexture9 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case ModableBtnTex10:
                    gasTexture10 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    break;
                case sScrollBox1Name:
                    gasScrollBox1 = tActivePage.GetChild(0).GetChild(i).GetComponent<GuiItemActionSlideIn>();
                    if (gasScrollBox1 != null)
                    {
                        // Scroll items live under the scroll box's first child. Each child is
                        // compared with 'ItemText', 'ItemBuyButton' and 'ItemDisc' plus a suffix
                        // from 1 to 28; 'ItemDisc3' goes to gasScrollBoxItemDiscArray[2]. A name
                        // with a suffix outside 1 to 28 is not stored.
                        Transform sb1 = gasScrollBox1.transform.GetChild(0);
                        for (int j = 0; j < sb1.childCount; j++)
                        {
                            //check items in scrollbox
                            switch (sb1.GetChild(j).name)
                            {
                                case sScrollBoxItemName1:
                                    gasScrollBoxItem1 = sb1.GetChild(j).GetComponent<GuiItemActionSlideIn>();
                                    break;
                            }
                            //cant do switches with arrays atm so just do some if statemnts
                            for (int k = 1; k < iSizeofScrollBoxItemsArray + 1; k++)
                            {
                                if (sb1.GetChild(j).name == sScrollBoxNthItemName + k)
                                {
                                    gasScrollBoxTextItemsArray[k - 1] = sb1.GetChild(j).GetComponent<GuiItemActionSlideIn>();
                                    break;
                                }
                            }
                            for (int p = 1; p < iSizeofScrollBoxItemsArray + 1; p++)
                            {
                                if (sb1.GetChild(j).name == sScrollBoxNthItemBuyButtonName + p)
                                {
                                    gasScrollBoxItemBuyButtonsArray[p - 1] = sb1.GetChild(j).GetComponent<AddGuiButton>();
                                    break;
                                }
                            }
                            for (int l = 1; l < iSizeofScrollBoxItemsArray + 1; l++)
                            {
                                if (sb1.GetChild(j).name == sScrollBoxNthItemDiscName + l)
                                {
                                    gasScrollBoxItemDiscArray[l - 1] = sb1.GetChild(j).GetComponent<GuiItemActionSlideIn>();
                                    break;
                                }
                            }
                        }
                    }
                    break;
            }
        }
    }

    //check bool static - i think this should have been better called on awake but it is what it is
    private void CheckisFalse(ref bool check)
    {
        // Clears the referenced flag; a flag that is already false is left alone.
        if (check)
        {
            check = !check;
        }
    }

    //resolutions
    private void SetupRes(int x, int y)//window div res x, yres
    {
        //landscape turn on
        if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight || overRideLscape == true)
        {
            // Builds a key such as '16:9' from the two numbers. In landscape, or with
            // overRideLscape set, '3:2' passes x and y themselves to Screen.SetResolution; every
            // other key, and every portrait key, requests 640 by 480 full screen.
            switch (x + ":" + y)
            {
                case "3:2":
                    Screen.SetResolution(x, y, true);
                    break;
                case "4:3":
                    Screen.SetResolution(640, 480, true);
                    break;
                case "5:3":
                    Screen.SetResolution(640, 480, true);
                    break;
                case "16:10":
                    Screen.SetResolution(640, 480, true);
                    break;
                case "8:5":
                    Screen.SetResolution(640, 480, true);
                    break;
                case "71:40":
                    Screen.SetResolution(640, 480, true);
                    break;
                case "16:9":
                    Screen.SetResolution(640, 480, true);
                    break;
                case "17:10":
                    Screen.SetResolution(640, 480, true);
                    break;
                default:
                    Screen.SetResolution(640, 480, true);
                    break;
            }
        }
        else
        {
            switch (x + ":" + y)//portrait please
            {
                case "2:3":
                    Screen.SetResolution(640, 480, true);
                    break;
                case "3:4":
                    Screen.SetResolution(640, 480, true);
                    break;
                case "3:5":
                    Screen.SetResolution(640, 480, true);
                    break;
                case "10:16":
                    Screen.SetResolution(640, 480, true);
                    break;
                case "5:8":
                    Screen.SetResolution(640, 480, true);
                    break;
                case "40:71":
                    Screen.SetResolution(640, 480, true);
                    break;
                case "9:16":
                    Screen.SetResolution(640, 480, true);
                    break;
                case "10:17":
                    Screen.SetResolution(640, 480, true);
                    break;
                default:
                    Screen.SetResolution(640, 480, true);
                    break;
            }
        }
    }

    //on every single page change update scene
    private void OnPageChangeResetObjects(Transform tActivePage)
    {
        //Stop any coroutines
        this.StopAllCoroutines();
        //reset canvas text objects
        if (gasTextTopText)
        {
            // StopAllCoroutines above ends every coroutine on this component, including countdown,
            // letter-by-letter typing and score count-up, not only page animations. Then every
            // text field still assigned, which may belong to the page being left, has its scale
            // reset here and its colour below; image items are not reset. turnOnPageLP calls this
            // for the copy being hidden and again for the copy being shown.
            gasTextTopText.ResetScaleOnGuiItem();
        }
        if (gasTextMiddleText)
        {
            gasTextMiddleText.ResetScaleOnGuiItem();
        }
        if (gasTextAloneText1)
        {
            gasTextAloneText1.ResetScaleOnGuiItem();
        }
        if (gasTextAloneText2)
        {
            gasTextAloneText2.ResetScaleOnGuiItem();
        }
        if (gasTextAloneText3)
        {
            gasTextAloneText3.ResetScaleOnGuiItem();
        }
        if (gasTextAloneText4)
        {
            gasTextAloneText4.ResetScaleOnGuiItem();
        }
        if (gasTextAloneText5)
        {
            gasTextAloneText5.ResetScaleOnGuiItem();
        }
        if (gasTextAloneText6)
        {
            gasTextAloneText6.ResetScaleOnGuiItem();
        }
        if (gasTextAloneText7)
        {
            gasTextAloneText7.ResetScaleOnGuiItem();
        }
        if (gasTextAloneText8)
        {
            gasTextAloneText8.ResetScaleOnGuiItem();
        }
        if (gasTextAloneText9)
        {
            gasTextAloneText9.ResetScaleOnGuiItem();
        }
        if (gasTextAloneText10)
        {
            gasTextAloneText10.ResetScaleOnGuiItem();
        }
        if (gasTextAloneText11)
        {
            gasTextAloneText11.ResetScaleOnGuiItem();
        }
        if (gasTextAloneText12)
        {
            gasTextAloneText12.ResetScaleOnGuiItem();
        }
        if (gasTextAloneText13)
        {
            gasTextAloneText13.ResetScaleOnGuiItem();
        }
        if (gasTextAloneText14)
        {
            gasTextAloneText14.ResetScaleOnGuiItem();
        }
        if (gasTextPopTopText)
        {
            gasTextPopTopText.ResetScaleOnGuiItem();
        }
        if (gasTextPopMiddleText)
        {
            gasTextPopMiddleText.ResetScaleOnGuiItem();
        }



        //reset canvas text colours objects
        if (gasTextTopText)
        {
            // Colours are reset as well, so a pulse stopped mid-change does not leave a text
            // tinted.
            gasTextTopText.ResetColor();
        }
        if (gasTextMiddleText)
        {
            gasTextMiddleText.ResetColor();
        }
        if (gasTextAloneText1)
        {
            gasTextAloneText1.ResetColor();
        }
        if (gasTextAloneText2)
        {
            gasTextAloneText2.ResetColor();
        }
        if (gasTextAloneText3)
        {
            gasTextAloneText3.ResetColor();
        }
        if (gasTextAloneText4)
        {
            gasTextAloneText4.ResetColor();
        }
        if (gasTextAloneText5)
        {
            gasTextAloneText5.ResetColor();
        }
        if (gasTextAloneText6)
        {
            gasTextAloneText6.ResetColor();
        }
        if (gasTextAloneText7)
        {
            gasTextAloneText7.ResetColor();
        }
        if (gasTextAloneText8)
        {
            gasTextAloneText8.ResetColor();
        }
        if (gasTextAloneText9)
        {
            gasTextAloneText9.ResetColor();
        }
        if (gasTextAloneText10)
        {
            gasTextAloneText10.ResetColor();
        }
        if (gasTextAloneText11)
        {
            gasTextAloneText11.ResetColor();
        }
        if (gasTextAloneText12)
        {
            gasTextAloneText12.ResetColor();
        }
        if (gasTextAloneText13)
        {
            gasTextAloneText13.ResetColor();
        }
        if (gasTextAloneText14)
        {
            gasTextAloneText14.ResetColor();
        }
        if (gasTextPopTopText)
        {
            gasTextPopTopText.ResetColor();
        }
        if (gasTextPopMiddleText)
        {
            gasTextPopMiddleText.ResetColor();
        }

    }

    //makes all page bools false so no page is turned back on
    private void ResetAllGUIs()
    {
        // Clears all 26 page flags, so doLateUpdate reopens nothing until a flag is set again.
        CheckisFalse(ref bLogoGUIon);
        CheckisFalse(ref bLogo2GUIon);
        CheckisFalse(ref bRocketManMainMenuGUIon);
        CheckisFalse(ref bRocketManMainMenuSettingsGUIon);
        CheckisFalse(ref bRocketManPlayGUIon);
        CheckisFalse(ref bRocketManShopMenuGUIon);
        CheckisFalse(ref bRocketManSelectObjSentryGUIon);
        CheckisFalse(ref bRocketManSelectObjSentrySatGUIon);
        CheckisFalse(ref bRocketManSelectObjSatMineGUIon);
        CheckisFalse(ref bRocketManSelectObjBoxGUIon);
        CheckisFalse(ref bRocketManSelectObjPlayerGUIon);
        CheckisFalse(ref bRocketManSelectObjEnemyGUIon);
        CheckisFalse(ref bRocketManEndLevelGUIon);
        CheckisFalse(ref bRocketManTextNoCreditsGUIon);
        CheckisFalse(ref bRocketManTextRBuildCountGUIon);
        CheckisFalse(ref bRocketManTextFBuildCountGUIon);
        CheckisFalse(ref bRocketManPauseGUIon);
        CheckisFalse(ref bRocketManYesNoResetPlayerDataGUIon);
        CheckisFalse(ref bRocketManYesNoSellItemGUIon);
        CheckisFalse(ref bRocketManYesNoExitGUIon);
        CheckisFalse(ref bRocketManTutorialTextGUIon);
        CheckisFalse(ref bRocketManTutorialTextGUIon2);
        CheckisFalse(ref bRocketManTutorialTextGUIon3);
        CheckisFalse(ref bRocketManTutorialTextGUIon4);
        CheckisFalse(ref bRocketManTutorialTextGUIon5);
        CheckisFalse(ref bRocketManTutorialTextGUIon6);
    }

    /// <summary>
    /// Returns the settings or shop buttons to sprite set 0 if they show set 1. It reads the page
    /// flags, so callers run it before ResetAllGUIs clears them.
    /// </summary>
    private void ButtonResetOnPageChange()
    {
        if (bRocketManMainMenuSettingsGUIon)
        {
            ResetButtonSpriteSet(BSSettingsBtns);
        }
        if (bRocketManShopMenuGUIon)
        {
            ResetButtonSpriteSet(RocketManMenuBtns);
        }
    }

    //gui io
    private void turnOnPageLP(GameObject[] gPages, int PageL, int PageP, bool FadePage)
    {
        //check for other workings and checks done already after code below and check all if any conflits first before and while using this
        if (!OutfadeToggle && !INfadeToggle)
        {
            // Landscape shows PageL and hides PageP; the portrait branch below mirrors this, so an
            // orientation change swaps the copies on the next late update. The order is: reset and
            // hide the other copy, reset the new copy, start a fade-in if asked, bind its items,
            // start its coroutines, then activate it. Because binding comes before activation,
            // coroutines that need components poll until they appear. Nothing happens while a fade
            // is running.
            if (!bIsPortrait)
            {
                //turn on and off outside each other to tryand stop weired loading
                if (gPages[PageP].activeSelf)
                {
                    //reset all gameobjects (Pages) to start at full scale on the children
                    OnPageChangeResetObjects(gPages[PageP].transform);
                    // Inside the activeSelf test, SetActive(!activeSelf) always passes false.
                    gPages[PageP].SetActive(!gPages[PageP].activeSelf);
                }
                if (!gPages[PageL].activeSelf)
                {
                    OnPageChangeResetObjects(gPages[PageL].transform);
                    //check if new page fades in - else stays as is defualt start setup will take care of first page
                    if (FadePage)
                    {
                        // StartFadeIN sets INfadeToggle, so any further page requests in this
                        // frame wait until the fade ends.
                        StartFadeIN();
                    }
                    //before page turn on (level matchups ect)
                    OnPageChangeGetTextObjects(gPages[PageL].transform);
                    StartTextObjectsCoroutinesOnPageChangeNGetAnySavedData();
                    gPages[PageL].SetActive(true);

                }
            }
            else
            {
                // Portrait: hides PageL and shows PageP by the same steps.
                if (gPages[PageL].activeSelf)
                {
                    //reset all gameobjects (Pages) to start at full scale on the children
                    OnPageChangeResetObjects(gPages[PageL].transform);
                    gPages[PageL].SetActive(!gPages[PageL].activeSelf);
                }
                if (!gPages[PageP].activeSelf)
                {
                    OnPageChangeResetObjects(gPages[PageP].transform);
                    //check if new page fades in - else stays as is defualt start setup will take care of first page
                    if (FadePage)
                    {
                        StartFadeIN();
                    }
                    //before page turn on (level matchups ect)
                    OnPageChangeGetTextObjects(gPages[PageP].transform);
                    StartTextObjectsCoroutinesOnPageChangeNGetAnySavedData();
                    gPages[PageP].SetActive(true);
                }
            }
        }
    }

    //STARTS COROUTINE TO DELAY OFF TIME TO ALLOW FOR ANIMATIONS IN ON OR OFF STATES - currently not used
    private IEnumerator ResetGUI(GameObject[] gPages, int PageL, int PageP)
    {
        // After half a second flips the active state of the copy for the current orientation; it
        // toggles rather than sets, so on a hidden page it shows it.
        yield return new WaitForSeconds(.5f);
        if (!bIsPortrait)
        {
            gPages[PageL].SetActive(!gPages[PageL].activeSelf);
        }
        else
        {
            gPages[PageP].SetActive(!gPages[PageP].activeSelf);
        }
        yield return null;
    }

    /// <summary>
    /// Closes everything at once. Button sprites are reset while the flags still say which menu was
    /// open, then an optional fade-out starts and all flags are cleared so doLateUpdate reopens
    /// nothing. Finally every active page is deactivated. With FadePage true the fader darkens
    /// first, and any flag raised afterwards waits for it.
    /// </summary>
    public void turnOffAllPages(GameObject[] gPages, bool FadePage)
    {
        //if there is a resest button state on some menu - reset it
        ButtonResetOnPageChange();
        //since used by all turn off (except 1) will do fade hear
        if (FadePage == true)
        {
            StartFadeOUT();
        }
        //make all turned off GUIs false so coroutines pr0per
        ResetAllGUIs();
        //turn off pages not animating stuff case 1
        for (int i = 0; i < gPages.Length; i++)
        {
            if (gPages[i] != null && gPages[i].activeSelf)
            {
                gPages[i].SetActive(!gPages[i].activeSelf);
            }
        }
    }

    //used by turn off level - pages turned off as normal but menu items scale down before
    public void turnOffAllPages(GameObject[] gPages, bool FadePage, bool bInstantDeath)
    {
        //if there is a resest button state on some menu - reset it
        ButtonResetOnPageChange();
        //since used by all turn off (except 1) will do fade hear
        if (FadePage == true)
        {
            StartFadeOUT();
        }
        //make all turned off GUIs false so coroutines prper - as WaitandChangeGUITexture mightbe active on open page
        ResetAllGUIs();
        //check if instant death, if not lerp em here not inside a function - their move back then turns the page off
        if (bInstantDeath)
        {
            //turn off pages not animating stuff case 1
            for (int i = 0; i < gPages.Length; i++)
            {
                // Instant: pages are deactivated as in the two-argument overload.
                if (gPages[i] != null && gPages[i].activeSelf)
                {
                    gPages[i].SetActive(!gPages[i].activeSelf);
                }
            }
        }
        else
        {
            // Animated: each item under an active page's first child is told CallMoveBackNDie, and
            // the page itself is not deactivated here. Every such child must carry a
            // GuiItemActionSlideIn, as the GetComponent result is used without a check. Flags were
            // cleared above, so doLateUpdate will not reopen the page.
            for (int i = 0; i < gPages.Length; i++)
            {
                if (gPages[i] != null && gPages[i].activeSelf)
                {
                    Transform tp = gPages[i].transform.GetChild(0);
                    for (int m = 0; m < tp.childCount; m++)
                    {
                        tp.GetChild(m).GetComponent<GuiItemActionSlideIn>().CallMoveBackNDie();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Closes one page pair, its landscape and portrait indexes, either at once or by telling each
    /// item CallMoveBackNDie. Unlike turnOffAllPages it leaves every flag as it is, so callers
    /// clear the matching flag themselves; a flag left true makes doLateUpdate open the page again.
    /// Callers in this class pass RootLink.isTogglePaused() as bInstantDeath.
    /// </summary>
    public void turnOffOnePage(GameObject[] gPages, bool FadePage, int iIndexP, int iIndexL, bool bInstantDeath)
    {
        //if there is a resest button state on some menu - reset it
        ButtonResetOnPageChange();
        //since used by all turn off (except 1 function) will do fade hear
        if (FadePage == true)
        {
            StartFadeOUT();
        }
        //check if instant death, if not lerp em here not inside a function
        if (bInstantDeath)
        {
            for (int i = 0; i < gPages.Length; i++)
            {
                // Only the two indexes given are touched; any other open page, such as the play
                // page under a pop-up, stays as it is.
                if (i == iIndexP || i == iIndexL)
                {
                    if (gPages[i] != null && gPages[i].activeSelf)
                    {
                        gPages[i].SetActive(!gPages[i].activeSelf);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < gPages.Length; i++)
            {
                if (i == iIndexP || i == iIndexL)
                {
                    if (gPages[i] != null && gPages[i].activeSelf)
                    {
                        Transform tp = gPages[i].transform.GetChild(0);
                        for (int m = 0; m < tp.childCount; m++)
                        {
                            tp.GetChild(m).GetComponent<GuiItemActionSlideIn>().CallMoveBackNDie();
                        }
                    }
                }
            }
        }
    }

    //starts the fade in
    private void StartFadeIN()
    {
            // OutfadeToggle is left as it is; if a fade-out were still pending, both flags would
            // be true and doUpdate would run neither step.
            INfadeToggle = true;

    }

    //starts the fadeout and switches off the fadeIN
    private void StartFadeOUT()
    {
        // Clearing INfadeToggle lets EndScene run even if a fade-in was in progress.
        OutfadeToggle = true;
        INfadeToggle = false;
    }

    //lerps onto clear
    void FadeToClear()
    {
        // Lerp the colour of the texture between itself and transparent.
        thisFaderImage.color = Color.Lerp(thisFaderImage.color, Color.clear, fadeSpeed * Time.deltaTime);
    }

    //lerps olnto black
    void FadeToBlack()
    {
        // Lerp the colour of the texture between itself and black.
        thisFaderImage.color = Color.Lerp(thisFaderImage.color, Color.black, fadeSpeed * Time.deltaTime);

    }

    //fades the image out and turns it off
    private void StartScene()
    {
        // Fade the texture to clear.
        if ((thisFaderImage.color.a <= 0.05f) || (thisFaderImage.color == Color.clear))
        {
            //turn off fade
            thisFaderImage.color = Color.clear;
            // Lerping approaches clear but never reaches it, so the fade ends once alpha is at
            // most 0.05. From alpha 1 at 60 fps, each frame keeps about 95.8 % of the alpha, so
            // this takes about 70 frames, roughly 1.2 s. Ending the fade deactivates Fader and
            // clears INfadeToggle, which lets turnOnPageLP run again.
            Fader.SetActive(false);
            INfadeToggle = false;
        }
        else
        {
            // ... else lerp to clear
            FadeToClear();
        }
    }

    //Turn image on and animate
    private void EndScene()
    {
        // Activates the fader if needed, then darkens it until alpha reaches 0.8; starting from
        // clear at 60 fps that takes about 38 frames, roughly 0.6 s. The fader is then left active
        // and dark. In this class only StartScene clears it, which happens after a page opened
        // with FadePage true.
        if (!Fader.activeSelf)
        {
            Fader.SetActive(true);
        }
        // once the image is dark enough stop fading
        if (thisFaderImage.color.a >= 0.8f)
        {
            OutfadeToggle = false;
        }
        else
        {
            FadeToBlack();
        }
    }

    /// <summary>
    /// Swaps the sprite only when it differs; a null or destroyed item is skipped, but the item
    /// must have thisCanvasTexture set.
    /// </summary>
    private void SetGUITexture(GuiItemActionSlideIn textureobj, Sprite NewSprite)
    {
        if (textureobj)
        {
            if (textureobj.thisCanvasTexture.sprite != NewSprite)
            {
                textureobj.thisCanvasTexture.sprite = NewSprite;
            }
        }
    }

    /// <summary>
    /// Writes only when the item and its text component exist and the string differs, so
    /// TextSetupOnPnL can call it every frame without reassigning unchanged text.
    /// </summary>
    private void SetGUIText(GuiItemActionSlideIn textobj, string NewText)
    {
        if (textobj)
        {
            if (textobj.thisCanvasText)
            {
                if (textobj.thisCanvasText.text != NewText)
                {
                    textobj.thisCanvasText.text = NewText;
                }
            }
        }
    }

    //sets all the desc texts for items and utilities
    private IEnumerator SetTextDesc()
    {
        // Polls every 0.1 s until slot 0's description item and its text exist, then writes each
        // slot's description once. If slot 0 is never found, the polling goes on until
        // StopAllCoroutines ends it.
        while (true)
        {
            if (gasScrollBoxItemDiscArray[0] && gasScrollBoxItemDiscArray[0].thisCanvasText)
            {
                break;
            }
            yield return new WaitForSeconds(.1f);
        }

        for (int i = 0; i < iSizeofScrollBoxItemsArray; i++)//do text buy buttons and disc
        {
            GIASI = gasScrollBoxItemDiscArray[i];
            if (GIASI)
            {
                // Slots are grouped in fours: 0-3, 4-7, 8-11, 12-15, and 16-19. Slots 20 to 27
                // each get their own label.
                if (i < 4)//modern tower static damage input
                {
                    // For example, slot 13 falls in 12 to 15 and gets the homing description, and
                    // slot 25 gets the robot one.
                    SetGUIText(GIASI, TowerDefenceVariables.sGuiDescMissile);
                }
                else if (i < 8)//fast gun tower damage input
                {
                    SetGUIText(GIASI, TowerDefenceVariables.sGuiDescLazer);
                }
                else if (i < 12)//Lazer tower damage input
                {
                    SetGUIText(GIASI, TowerDefenceVariables.sGuiDescPlazma);
                }
                else if (i < 16)//area tower damage input
                {
                    SetGUIText(GIASI, TowerDefenceVariables.sGuiDescHoming);
                }
                else if (i < 20)
                {
                    SetGUIText(GIASI, TowerDefenceVariables.sGuiDescBeam);
                }
                else if (i == 20)
                {
                    SetGUIText(GIASI, TowerDefenceVariables.sGuiDescSlower);
                }
                else if (i == 21)
                {
                    SetGUIText(GIASI, TowerDefenceVariables.sGuiDescOrbit);
                }
                else if (i == 22)
                {
                    SetGUIText(GIASI, TowerDefenceVariables.sGuiDescMine);
                }
                else if (i == 23)
                {
                    SetGUIText(GIASI, TowerDefenceVariables.sGuiDescBox);
                }
                else if (i == 24)
                {
                    SetGUIText(GIASI, TowerDefenceVariables.sGuiDescSat);
                }
                else if (i == 25)
                {
                    SetGUIText(GIASI, TowerDefenceVariables.sGuiDescRobot);
                }
                else if (i == 26)
                {
                    SetGUIText(GIASI, TowerDefenceVariables.sGuiDescSheild);
                }
                else if (i == 27)
                {
                    SetGUIText(GIASI, TowerDefenceVariables.sGuiDescGirder);
                }
                else
                {
                    SetGUIText(GIASI, string.Empty);
                }
            }
        }
        yield return null;
    }

    /// <summary>
    /// Puts any button showing set 1 back to set 0; null entries are skipped.
    /// </summary>
    private void ResetButtonSpriteSet(GameObject[] btn)
    {
        for (int i = 0; i < btn.Length; i++)
        {
            if (btn[i] && btn[i].GetComponent<AddGuiButton>().GetSetState() == 1)
            {
                btn[i].GetComponent<AddGuiButton>().ToggleOtherTextures(0);
            }
        }
    }
    /// <summary>
    /// Forces every non-null button in the group to the given texture set.
    /// </summary>
    public void SetButtonSpriteSet(GameObject[] btn, int iSpriteIndex)
    {
        for (int i = 0; i < btn.Length; i++)
        {
            if (btn[i])
            {
                    btn[i].GetComponent<AddGuiButton>().ToggleOtherTextures(iSpriteIndex);
            }
        }
    }

    /// <summary>
    /// Flips each button between sets 0 and 1; a button in any state other than 0 goes to 0. The
    /// whole group flips on each call.
    /// </summary>
    private void ToggleButtonSpriteSet(GameObject[] btn)
    {
        for (int i = 0; i < btn.Length; i++)
        {
            if (btn[i])
            {
                if (btn[i].GetComponent<AddGuiButton>().GetSetState() == 0)
                {
                    btn[i].GetComponent<AddGuiButton>().ToggleOtherTextures(1);
                }
                else
                {
                    btn[i].GetComponent<AddGuiButton>().ToggleOtherTextures(0);
                }
            }
        }
    }

    //animates a particular button to change between two colours - done lerp or flipcolour
    private IEnumerator AnimateColourOnGuiItem(float speed, float wait, bool isLerp, GuiItemActionSlideIn gGuiItem, Color one, Color two)
    {
        // Never ends on its own; StopAllCoroutines at the next page change stops it. Each pass
        // waits `wait` seconds and resumes on a later frame even for 0, then asks the item to lerp
        // or flip between the two colours. A null item is skipped on each pass.
        while (true)
        {
            yield return new WaitForSeconds(wait);
            if (isLerp)
            {
                if (gGuiItem != null)
                {
                    gGuiItem.ChangeColorLerp(one, two, speed);
                }
            }
            else
            {
                if (gGuiItem != null)
                {
                    gGuiItem.ChangeFlipColor(one, two);
                }
            }
        }
    }

    //animates a button to change scale and either pings or flips backwards - note sets scale or uses lerp
    private IEnumerator AnimateTextScale(float speed, float wait, bool isLerp, GuiItemActionSlideIn gText, float fPercent)
    {
        // First polls every 0.1 s until the item and its tMyRectTran exist. It then takes the
        // current Y scale as the start and start * fPercent as the target, so 1.0 and 0.9 give
        // 0.9. With isLerp it ping-pongs between the two; otherwise it alternates between setting
        // the target and resetting. Runs until stopped.
        while (true)
        {
            if (gText != null)
            {
                if (gText.tMyRectTran)
                {
                    break;
                }
            }
            yield return new WaitForSeconds(.1f);
        }
        float fStart = gText.tMyRectTran.localScale.y;
        float fChangeScaleY = fStart * fPercent;
        while (true)
        {
            yield return new WaitForSeconds(wait);
            if (isLerp)
            {
                gText.ChangeScalePingPongLerpOnGuiItem(fStart, fChangeScaleY, speed);
            }
            else
            {
                if (gText.tMyRectTran.localScale.y != fChangeScaleY)
                {
                    gText.ChangeScaleOnGuiItem(fChangeScaleY);
                }
                else
                {
                    gText.ResetScaleOnGuiItem();
                }
            }
        }
    }

    //used to animate up the end level ui texts
    private IEnumerator AnimateInt0toMax(int iMax)
    {
        // Counts from 0 up to iMax, one step per wait, playing the add-point sound on each step;
        // the first wait is 0.2 s. Any input seen by CheckAnyTMK drops the wait to 0.04 s.
        // Otherwise MyF.ElseIfNStage picks a stage from thresholds at 80 %, 85 %, 95 % and 100 %
        // of iMax. Stages 1 to 4 set waits of 0.06, 0.1, 0.2 and 0.3 s, and any other result keeps
        // the current wait. With iMax at 0 or below it ends after the first wait with iScoreCount
        // = iMax.
        iScoreCount = 0;
        iDisplay = 0;
        fWaitTimeScoreCount = .2f;

        while (true)
        {
            yield return new WaitForSeconds(fWaitTimeScoreCount);

            if (iDisplay < iMax)
            {
                RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aAddPoint);
                iDisplay++;
                iScoreCount = iDisplay;
                if (RootLink.InputControlMgrLink.CheckAnyTMK())
                {
                    if (fWaitTimeScoreCount != .04f)
                    {
                        fWaitTimeScoreCount = .04f;
                    }
                }
                else
                {
                    switch (MyF.ElseIfNStage(4, iDisplay, iMax * .8f, iMax * .85f, iMax * .95f, iMax, 0f))
                    {
                        case 1:
                            if (fWaitTimeScoreCount != .06f)
                            {
                                fWaitTimeScoreCount = .06f;
                            }
                            break;
                        case 2:
                            if (fWaitTimeScoreCount != .1f)
                            {
                                fWaitTimeScoreCount = .1f;
                            }
                            break;
                        case 3:
                            if (fWaitTimeScoreCount != .2f)
                            {
                                fWaitTimeScoreCount = .2f;
                            }
                            break;
                        case 4:
                            if (fWaitTimeScoreCount != .3f)
                            {
                                fWaitTimeScoreCount = .3f;
                            }
                            break;
                    }
                }
            }
            else
            {
                iScoreCount = iMax;
                break;
            }
        }
        yield return null;
    }

    //function to set the countdown amount and do countdown
    public void CallCountDown(int iTimeSecs)
    {
        // Each call starts another coroutine, and all of them write the same countdown fields.
        StartCoroutine(CountDownTimerSetCo(iTimeSecs));
    }

    //animates the countdowns and the countdowns actions
    private IEnumerator CountDownTimerSetCo(int iCountDownAmount)
    {
        // Each frame subtracts Time.deltaTime and splits the rest into minutes and seconds; 75.4
        // gives minute 1, second 15 and '1:15'. Seconds are not zero-padded, so 65 s shows '1:5'.
        // It stops on the first frame where both parts are 0, that is, when less than one second
        // remains.
        fAmountToGoDown = iCountDownAmount;
        while (true)
        {
            fAmountToGoDown -= Time.deltaTime;
            int minute = Mathf.FloorToInt(fAmountToGoDown / 60);
            int second = Mathf.FloorToInt(fAmountToGoDown - minute * 60);
            sDisplay = minute.ToString() + ":" + second.ToString();
            if (minute > 0 || second > 0)// this is to set how long the user has to wait until progressing
            {
                yield return null;
            }
            else
            {
                break;
            }
        }
        yield return null; // null means r wait for next frame
    }

    //function to set the letter by letter text and do animation
    public void CallDoLetterByLetterCo(GuiItemActionSlideIn gText, string sMessage)
    {
        StartCoroutine(DoLetterByLetterCO(gText, sMessage));
    }

    //animates the letter by letter message
    private IEnumerator DoLetterByLetterCO(GuiItemActionSlideIn gText, string sMessage)
    {
        // Reveals one more character every 0.05 s, so a 100-character message takes about 5 s. If
        // bDoingLetterByLetter is cleared, for example by StopLetterByLetterCo, the next pass
        // writes the whole message and stops. The flag is false again when the coroutine ends.
        bDoingLetterByLetter = true;
        string TempText = "";
        for (int i = 0; i < sMessage.ToCharArray().Length; i++)
        {
            TempText += sMessage.ToCharArray()[i];
            // The item is rewritten on each pass with the prefix built so far; SetGUIText skips a
            // null item, but the loop still runs to the end.
            SetGUIText(gText, TempText);
            if (!bDoingLetterByLetter)
            {
                SetGUIText(gText, sMessage);
                break;
            }
            yield return new WaitForSeconds(.05f);
        }
        bDoingLetterByLetter = false;
        yield return null;
    }

    //stop letter by letter text loop if finger is pressed earlier
    public void StopLetterByLetterCo()
    {
        // The running coroutine sees this on its next pass, up to 0.05 s later, and shows the full
        // message.
        bDoingLetterByLetter = false;
    }

    /// <summary>
    /// Sets the item to fStartScale * fPercent for 0.2 s, then resets its scale; a null item is
    /// skipped.
    /// </summary>
    public void CallDoPulseCo(GuiItemActionSlideIn gText, float fPercent)
    {
        StartCoroutine(DoPulseCO(gText, fPercent));
    }

    private IEnumerator DoPulseCO(GuiItemActionSlideIn gText, float fPercent)
    {
        if (gText)
        {
            gText.ChangeScaleOnGuiItem(gText.fStartScale * fPercent);
        }
        yield return new WaitForSeconds(.2f);

        if (gText)
        {
            gText.ResetScaleOnGuiItem();
        }
        yield return null;
    }

    /// <summary>
    /// Tints the item for 0.2 s, then restores its colour; a null item is skipped.
    /// </summary>
    public void CallDoColorPulseCo(GuiItemActionSlideIn gText, Color changeColor)
    {
        StartCoroutine(DoColorPulseCO(gText, changeColor));
    }

    private IEnumerator DoColorPulseCO(GuiItemActionSlideIn gText, Color changeColor)
    {
        if (gText)
        {
            gText.ChangeColor(changeColor);
        }
        yield return new WaitForSeconds(.2f);

        if (gText)
        {
            gText.ResetColor();
        }
        yield return null;
    }

    //destroys and adds child gui items to scene - queue for objects sliding up4
    public void TextAndImagePopupGUI(Vector3 vPos, string sText)
    {
        // Plays the add-point sound, then asks the camera manager for an image pop-up and a black
        // text pop-up at vPos. Landscape, or overRideLscape, passes offsets of -0.02 and 0.02;
        // portrait uses -0.05 and 0.05.
        RootLink.PlaySoundSourceLink.cPlay(RootLink.PlaySoundSourceLink.m_aAddPoint);
        if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight || overRideLscape == true)
        {
            RootLink.CameraMgrLink.GuiTexturePopUp(null, vPos, .07f, -.02f, .15f);
            RootLink.CameraMgrLink.GuiTextPopUp(vPos, Color.black, 40, sText, .02f, .15f, true);
        }
        else
        {
            RootLink.CameraMgrLink.GuiTexturePopUp(null, vPos, .07f, -.05f, .15f);
            RootLink.CameraMgrLink.GuiTextPopUp(vPos, Color.black, 40, sText, .05f, .15f, true);
        }
    }






    //do for all buy button cases buys players everything - play sound clips
    private void DoBuyAndCreate(int Item, int Cost)
    {
        //check you got the cash AND dont do any double ups
        if (RootLink.SceneManagerLink.DoCostCheck(Cost))
        {
            //check if defensive unit
            if (Item == TowerDefenceVariables.iRobotID)//locked item
            {
                //for robot check only on robot
                if (iFriendItemAmount < iFriendCapLimit)
                {
                    // DoBuyAndCreate checks credits first, then the unit cap, and for the robot
                    // also that none has been bought. Each failure plays the error sound, closes
                    // in-game pages through TurnoffInGameGUIs and raises one pop-up flag, which
                    // doLateUpdate then opens on the shared text page. Here bBoughtRobot is set
                    // before the credits are taken, marking the single robot as bought.
                    if (!RootLink.SceneManagerLink.bBoughtRobot)
                    {
                        bPassSecondCheck = !bPassSecondCheck;
                        RootLink.SceneManagerLink.bBoughtRobot = !RootLink.SceneManagerLink.bBoughtRobot;
                    }
                    else
                    {
                        //error sound
                        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aError);
                        //turn off all pages
                        RootLink.SceneManagerLink.TurnoffInGameGUIs();
                        //pop up gui for only one allowed
                        bRocketManTextRBuildCountGUIon = true;
                    }

                }
                else
                {
                    //error sound
                    RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aError);
                    //turn off all pages
                    RootLink.SceneManagerLink.TurnoffInGameGUIs();
                    //pop up gui for unit cap reached
                    bRocketManTextFBuildCountGUIon = true;
                }
            }
            else
            {
                // Every other item faces only the cap: with 19 units bought the next purchase goes
                // through and makes 20, and the one after shows the 'Only 20 Allowed!' pop-up.
                if (iFriendItemAmount < iFriendCapLimit)
                {
                    bPassSecondCheck = !bPassSecondCheck;
                }
                else
                {
                    //error sound
                    RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aError);
                    //turn off all pages
                    RootLink.SceneManagerLink.TurnoffInGameGUIs();
                    //pop up gui for unit cap reached
                    bRocketManTextFBuildCountGUIon = true;
                }
            }

            //at the end do all function calls and remove credits
            if (bPassSecondCheck == true)
            {
                // A purchase that passed: the unit is counted, the cost is taken through BuyItem,
                // CallPresent has the scene create the item, the purchase is counted for the
                // end-level stats, and bPassSecondCheck is cleared for the next call.
                iFriendItemAmount++;
                RootLink.SceneManagerLink.BuyItem(Cost);
                RootLink.SceneManagerLink.CallPresent(Item);
                iCountItemsPurchased++;
                bPassSecondCheck = !bPassSecondCheck;
            }
        }
        else
        {
            //WARN THE PLAYER - error sound
            RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aError);
            //turn off all pages
            RootLink.SceneManagerLink.TurnoffInGameGUIs();
            //pop up gui for not enough credits
            bRocketManTextNoCreditsGUIon = true;
        }
    }





    //functions for each gui item in each page
    //any special after stuff to be done is done in here below to call from gui inputcontroller

    //main page
    private void BSSettingsDo()
    {
        // If bisSlowYo is set, InitiateSlowMoYo is called first. Then the settings buttons flip
        // sprite, and when settings are open its page pair is closed. Flipping the flag last
        // either leaves the page closed or, on the next late update, opens it.
        if (RootLink.bisSlowYo == true)
        {
            RootLink.InitiateSlowMoYo();
        }
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
      
        ToggleButtonSpriteSet(BSSettingsBtns);
        if (bRocketManMainMenuSettingsGUIon)
        {
            turnOffOnePage(Pages, false, rocketmanmainmenusettingsP, rocketmanmainmenusettingsL, RootLink.isTogglePaused());
        }
       bRocketManMainMenuSettingsGUIon = !bRocketManMainMenuSettingsGUIon;
    }

    private void RateDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);

        // Opens a store page in the external browser for Android and iPhone builds; other
        // platforms pass an empty string to Application.OpenURL.
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER");
        }
        else
        {
            Application.OpenURL("");
        }
    }
    private void BSMuteThemeDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        // The theme mute buttons' sprites and the theme mute flip together on each tap.
        ToggleButtonSpriteSet(BSMuteThemeBtns);
        RootLink.PlaySoundSourceLink.ToggleThemeMute();
    }
    private void BSMuteSFXDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        ToggleButtonSpriteSet(BSMuteSFXBtns);
        RootLink.PlaySoundSourceLink.ToggleSFXMute();
    }
    /// <summary>
    /// Calls BSSettingsDo, which plays a second button sound and flips the settings flag, closing
    /// the settings page when it is open. It then raises the reset confirmation that BSYesDo or
    /// BSNoDo handles.
    /// </summary>
    private void ResetPlayerHighScoreDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        //turn off settings page
        BSSettingsDo();
        //turn on yes no gui
        bRocketManYesNoResetPlayerDataGUIon = true;
    }

    private void LeaderBoardShowDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        // Submits the saved best score to the leaderboard only when logged in; otherwise the tap
        // does nothing more than play the sound.
        if (RootLink.GoogleSManagerLink.loggedIn)
        {
            RootLink.GoogleSManagerLink.AddToLeaderBoard(RootLink.GoogleSManagerLink.leaderboard, RootLink.SavedDataManagerLink.GetINTData(RootLink.SavedDataManagerLink.ScoreNm));

        }
    }

    private void AchivementsDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        if (RootLink.GoogleSManagerLink.loggedIn)
        {
            RootLink.GoogleSManagerLink.ShowAchievements();

        }
    }
    private void LogoutDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        //sign out
        if (RootLink.GoogleSManagerLink.loggedIn)
        {
            RootLink.GoogleSManagerLink.LogOut();
        }
    }

    /// <summary>
    /// The purchase itself is left to the in-app purchase manager.
    /// </summary>
    private void BuyNoAdsDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        //buy it
        RootLink.InUnityAppPMgrLink.BuyNoAds();
    }

    private void RestoreTDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        //restore it
        RootLink.InUnityAppPMgrLink.RestorePurchases();
    }

    /// <summary>
    /// Makes the same RestorePurchases call as RestoreTDo.
    /// </summary>
    private void RefreshIDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        //restore it
        RootLink.InUnityAppPMgrLink.RestorePurchases();
    }

    /// <summary>
    /// Closes all pages without a fade and raises tutorial step 1 with bToggleTuturialType false,
    /// which sets this entry apart from the first-play tutorial started in
    /// DoPlayButtonDifferentAmountPlanets.
    /// </summary>
    private void BSShowTutorialDo()
    {
        //next page sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aNextPage);
        //turn off all pages
        turnOffAllPages(Pages, false);
        //turn on tutorial
        bRocketManTutorialTextGUIon = true;
        bToggleTuturialType = false;
        if (RootLink.bisSlowYo == true)
        {
            RootLink.InitiateSlowMoYo();
        }
    }

    //MAIN PLAY MENU USING UPDATED TRANS
    private void DoPlayButtonDifferentAmountPlanets(int Amount)
    {
        // The planet count is stored first, since the play and shop readouts and
        // CreateGoodPlanetPlayScene read it. If the saved tutorial-seen value is 0, the tutorial
        // opens instead of the game, with bToggleTuturialType true; otherwise pages close and the
        // scene is built for that many planets.
        RootLink.SceneManagerLink.iPlanetPlayAmountOnLoad = Amount;//the only diff for each button
        if (ZPlayerPrefs.GetInt(RootLink.SavedDataManagerLink.TutorialToggleSeenNm) == 0)
        {
            //next page sound
            RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aNextPage);
            //turn off all pages
            turnOffAllPages(Pages, false);
            //turn on tutorial
            bRocketManTutorialTextGUIon = true;
            bToggleTuturialType = true;
            if (RootLink.bisSlowYo == true)
            {
                RootLink.InitiateSlowMoYo();
            }
        }
        else
        {
            turnOffAllPages(Pages, false);
            RootLink.SceneManagerLink.CreateGoodPlanetPlayScene(RootLink.SceneManagerLink.iPlanetPlayAmountOnLoad);
        }
    }
    private void BSPlayDo()
    {
        // Play buttons for one, two and three planets; with two or three, the health readouts show
        // a sum.
        DoPlayButtonDifferentAmountPlanets(1);
    }
    private void BSPlay2Do()
    {
        DoPlayButtonDifferentAmountPlanets(2);
    }
    private void BSPlay3Do()
    {
        DoPlayButtonDifferentAmountPlanets(3);
    }

    //play page
    private void RocketManMenuDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);

        // Toggles between the shop and play pages. Closing the shop sets the menu buttons to set 0
        // and raises the play flag. Opening it closes the play pair, lowers the play flag, clears
        // selections through DoResetOfSelectedItemsAndGUIs and sets the buttons to set 1. The shop
        // flag flips last, so the branch taken reflects the state before the tap.
        if (bRocketManShopMenuGUIon)
        {
            //needed to detect if clashes on page change back to menu
            SetButtonSpriteSet(RocketManMenuBtns, 0);
            //turn off menu
            turnOffOnePage(Pages, false, rocketmanMenuP, rocketmanMenuL, RootLink.isTogglePaused());
            //turn on play - needed for bool change to operate
            bRocketManPlayGUIon = true;
        }
        else
        {
            //turn off play
            turnOffOnePage(Pages, false, rocketmanPlayP, rocketmanPlayL, RootLink.isTogglePaused());
            //needed to detect if clashes on page change back to menu
            bRocketManPlayGUIon = false;
            //turn off buttons
            RootLink.SceneManagerLink.DoResetOfSelectedItemsAndGUIs();
            SetButtonSpriteSet(RocketManMenuBtns, 1);
        }
        bRocketManShopMenuGUIon = !bRocketManShopMenuGUIon;
    }

    private void BSExitFromPlayToMenuDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        // The game is paused before the exit confirmation shows; BSNoDo resumes it and BSYesDo
        // leaves to the menu.
        RootLink.ForcePause();
        turnOffAllPages(Pages, false);
        bRocketManYesNoExitGUIon = true;
    }

    private void ShowAdForCoinsDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        RootLink.AdvertManagerLink.ShowRewardedAd();
    }

    private void TimeWarpDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        //toggle planet timer off
        if (!RootLink.SceneManagerLink.bToggleCountDownDie && (RootLink.SceneManagerLink.sDisplayCountDownString != string.Empty))//if between waves
        {
            // Sets bToggleCountDownDie only while it is false and a countdown string is shown,
            // that is, between waves; a tap while it is already true changes nothing.
            RootLink.SceneManagerLink.bToggleCountDownDie = !RootLink.SceneManagerLink.bToggleCountDownDie;
        }
    }

    //buy buttons
    private void ItemBuyButton1Do()
    {
        // Buy buttons 1 to 28 match shop slots 0 to 27; each passes an item ID and its cost from
        // TowerDefenceVariables.GetCostOfItem to DoBuyAndCreate. The price colour in
        // TextSetupOnPnL comes from GetCostOfItemGUIUsingID instead, so both sources must give the
        // same number for the colour to match the buy result.
        DoBuyAndCreate(TowerDefenceVariables.iSentryMissileID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSentryMissileID));
    }

    private void ItemBuyButton2Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSentryMissile3ID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSentryMissile3ID));
    }

    private void ItemBuyButton3Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSatSentryMissileID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSatSentryMissileID));
    }

    private void ItemBuyButton4Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSatSentryMissile3ID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSatSentryMissile3ID));
    }

    private void ItemBuyButton5Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSentryLazerID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSentryLazerID));
    }

    private void ItemBuyButton6Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSentryLazer3ID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSentryLazer3ID));
    }

    private void ItemBuyButton7Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSatSentryLazerID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSatSentryLazerID));
    }

    private void ItemBuyButton8Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSatSentryLazer3ID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSatSentryLazer3ID));
    }

    private void ItemBuyButton9Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSentryPlazmaID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSentryPlazmaID));
    }

    private void ItemBuyButton10Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSentryPlazma3ID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSentryPlazma3ID));
    }

    private void ItemBuyButton11Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSatSentryPlazmaID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSatSentryPlazmaID));
    }

    private void ItemBuyButton12Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSatSentryPlazma3ID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSatSentryPlazma3ID));
    }

    private void ItemBuyButton13Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSentryHomingID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSentryHomingID));
    }

    private void ItemBuyButton14Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSentryHoming3ID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSentryHoming3ID));
    }

    private void ItemBuyButton15Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSatSentryHomingID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSatSentryHomingID));
    }

    private void ItemBuyButton16Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSatSentryHoming3ID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSatSentryHoming3ID));
    }

    private void ItemBuyButton17Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSentryBeamID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSentryBeamID));
    }

    private void ItemBuyButton18Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSentryBeam3ID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSentryBeam3ID));
    }

    private void ItemBuyButton19Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSatSentryBeamID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSatSentryBeamID));
    }

    private void ItemBuyButton20Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSatSentryBeam3ID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSatSentryBeam3ID));
    }

    private void ItemBuyButton21Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSentrySlowerID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSentrySlowerID));
    }

    private void ItemBuyButton22Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSentryOrbitID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSentryOrbitID));
    }

    private void ItemBuyButton23Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iMineID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iMineID));
    }

    private void ItemBuyButton24Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iBoxID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iBoxID));
    }

    private void ItemBuyButton25Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iSateliteID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iSateliteID));
    }

    private void ItemBuyButton26Do()
    {
        // Robot purchase: for this ID, DoBuyAndCreate also checks and sets the scene's
        // bought-robot flag.
        DoBuyAndCreate(TowerDefenceVariables.iRobotID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iRobotID));
    }

    private void ItemBuyButton27Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iShieldID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iShieldID));
    }

    private void ItemBuyButton28Do()
    {
        DoBuyAndCreate(TowerDefenceVariables.iGirderID, TowerDefenceVariables.GetCostOfItem(TowerDefenceVariables.iGirderID));
    }






    private void RandomChoiceDo()
    {
        // Random.Range with integers excludes the upper bound, so the item ID is 1 to 15; the cost
        // is the fixed random-item price whatever item is drawn.
        DoBuyAndCreate(Random.Range(1, 16), TowerDefenceVariables.iRandomItemCost);
    }


    //selectmenu
    private void RocketManSelectMenuExitDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);

        //if false they were selected when left
        if (RootLink.SceneManagerLink.bGotSelectedObject)
        {
            // Drops both selection flags so no object or robot stays selected after leaving the
            // menu.
            RootLink.SceneManagerLink.bGotSelectedObject = false;
        }
        if (RootLink.SceneManagerLink.bGotSelectedRobot)
        {
            RootLink.SceneManagerLink.bGotSelectedRobot = false;
        }
    }

    //selectmenu
    private void TogglePlayerItemsDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);

        //find and select all items
        int iTheIndexOfR = 0;
        //do check for items only - other wise call a robot and items!
        if (RootLink.SceneManagerLink.bGotSelectedRobot)
        {
            // With the robot selected, the cycle moves to the first friendly item, if any, and
            // centres the camera on it.
            if (RootLink.SceneManagerLink.lFriendPool.Count > 0)
            {
                //preset iTheIndexOfR to call 0 index baded items
                RootLink.SceneManagerLink.sSelectedObj = RootLink.SceneManagerLink.lFriendPool[iTheIndexOfR];
                RootLink.SceneManagerLink.bGotSelectedObject = true;
                //centers camera on item selected
                RootLink.CameraMgrLink.SetCameraPos(RootLink.SceneManagerLink.sSelectedObj.tMyTran.position);
                RootLink.SceneManagerLink.bGotSelectedRobot = false;
            }
        }
        else//run a search for item number and then check if above count or not - needs to set the robot and item high lights at the end
        {
            // Otherwise the cycle finds the selected item's position in lFriendPool and moves one
            // past it; if nothing is found the index stays 0. With three items, index 1 moves to
            // 2. Going past the last item selects the robot when one exists, or wraps to item 0.
            for (int i = 0; i < RootLink.SceneManagerLink.lFriendPool.Count; i++)
            {
                if (RootLink.SceneManagerLink.sSelectedObj == RootLink.SceneManagerLink.lFriendPool[i])
                {
                    iTheIndexOfR = i + 1;
                    break;
                }
            }

            //do off tree checks first b4 calling anything
            if (iTheIndexOfR < RootLink.SceneManagerLink.lFriendPool.Count)//higher than 0, lower than whole
            {
                //preset iTheIndexOfR to call 0 index baded items
                RootLink.SceneManagerLink.sSelectedObj = RootLink.SceneManagerLink.lFriendPool[iTheIndexOfR];//highlight done in here
                                                                                                             //set ids
                RootLink.SceneManagerLink.bGotSelectedObject = true;
                //centers camera on item selected
                RootLink.CameraMgrLink.SetCameraPos(RootLink.SceneManagerLink.sSelectedObj.tMyTran.position);
            }
            else
            {
                // An index equal to the count means either the last item was passed or the pool is
                // empty. The robot is selected if it has been created; otherwise the pool wraps to
                // 0 if it has items, and with no items and no robot nothing changes.
                if (iTheIndexOfR == RootLink.SceneManagerLink.lFriendPool.Count)//equal to total items
                {
                    //preset iTheIndexOfR to call 0 index baded items
                    if (RootLink.SceneManagerLink.bRobotCreated)//if robot has been created in scene
                    {
                        RootLink.SceneManagerLink.bGotSelectedObject = false;
                        RootLink.SceneManagerLink.sSelectedRoBot = RootLink.SceneManagerLink.RocketManScriptLink;//highlight done in here
                                                                                                                 //set ids
                        RootLink.SceneManagerLink.bGotSelectedRobot = true;
                        //centers camera on item selected
                        RootLink.CameraMgrLink.SetCameraPos(RootLink.SceneManagerLink.sSelectedRoBot.tMyTran.position);
                    }
                    else if (RootLink.SceneManagerLink.lFriendPool.Count > 0)//a case where a robot method is called when a robot hasnt been created, if no robot created amd list is equal tp 0 then zero is called
                    {
                        iTheIndexOfR = 0;
                        //preset iTheIndexOfR to call 0 index baded items
                        RootLink.SceneManagerLink.sSelectedObj = RootLink.SceneManagerLink.lFriendPool[iTheIndexOfR];//highlight done in here
                                                                                                                     //set ids
                        RootLink.SceneManagerLink.bGotSelectedObject = true;
                        //centers camera on item selected
                        RootLink.CameraMgrLink.SetCameraPos(RootLink.SceneManagerLink.sSelectedObj.tMyTran.position);
                    }
                }
                else//i dont know what it will do after this point so just set it to the RootLink.SceneManagerLink.lFriendPool[0].tMyTran.position;
                {
                    iTheIndexOfR = 0;
                    //preset iTheIndexOfR to call 0 index baded items
                    RootLink.SceneManagerLink.sSelectedObj = RootLink.SceneManagerLink.lFriendPool[iTheIndexOfR];//highlight done in here
                                                                                                                 //set ids
                    RootLink.SceneManagerLink.bGotSelectedObject = true;
                    //centers camera on item selected
                    RootLink.CameraMgrLink.SetCameraPos(RootLink.SceneManagerLink.sSelectedObj.tMyTran.position);
                }
            }
        }
    }




    //selectsentrymenu
    private void ToggleLookAtPlanetDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        if (RootLink.SceneManagerLink.sNewSelectedObj != null)
        {
            RootLink.SceneManagerLink.sNewSelectedObj.ToggleLookingAtPlanet();
        }
    }
    private void ToggleMoveOnPlanetDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        if (RootLink.SceneManagerLink.sNewSelectedObj != null)
        {
            // The button sprites flip together with the object's move setting on each tap.
            RootLink.SceneManagerLink.sNewSelectedObj.ToggleMovingAroundPlanet();
            ToggleButtonSpriteSet(BSSentryMoveOnPlanetBtns);
        }
    }

    //selectsatellitemenu
    private void ToggleOrbitDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        // Each tap reverses the orbit direction and switches orbiting on, so a satellite that was
        // not orbiting starts in the direction opposite its stored one.
        if (RootLink.SceneManagerLink.sNewSelectedObj != null)
        {
            //flip orbit direction
            RootLink.SceneManagerLink.sNewSelectedObj.ThisAnimatedObjectLink.bOrbitClockwize = !RootLink.SceneManagerLink.sNewSelectedObj.ThisAnimatedObjectLink.bOrbitClockwize;
            //toggle orbit on
            RootLink.SceneManagerLink.sNewSelectedObj.ThisAnimatedObjectLink.bOrbit = true;
        }
    }

    private void TogglePatrolDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        if (RootLink.SceneManagerLink.sNewSelectedObj != null)
        {
            // Patrol is flipped on the selected object's animation script, and the patrol buttons
            // flip with it.
            RootLink.SceneManagerLink.sNewSelectedObj.ThisAnimatedObjectLink.bTogglePatroling = !RootLink.SceneManagerLink.sNewSelectedObj.ThisAnimatedObjectLink.bTogglePatroling;
            ToggleButtonSpriteSet(BSSatSentryPatrolOrbitBtns);
        }
    }

    //selectmenu
    private void RemoveObjDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        // Selling waits for confirmation: the game is paused, BSYesDo sells and BSNoDo cancels,
        // and both resume play.
        RootLink.ForcePause();
        //ask yes no before selling
        bRocketManYesNoSellItemGUIon = true;
    }

    //selectmenu
    private void RepairObjDo()
    {
        // Repair and upgrade act on the scene manager's selected item and play no sound here.
        RootLink.SceneManagerLink.FixItemSelected();
    }

    //selectmenu
    private void UpgradeDo()
    {
        RootLink.SceneManagerLink.UpgradeItemSelected();
    }


    //deprecated calls
    private void BSMoneyDo()
    {
        // Pulses the credits text green and adds 100000 credits directly, without DoCostCheck or
        // BuyItem.
        CallDoColorPulseCo(gasTextAloneText11, Color.green);
        CallDoPulseCo(gasTextAloneText11, TowerDefenceVariables.fTextPulseValueBig);
        RootLink.GameManagerLink.iPlayerCredits += 100000;
    }

    private void BSRestartDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        // Closes all pages with a fade-out and rebuilds the scene with the planet count stored by
        // the last play button.
        if (RootLink.bisSlowYo == true)
        {
            RootLink.InitiateSlowMoYo();
        }
        //turn all off + fade
        turnOffAllPages(Pages, true);
        RootLink.SceneManagerLink.CreateGoodPlanetPlayScene(RootLink.SceneManagerLink.iPlanetPlayAmountOnLoad);
    }

    private void BSMenuDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);

        // The main menu flag is raised right after the fade-out starts. Its page opens once
        // EndScene reaches 0.8 alpha, and since that page passes FadePage true, it then fades back
        // in.
        turnOffAllPages(Pages, true);
        bRocketManMainMenuGUIon = true;
        RootLink.SceneManagerLink.SetupMenuBKScene();
    }

    private void BSLeaderBoardShowDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        if (RootLink.GoogleSManagerLink.loggedIn)
        {
            RootLink.GoogleSManagerLink.AddToLeaderBoard(RootLink.GoogleSManagerLink.leaderboard, RootLink.SavedDataManagerLink.GetINTData(RootLink.SavedDataManagerLink.ScoreNm));

        }
        else
        {
            // When not logged in, TryLogOn is attempted; its result is not acted on, so this tap
            // does not submit the score.
            if (RootLink.GoogleSManagerLink.TryLogOn())
            {
            }
        }
    }

    private void BSAchivementsDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        if (RootLink.GoogleSManagerLink.loggedIn)
        {
            RootLink.GoogleSManagerLink.ShowAchievements();

        }
        else
        {
            if (RootLink.GoogleSManagerLink.TryLogOn())
            {
            }
        }
    }
    private void BSLogoutDo()
    {
        //button sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
        //sign out
        if (RootLink.GoogleSManagerLink.loggedIn)
        {
            RootLink.GoogleSManagerLink.LogOut();
        }
    }

    private void BSYesDo()
    {
        // Acts on whichever confirmation flags are set, in the order reset, sell, exit. Reset
        // writes 0 as the saved score and closes the yes/no pair.
        if (bRocketManYesNoResetPlayerDataGUIon)
        {
            //button sound
            RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
            //clear high score
            RootLink.SavedDataManagerLink.SetINTData(RootLink.SavedDataManagerLink.ScoreNm, 0);
            //turn off its own pause
            turnOffOnePage(Pages, false, rocketmanYesNoTextP, rocketmanYesNoTextL, RootLink.isTogglePaused());
            bRocketManYesNoResetPlayerDataGUIon = !bRocketManYesNoResetPlayerDataGUIon;
        }
        // Sell: the item is sold and the pause lifted before the page is closed, so
        // isTogglePaused() is read after unpausing.
        if (bRocketManYesNoSellItemGUIon)
        {
            //sell sound
            RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aAddPoint);
            //yes no sell item
            RootLink.SceneManagerLink.SellItemSelected();
            //last thing to do - turn off yesno pause and back to play
            RootLink.ResetPause();
            //turn off extra gui in play scene
            turnOffOnePage(Pages, false, rocketmanYesNoTextP, rocketmanYesNoTextL, RootLink.isTogglePaused());
            bRocketManYesNoSellItemGUIon = !bRocketManYesNoSellItemGUIon;
        }
        // Exit: turnOffAllPages fades out and clears this flag through ResetAllGUIs, the scene
        // manager sets up the menu background, and the main menu opens after the fade.
        if (bRocketManYesNoExitGUIon)
        {
            //button sound
            RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aButton);
            //exit to menu
            //play ui is set off here so resets
            turnOffAllPages(Pages, true);
            bRocketManMainMenuGUIon = true;
            RootLink.SceneManagerLink.SetupMenuBKScene();
        }
    }

    /// <summary>
    /// Cancels whichever confirmation is open, with the error sound. For reset and sell, the yes/no
    /// pair closes and its flag flips. The sell branch closes the page before ResetPause, so
    /// isTogglePaused() is read while still paused, the reverse of BSYesDo.
    /// </summary>
    private void BSNoDo()
    {
        //error sound
        RootLink.PlaySoundSourceLink.ForcePlay(RootLink.PlaySoundSourceLink.m_aError);
        //get out of secreen
        if (bRocketManYesNoResetPlayerDataGUIon)
        {
            //turn off its own pause
            turnOffOnePage(Pages, false, rocketmanYesNoTextP, rocketmanYesNoTextL, RootLink.isTogglePaused());
            bRocketManYesNoResetPlayerDataGUIon = !bRocketManYesNoResetPlayerDataGUIon;
        }
        if (bRocketManYesNoSellItemGUIon)
        {
            turnOffOnePage(Pages, false, rocketmanYesNoTextP, rocketmanYesNoTextL, RootLink.isTogglePaused());
            bRocketManYesNoSellItemGUIon = !bRocketManYesNoSellItemGUIon;
            //last thing to do - turn off yesno pause and back to play
            RootLink.ResetPause();
        }
        // Exit cancelled: resume, close the yes/no pair and raise the play flag again, since
        // BSExitFromPlayToMenuDo cleared it along with all other flags.
        if (bRocketManYesNoExitGUIon)
        {
            //dont exit just toggle off yesno and go back to play
            RootLink.ResetPause();

            turnOffOnePage(Pages, false, rocketmanYesNoTextP, rocketmanYesNoTextL, RootLink.isTogglePaused());
            bRocketManYesNoExitGUIon = !bRocketManYesNoExitGUIon;
            bRocketManPlayGUIon = true;
        }
    }
}
