/*
 * Supplies per-level content for the memory game: subtitles, item sprites, item descriptions, star
 * time limits and allowed mistake counts, each in its own inspector array per subject. Every
 * getter branches on GameUtils.CurrentLevelType and indexes by level. Each array must therefore be
 * long enough for every level that can be selected, or indexing throws. An unknown level type
 * returns an empty string, null or zero instead of throwing.
 */
using UnityEngine;

public class GameDataScript : MonoBehaviour {

    /// <summary>
    /// Subtitle arrays are indexed by GameUtils.CurrentLevel, one entry per level.
    /// </summary>
    [SerializeField]
    private string[] Chem_Subtitles_en;
    [SerializeField]
    private string[] Phy_Subtitles_en;
    [SerializeField]
    private string[] Math_Subtitles_en;


    /// <summary>
    /// Item arrays and description arrays come in pairs per level: the number suffix is the level
    /// index plus one, and entry i of a description array describes sprite i.
    /// </summary>
    [SerializeField]
    private Sprite[] ChemItems_1;
    [SerializeField]
    private string[] Chem_Descriptions_1;

    [SerializeField]
    private Sprite[] ChemItems_2;
    [SerializeField]
    private string[] Chem_Descriptions_2;

    [SerializeField]
    private Sprite[] PhyItems_1;
    [SerializeField]
    private string[] Phy_Descriptions_1;

    [SerializeField]
    private Sprite[] PhyItems_2;
    [SerializeField]
    private string[] Phy_Descriptions_2;


    [SerializeField]
    private Sprite[] MathItems_1;
    [SerializeField]
    private string[] Math_Descriptions_1;

    [SerializeField]
    private Sprite[] MathItems_2;
    [SerializeField]
    private string[] Math_Descriptions_2;


    /// <summary>
    /// GameManager awards the time star when the whole elapsed seconds are at most this entry, and
    /// the mistake star when the error count is at most the matching allowedMistakes entry.
    /// </summary>
    [SerializeField]
    private int[] starTimesChemistry;

    [SerializeField]
    private int[] starTimesPhysics;

    [SerializeField]
    private int[] starTimesMaths;

    [SerializeField]
    private int[] allowedMistakesChemistry;


    [SerializeField]
    private int[] allowedMistakesPhysics;


    [SerializeField]
    private int[] allowedMistakesMaths;



    public string GetSubtitle()
    {
        if(GameUtils.CurrentLevelType == GameUtils.CHEMISTRY)
        {
            return Chem_Subtitles_en[GameUtils.CurrentLevel];
        }else if(GameUtils.CurrentLevelType == GameUtils.PHYSICS)
        {
            return Phy_Subtitles_en[GameUtils.CurrentLevel];
        }else if(GameUtils.CurrentLevelType == GameUtils.MATHS)
        {
            return Math_Subtitles_en[GameUtils.CurrentLevel];
        }

        return string.Empty;
    }

    /// <summary>
    /// Only levels 0 and 1 have item sets; any other lvlID falls through to null, and the card's
    /// item renderer then shows no sprite.
    /// </summary>
    public Sprite GetItemSprite(int lvlID, int itemID)
    {
        if(GameUtils.CurrentLevelType == GameUtils.CHEMISTRY)
        {
            if (lvlID == 0)
            {
                return ChemItems_1[itemID];
            }else if(lvlID == 1)
            {
                return ChemItems_2[itemID];
            }
        }else if(GameUtils.CurrentLevelType == GameUtils.PHYSICS)
        {
            if (lvlID == 0)
            {
                return PhyItems_1[itemID];
            }
            else if (lvlID == 1)
            {
                return PhyItems_2[itemID];
            }
        }else if(GameUtils.CurrentLevelType == GameUtils.MATHS)
        {
            if (lvlID == 0)
            {
                return MathItems_1[itemID];
            }
            else if (lvlID == 1)
            {
                return MathItems_2[itemID];
            }
        }

        return null;
        
    }

    /// <summary>
    /// GameManager passes the lower ID of a matched pair. With 12 cards, items 2 and 8 match, so
    /// description index 2 is read. Levels other than 0 and 1 get an empty string.
    /// </summary>
    public string GetItemDescription(int lvlID, int itemID)
    {


        if (GameUtils.CurrentLevelType == GameUtils.CHEMISTRY)
        {
            if (lvlID == 0)
            {
                return Chem_Descriptions_1[itemID];
            }
            else if (lvlID == 1)
            {
                return Chem_Descriptions_2[itemID];
            }
        }
        else if (GameUtils.CurrentLevelType == GameUtils.PHYSICS)
        {
            if (lvlID == 0)
            {
                return Phy_Descriptions_1[itemID];
            }
            else if (lvlID == 1)
            {
                return Phy_Descriptions_2[itemID];
            }
        }
        else if (GameUtils.CurrentLevelType == GameUtils.MATHS)
        {
            if (lvlID == 0)
            {
                return Math_Descriptions_1[itemID];
            }
            else if (lvlID == 1)
            {
                return Math_Descriptions_2[itemID];
            }
        }


        return string.Empty;
    }


    /// <summary>
    /// The limit is compared with whole seconds, so a limit of 40 still accepts 40.9 s, which
    /// truncates to 40.
    /// </summary>
    public int GetStarTime()
    {

        if(GameUtils.CurrentLevelType == GameUtils.CHEMISTRY)
        {
            return starTimesChemistry[GameUtils.CurrentLevel];
        }else if(GameUtils.CurrentLevelType == GameUtils.PHYSICS)
        {
            return starTimesPhysics[GameUtils.CurrentLevel];
        }else if(GameUtils.CurrentLevelType == GameUtils.MATHS)
        {
            return starTimesMaths[GameUtils.CurrentLevel];
        }

        return 0;

    }


    public int GetAllowedMistakes()
    {
        if (GameUtils.CurrentLevelType == GameUtils.CHEMISTRY)
        {
            return allowedMistakesChemistry[GameUtils.CurrentLevel];
        }
        else if (GameUtils.CurrentLevelType == GameUtils.PHYSICS)
        {
            return allowedMistakesPhysics[GameUtils.CurrentLevel];
        }
        else if (GameUtils.CurrentLevelType == GameUtils.MATHS)
        {
            return allowedMistakesMaths[GameUtils.CurrentLevel];
        }

        return 0;


    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
