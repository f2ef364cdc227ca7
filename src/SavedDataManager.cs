/*
 * Wraps stored integer and string values under a fixed set of key names, passing every read and
 * write through ZPlayerPrefs. doStartSetup gives missing keys their start values, and the other
 * methods read, set, count up or raise single values by key. Root.Awake calls
 * ZPlayerPrefs.Initialize before it looks this component up.
 */
using UnityEngine;

public class SavedDataManager : MonoBehaviour {
    /// <summary>
    /// NonSerialized keeps these keys at the values written here, so an Inspector edit cannot point
    /// saves at other keys.
    /// </summary>
    [System.NonSerialized]
    public string ScoreNm = "Score";
    [System.NonSerialized]
    public string DieCountNm = "DieCount";
    [System.NonSerialized]
    public string PlayerSkinNm = "PlayerSkin";
    [System.NonSerialized]
    public string NoAdsAchivementNm = "NoAdsA";
    [System.NonSerialized]
    public string FreshAirAchivementNm = "FreshAirA";
    [System.NonSerialized]
    public string DarkSideAchivementNm = "DarkSideA";
    [System.NonSerialized]
    public string GDiggerAchivementNm = "GDiggerA";
    [System.NonSerialized]
    public string MBiologistAchivementNm = "MBiologistA";
    [System.NonSerialized]
    public string BronzeANm = "BronzeA";             
    [System.NonSerialized]
    public string SilverANm = "SilverA";
    [System.NonSerialized]
    public string GoldANm = "GoldA";
    [System.NonSerialized]
    public string PlatinumANm = "PlatinumA";
    [System.NonSerialized]
    public string DiamondANm = "DiamondA";
    [System.NonSerialized]
    public string CurrentUserNm = "GUserA";
    [System.NonSerialized]
    public string TutorialToggleSeenNm = "TutorialSeen";
    [System.NonSerialized]
    public string UnlockHiddenLevelNm = "HiddenLevel";

    

    /// <summary>
    /// Gives every key below that is not saved yet its start value, 0 or an empty string; saved values stay.
    /// </summary>
    public void doStartSetup()
    {
        CheckNullOrSetINT(TutorialToggleSeenNm);
        CheckNullOrSetINT(UnlockHiddenLevelNm);
        CheckNullOrSetINT(PlayerSkinNm);
        CheckNullOrSetINT(ScoreNm);
        CheckNullOrSetINT(DieCountNm);
        //achievements
        CheckNullOrSetINT(FreshAirAchivementNm);
        CheckNullOrSetINT(NoAdsAchivementNm);
        CheckNullOrSetINT(DarkSideAchivementNm);
        CheckNullOrSetINT(GDiggerAchivementNm);
        CheckNullOrSetINT(MBiologistAchivementNm);

        CheckNullOrSetINT(BronzeANm);
        CheckNullOrSetINT(SilverANm);
        CheckNullOrSetINT(GoldANm);
        CheckNullOrSetINT(PlatinumANm);
        CheckNullOrSetINT(DiamondANm);

        // The current user key is the only one holding a string, so it takes the string check
        // instead of the integer one.
        CheckOrSetString(CurrentUserNm);
        

    }
    public int GetINTData(string fieldName)
    {
        return ZPlayerPrefs.GetInt(fieldName);
    }
    public void SetINTData(string fieldName,int value)
    {
        ZPlayerPrefs.SetInt(fieldName, value);
    }
    public void IncrementINTData(string fieldName)
    {
        // Reads the value and writes it back one higher, e.g. a stored 3 becomes 4.
        ZPlayerPrefs.SetInt(fieldName, ZPlayerPrefs.GetInt(fieldName) + 1);
    }
    public bool SetINTDataIfGreater(string fieldName, int value)
    {
        // The comparison is strict: with 12 stored, 15 is written and true returned, while 12 or
        // less leaves the value and returns false, so the result tells whether a new best was
        // saved.
        if (ZPlayerPrefs.GetInt(fieldName) < value)
        {
            ZPlayerPrefs.SetInt(fieldName, value);
            return true;
        }

        return false;
    }
    public bool CheckINTDataIfFalse(string fieldName)
    {
        // Any nonzero value, negative included, counts as set, so this returns false for it.
        if (ZPlayerPrefs.GetInt(fieldName) == 0)
        {
            return true;
        }
        return false;
    }

    public void CheckNullOrSetINT(string sPref)
    {
        // Writes only when the key is absent, so running startup again keeps saved progress.
        if (!ZPlayerPrefs.HasKey(sPref))
        {
            ZPlayerPrefs.SetInt(sPref,0);
        }
    }

    public string GetSData(string fieldName)
    {
        return ZPlayerPrefs.GetString(fieldName);
    }
    public void SetSData(string fieldName, string value)
    {
        ZPlayerPrefs.SetString(fieldName, value);
    }
    public void CheckOrSetString(string sPref)
    {
        // Same rule for strings: an existing value, even an empty one, is kept.
        if (!ZPlayerPrefs.HasKey(sPref))
        {
            ZPlayerPrefs.SetString(sPref, string.Empty);
        }
    }
}
