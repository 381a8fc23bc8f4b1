/*
 * Runs the three menu pages. Only one page is active at a time: a handler sets currentPage and
 * then calls SetCurrentPage. Coming back from a game reopens level select or mode select,
 * depending on whether level 1 is unlocked. Choosing a mode stores the level type in GameUtils.
 * The sound-effects setting is kept in PlayerPrefs and passed on to SoundManager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour {

    [SerializeField] GameObject menuPage;
    [SerializeField] GameObject modeSelectPage;
    [SerializeField] GameObject levelSelectPage;
    [SerializeField] GameObject ComingSoonPanel;

    /// <summary>
    /// Page indices compared against currentPage; SetCurrentPage activates the page whose index
    /// matches.
    /// </summary>
    static int MENU_PAGE = 0;
    static int MODE_PAGE = 1;
    static int LEVELSELECT_PAGE = 2;
    int currentPage = MENU_PAGE;

    
    [SerializeField] Image SFXImage;

    [SerializeField] Sprite SFXOnSpr;
    [SerializeField] Sprite SFXOffSpr;


    //AUDIO
    [SerializeField] AudioClip clickSFX;
    [SerializeField] AudioClip errorSFX;


    //LEVEL THUMB SETS
    [SerializeField] LevelThumbScript[] levelThumbs;

    string GOOGLEPLAY_URL = "https://play.google.com/store/apps/details?id=com.seldaria.matchlearnscience";
    string FACEBOOK_URL = "https://www.facebook.com/seldaria/";

    // Use this for initialization
    void Start ()
    {
        // Starts hidden, so the panel only appears through ShowComingSoonPage.
        ComingSoonPanel.SetActive(false);

        SetCurrentPage();

        // The first SetCurrentPage call shows the menu page, and this branch overrides it when
        // GameUtils flags a return from a game.
        if (GameUtils.isBackFromGame)
        {
            if (GameUtils.IsLevelUnlocked(1))
            {
                currentPage = LEVELSELECT_PAGE;
                SetCurrentPage();
                SetupLevelThumbs();
            }
            else
            {
                currentPage = MODE_PAGE;
                SetCurrentPage();
            }
        }
        // Called without toggling, this only applies the saved sound setting to the icon and
        // SoundManager.
        ToggleSFX();
    }

    public void ShowComingSoonPage()
    {
        ComingSoonPanel.SetActive(true);
        // The coroutine hides the panel again after 1.5 seconds; repeated calls start overlapping
        // coroutines, and each one hides the panel when it finishes.
        StartCoroutine(HideComingSoon(1.5f));
    }

    IEnumerator HideComingSoon(float delay)
    {
        yield return new WaitForSeconds(delay);
        ComingSoonPanel.SetActive(false);
    }

    public void ToggleSFX(bool isToggle = false)
    {
        // A missing key defaults to 1, so sound starts on; when toggling, the flipped value is
        // saved before it is applied.
        bool isOn = PlayerPrefs.GetInt("sfxon", 1) == 1;

        if (isToggle)
        {
            isOn = !isOn;
            PlayerPrefs.SetInt("sfxon", (isOn ? 1 : 0));
            PlayerPrefs.Save();
        }

        SFXImage.sprite = isOn ? SFXOnSpr : SFXOffSpr;

        if (isOn)
        {
            SoundManager.EnableSoundImmediate();
            // The click plays only after a toggle has just re-enabled sound, so it can be heard,
            // and not when Start applies the saved setting.
            if (isToggle)
                SoundManager.PlaySFX(clickSFX);
        }
        else
        {
            SoundManager.DisableSoundImmediate();
        }            
    }

    public void RateGame()
    {
        SoundManager.PlaySFX(clickSFX);
        Application.OpenURL(GOOGLEPLAY_URL);
        Debug.Log("Rate Game");
    }

    void SetCurrentPage()
    {
        // All three pages are hidden first, so a currentPage value matching none of the indices
        // leaves no page showing.
        menuPage.SetActive(false);
        modeSelectPage.SetActive(false);
        levelSelectPage.SetActive(false);

        if (currentPage == MENU_PAGE)
            menuPage.SetActive(true);
        else if (currentPage == MODE_PAGE)
            modeSelectPage.SetActive(true);
        else if (currentPage == LEVELSELECT_PAGE)
            levelSelectPage.SetActive(true);
    }

    public void OnPlayClicked()
    {
        SoundManager.PlaySFX(clickSFX);

        currentPage = MODE_PAGE;
        SetCurrentPage();
    }

    public void OnModeClicked(int modeType)
    {
        SoundManager.PlaySFX(clickSFX);

        GameUtils.CurrentLevelType = modeType;

        // Level select is skipped until level 1 is unlocked.
        if (GameUtils.IsLevelUnlocked(1))
        {
            currentPage = LEVELSELECT_PAGE;
            SetCurrentPage();
            SetupLevelThumbs();
        }
        else
        {
            // Level 0 is the only level open while level 1 is locked.
            GameUtils.CurrentLevel = 0;
            SceneManager.LoadScene("gamescreen");            
        }
    }

    public void LoadLevel(int levelID)
    {
        if (GameUtils.IsLevelUnlocked(levelID))
        {
            SoundManager.PlaySFXRandomized(clickSFX);
            // Unlocked levels above 1 only show the coming-soon panel, so only levels 0 and 1 load
            // the game scene.
            if (levelID > 1)
            {
                ShowComingSoonPage();
            }
            else
            {
                GameUtils.CurrentLevel = levelID;                
                SceneManager.LoadScene("gamescreen");
            }
        }
        else
        {
            SoundManager.PlaySFXRandomized(errorSFX);
        }
    }

    void SetupLevelThumbs()
    {
        // Thumbnail index i is the zero-based level ID passed to GameUtils, while its label shows
        // i + 1, so index 0 reads 1.
        for(int i=0;i<levelThumbs.Length;i++)
        {
            levelThumbs[i].SetLock(!GameUtils.IsLevelUnlocked(i));
            levelThumbs[i].SetLevelID(i + 1);
            levelThumbs[i].SetStars(GameUtils.IsTimeStarUnlocked(i), GameUtils.IsMistakeStarUnlocked(i));
        }
    }

    public void OnBackToMenu()
    {
        SoundManager.PlaySFX(clickSFX);
        currentPage = MENU_PAGE;
        SetCurrentPage();
    }

    public void OnBackToModeMenu()
    {
        SoundManager.PlaySFX(clickSFX);
        currentPage = MODE_PAGE;
        SetCurrentPage();
    }

    // Update is called once per frame
    void Update ()
    {
        // Pressing E clears saved data through GameUtils.
        if(Input.GetKeyDown(KeyCode.E))
        {
            GameUtils.ClearSaveData();
        }

        // Escape steps back one page: level select goes to mode select, mode select goes to the
        // menu, and on the menu page the application quits.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (currentPage == MODE_PAGE)
            {
                OnBackToMenu();
            }            
            else if(currentPage == LEVELSELECT_PAGE)
            {
                OnBackToModeMenu();
            }
            else
            {
                Application.Quit();
            }
        }        
	}
}
