/*
 * Holds the selected subject and level in static fields that outlive scene loads, and saves
 * per-subject progress in PlayerPrefs. Each key joins a subject prefix, a kind and the level
 * number; for example, Physics level index 2 unlocks under "phyunlocked2". Setters write 1 and
 * save at once, and readers treat a missing key as 0, meaning locked.
 */
using UnityEngine;



public class GameUtils : MonoBehaviour {


    public static int PHYSICS = 0;
    public static int CHEMISTRY = 1;
    public static int MATHS = 2;

    /// <summary>
    /// Default value: PHYSICS
    /// </summary>
    public static int CurrentLevelType = PHYSICS;

    /// <summary>
    /// Zero indexed, so the Actual level in the game is +1 (for example, CurrentLevel = 1 corresponds to Physics Level 2 in the menu/game)
    /// </summary>
    public static int CurrentLevel = 0;


    private static string unlockPrefix = "unlocked";

    private static string timestarPrefix = "timestar";
    private static string mistakestarPrefix = "mistakestar";

    private static string Prefix_physics = "phy";
    private static string Prefix_chemistry = "che";
    private static string Prefix_maths = "math";

    public static bool isBackFromGame = false;

    /// <summary>
    /// Level 0 is always open and needs no stored key.
    /// </summary>
    public static bool IsLevelUnlocked(int lvlID)
    {

        if (lvlID == 0)
        {
            return true;
        }


        // Keys depend on CurrentLevelType, so it must hold the intended subject before any of
        // these methods is called.
        return PlayerPrefs.GetInt(GetTypePrefix() + unlockPrefix + lvlID, 0) == 1;
    }


    public static void UnlockLevel(int lvlID)
    {

        PlayerPrefs.SetInt(GetTypePrefix() + unlockPrefix + lvlID, 1);
        PlayerPrefs.Save();
    }


    public static void GotTimeStar(int lvlID)
    {

        PlayerPrefs.SetInt(GetTypePrefix() + timestarPrefix + lvlID, 1);
        PlayerPrefs.Save();
    }

    public static void GotMistakeStar(int lvlID)
    {

        PlayerPrefs.SetInt(GetTypePrefix() + mistakestarPrefix + lvlID, 1);
        PlayerPrefs.Save();
    }

    public static bool IsTimeStarUnlocked(int lvlID)
    {

        return PlayerPrefs.GetInt(GetTypePrefix() + timestarPrefix + lvlID, 0) == 1;
    }

    public static bool IsMistakeStarUnlocked(int lvlID)
    {
        return PlayerPrefs.GetInt(GetTypePrefix() + mistakestarPrefix + lvlID, 0) == 1;
    }

    /// <summary>
    /// An unrecognized type gives an empty prefix, leaving only the kind and the level in the key.
    /// </summary>
    static string GetTypePrefix()
    {
        string prefix = string.Empty;
        if (CurrentLevelType == CHEMISTRY)
        {
            prefix = Prefix_chemistry ;
        }
        else if (CurrentLevelType == PHYSICS)
        {
           prefix = Prefix_physics;
        }
        else if (CurrentLevelType == MATHS)
        {
            prefix = Prefix_maths ;
        }

        return prefix;
    }



    public static void ClearSaveData()
    {

        // Deletes every PlayerPrefs key, not only the ones built here.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
